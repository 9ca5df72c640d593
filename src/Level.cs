using System;

[Serializable]
public class Level
{
    public StageType stageType;
    public GameMode gameMode;
    public VehicleType vehicleType;
    public LevelEndMode levelEndMode;
    public Vehicle vehicle = new Vehicle();
    public Session session = new Session();

    /// <summary>
    /// Resets the stats of the same Vehicle, so rivals set before stay, and the overspeed count. The coins carry over
    /// when given.
    /// </summary>
    public void InitVehicle(RulesData rulesData, Currency coins = null)
    {
        vehicle.energy = new Stat(rulesData.vehicleEnergy, rulesData.vehicleEnergyConsumptionRate);
        vehicle.boost = new Stat(rulesData.vehicleBoost, rulesData.vehicleBoostConsumptionRate);
        vehicle.coins = coins ?? new Currency(CurrencyCode.CO, 0);
        vehicle.overSpeedCoins = 0;
        OverspeedCoinsSystem.Reset();
    }
}

/// <summary>
/// What happened during this run of the app.
/// </summary>
[Serializable]
public class Session
{
    public bool hasRespawned;
    public bool hasMadePurchase;
    public bool hasSeenCrossPromo;
}
