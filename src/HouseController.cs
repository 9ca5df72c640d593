using UnityEngine;

public class HouseController : StageController
{
    /// <summary>
    /// The parent of the pickups, which are out in free mode only.
    /// </summary>
    public GameObject collectableItems;

    public void Show(GameMode gameMode)
    {
        base.Show();
        collectableItems.SetActive(gameMode == GameMode.Free);
    }
}
