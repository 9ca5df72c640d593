/*
 * Drives InputSystem from a tilt layout: gas, brake and boost come from three buttons, and steer
 * comes from the device's sideways acceleration. The values are refreshed every frame and once
 * more on Hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class TiltInputPanelController : BaseMonoBehaviour
{
    public ButtonController boostButtonController;
    public ButtonController gasButtonController;
    public ButtonController brakeButtonController;

    [Header("JoystickPanelController")]
    public float gyroSensitivity = 3f;

    private void Update()
    {
        SetInput();
    }

    public override void Show()
    {
        if (gameObject.activeInHierarchy) return;
        base.Show();

        boostButtonController.Show();
        gasButtonController.Show();
        brakeButtonController.Show();
    }

    public override void Hide()
    {
        base.Hide();

        boostButtonController.Hide();
        gasButtonController.Hide();
        brakeButtonController.Hide();

        // Writes the buttons' values once more after hiding them, along with the current tilt as
        // steer.
        SetInput();
    }

    void SetInput()
    {
        InputSystem.Instance.gas = gasButtonController.inputValue;
        InputSystem.Instance.brake = brakeButtonController.inputValue;
        InputSystem.Instance.boost = boostButtonController.inputValue;
        InputSystem.Instance.steer = GetGyroInput();
    }

    float GetGyroInput()
    {
        // Scales raw accelerometer x with no clamp: x = 0.2 with the default sensitivity of 3
        // gives steer 0.6.
        return Input.acceleration.x * gyroSensitivity;
    }
}
