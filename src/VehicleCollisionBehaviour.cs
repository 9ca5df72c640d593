using UnityEngine;

/// <summary>
/// Tells the level what the player's vehicle runs into.
/// </summary>
public class VehicleCollisionBehaviour : MonoBehaviour
{
    public delegate void VehicleTriggerEnterEventHandler(GameObject other);
    public static event VehicleTriggerEnterEventHandler VehicleTriggerEnterEvent = delegate { };

    void OnTriggerEnter(Collider other)
    {
        VehicleTriggerEnterEvent.Invoke(other.gameObject);
    }
}
