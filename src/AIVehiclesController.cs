/*
 * Holds the arena's rival cars. Show stores the player's transform as target and activates only
 * the rivals whose type is listed. EnableVehicles and DisableVehicles start or stop every rival's
 * car controller with full or no gas, and while enabled, Update steers each one toward the
 * target's x. Show must run before EnableVehicles, since Update reads target.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arena's rival vehicles, one per VehicleType. Once enabled, the level's rivals drive at their target.
/// </summary>
public class AIVehiclesController : MonoBehaviour
{
    public List<AIVehicleCollisionBehaviour> aiVehicles;

    private Transform target;
    private bool isEnabled;

    public void Show(List<VehicleType> rivals, Transform target)
    {
        this.target = target;
        aiVehicles.ForEach(aiVehicle => aiVehicle.gameObject.SetActive(rivals.Contains(aiVehicle.vehicleType)));
    }

    public void EnableVehicles()
    {
        SetControl(true);
    }

    public void DisableVehicles()
    {
        SetControl(false);
    }

    void SetControl(bool value)
    {
        isEnabled = value;
        // This also applies to rivals that Show deactivated.
        aiVehicles.ForEach(aiVehicle =>
        {
            RCC_CarControllerV3 carController = aiVehicle.GetComponent<RCC_CarControllerV3>();
            carController.canControl = value;
            carController.engineRunning = value;
            carController.gasInput = value ? 1f : 0f;
        });
    }

    void Update()
    {
        if (isEnabled)
        {
            aiVehicles.ForEach(aiVehicle =>
            {
                // Steering is the x gap, clamped: a target 3 units to the right gives 1, full
                // right; a gap of 0.4 gives 0.4.
                aiVehicle.GetComponent<RCC_CarControllerV3>().steerInput = Mathf.Clamp(target.position.x - aiVehicle.transform.position.x, -1f, 1f);
            });
        }
    }
}
