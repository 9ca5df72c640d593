using UnityEngine;

/// <summary>
/// Drives the level's vehicle through its car controller. The Chopper also climbs and dives with the pitch input.
/// </summary>
public class VehicleController : MonoBehaviour
{
    private const float PITCH_SPEED = 5f;

    private Level level;
    private RCC_CarControllerV3 carController;

    public float Speed
    {
        get { return carController.speed; }
    }

    public void Init(Level level, GameObject vehicle)
    {
        this.level = level;
        carController = vehicle.GetComponent<RCC_CarControllerV3>();
    }

    /// <summary>
    /// A controlled vehicle always has its engine running.
    /// </summary>
    public void EnableController()
    {
        carController.canControl = true;
        carController.StartEngine();
    }

    /// <summary>
    /// The input fed last is cleared, so that the next EnableController does not drive on it before new input comes.
    /// </summary>
    public void DisableController()
    {
        carController.canControl = false;
        SetInput(new InputData());
    }

    public void EnableEngine(bool enable)
    {
        if (enable)
        {
            carController.StartEngine();
        }
        else
        {
            carController.KillEngine();
        }
    }

    public void DisableEngine()
    {
        carController.KillEngine();
    }

    public void SetInput(InputData inputData)
    {
        carController.gasInput = inputData.gas;
        carController.brakeInput = inputData.brake;
        carController.steerInput = inputData.steer;
        carController.boostInput = inputData.boost;

        if (level.vehicleType == VehicleType.Chopper)
        {
            carController.transform.position += Vector3.up * (inputData.pitch * PITCH_SPEED * Time.deltaTime);
        }
    }
}
