/// <summary>
/// Three vehicle kinds; VehiclesController uses their values, 0 to 2, as indices into its vehicle
/// list.
/// </summary>
public enum VehicleType
{
    Travis,
    Jeep,
    Chopper
}
