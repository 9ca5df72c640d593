using System;
using System.Collections.Generic;

[Serializable]
public class LevelsData
{
    public List<ArenaLevelData> arenaLevelsData = new List<ArenaLevelData>
    {
        new ArenaLevelData { rivals = new List<VehicleType> { VehicleType.Travis, VehicleType.Jeep } }
    };
}

/// <summary>
/// The vehicle types of an arena level's rivals, one rival each.
/// </summary>
[Serializable]
public class ArenaLevelData
{
    public List<VehicleType> rivals = new List<VehicleType>();
}
