// Stand-in for Realistic Car Controller (RCC): plain stand-in physics, where speed (km/h) follows gas, brake and
// boost over time, and skidmarks that draw nothing.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    const float Acceleration = 20f, BrakeDeceleration = 40f, Drag = 5f, MaxSpeed = 120f, BoostSpeed = 40f;

    public bool canControl;
    public bool engineRunning;
    public float gasInput, brakeInput, steerInput, boostInput;
    public float speed;

    public void StartEngine() => engineRunning = true;
    public void KillEngine() => engineRunning = false;

    void Update()
    {
        bool driven = canControl && engineRunning;
        float gas = driven ? gasInput : 0f, boost = driven ? boostInput : 0f, brake = driven ? brakeInput : 0f;
        float change = (gas + boost) * Acceleration - brake * BrakeDeceleration - Drag;
        speed = Mathf.Clamp(speed + change * Time.deltaTime, 0f, MaxSpeed + boost * BoostSpeed);
    }
}

public class RCC_Skidmarks : MonoBehaviour
{
    /// <summary>Nothing is drawn here, so there are no marks to clear.</summary>
    public void Reset() { }
}
