/// <summary>
/// The stages a level can use; the pause screen is shown for each stage type.
/// </summary>
public enum StageType
{
    Garage,
    House,
    Arena
}
