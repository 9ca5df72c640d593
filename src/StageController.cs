using UnityEngine;

/// <summary>
/// A stage of the level; vehicles start at its spawn point.
/// </summary>
public class StageController : BaseMonoBehaviour
{
    public Transform spawnPoint;
}
