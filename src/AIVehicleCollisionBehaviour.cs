using UnityEngine;

/// <summary>
/// A rival that enters a dead zone has left the arena.
/// </summary>
public class AIVehicleCollisionBehaviour : MonoBehaviour
{
    public delegate void DeadZoneTriggerEnterEventHandler(VehicleType vehicleType);
    public static event DeadZoneTriggerEnterEventHandler DeadZoneTriggerEnterEvent = delegate { };

    public VehicleType vehicleType;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == TagType.DeadZone.ToString())
        {
            gameObject.SetActive(false);
            DeadZoneTriggerEnterEvent.Invoke(vehicleType);
        }
    }
}
