using System;

/// <summary>
/// The server's rules. The values here serve until they load, as in the Test launch mode.
/// </summary>
[Serializable]
public class RulesData
{
    public float minimumSpeedForOverspeed = 100f;
    public int secsToRespawn = 5;
    public float vehicleEnergy = 100f;
    public float vehicleEnergyConsumptionRate = 5f;
    public float vehicleBoost = 100f;
    public float vehicleBoostConsumptionRate = 25f;
}
