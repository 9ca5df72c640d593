using System;
using System.Collections.Generic;

/// <summary>
/// The player's vehicle in a level: its stats, the coins it collects and, in the arena, its rivals.
/// </summary>
[Serializable]
public class Vehicle
{
    public Stat energy = new Stat(0f, 0f);
    public Stat boost = new Stat(0f, 0f);
    public Currency coins = new Currency(CurrencyCode.CO, 0);
    public int overSpeedCoins;
    public List<Rival> rivals = new List<Rival>();

    public List<Rival> ActiveRivals
    {
        get { return rivals.FindAll(rival => rival.isActive); }
    }

    public bool HasRivals
    {
        get { return ActiveRivals.Count > 0; }
    }

    public void SetRivals(ArenaLevelData arenaLevelData)
    {
        rivals = arenaLevelData.rivals.ConvertAll(vehicleType => new Rival { vehicleType = vehicleType });
    }

    public Rival GetRivalByVehicleType(VehicleType vehicleType)
    {
        return rivals.Find(rival => rival.vehicleType == vehicleType);
    }

    /// <summary>
    /// Energy never goes past its maximum.
    /// </summary>
    public void IncreaseEnergy(float value)
    {
        energy.value = Math.Min(energy.maxValue, energy.value + value);
    }
}

[Serializable]
public class Rival
{
    public VehicleType vehicleType;
    public bool isActive = true;
}

[Serializable]
public class Stat
{
    public float value;
    public float maxValue;
    /// <summary>
    /// Units a second.
    /// </summary>
    public float consumptionRate;

    public Stat(float maxValue, float consumptionRate)
    {
        this.value = maxValue;
        this.maxValue = maxValue;
        this.consumptionRate = consumptionRate;
    }

    public bool HasAny
    {
        get { return value > 0f; }
    }
}
