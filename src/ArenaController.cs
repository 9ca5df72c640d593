using System.Collections.Generic;
using UnityEngine;

public class ArenaController : StageController
{
    /// <summary>
    /// 0 behind the start, where the intro ends and the end screens are shown; 1 the intro's first shot; 2 the
    /// overview the intro moves through.
    /// </summary>
    public List<Transform> cameraPoints;
    public AIVehiclesController aiVehiclesController;

    /// <summary>
    /// Brings out the level's rivals, which go after the player's vehicle.
    /// </summary>
    public void Show(ArenaLevelData arenaLevelData, GameObject playerVehicle)
    {
        base.Show();
        aiVehiclesController.Show(arenaLevelData.rivals, playerVehicle.transform);
    }
}
