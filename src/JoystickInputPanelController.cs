/*
 * Writes an on-screen joystick layout's button values into the InputSystem singleton every frame:
 * gas, brake, boost, and a steer value built from the left and right buttons. Show and Hide switch
 * the panel and its five buttons together.
 */
using UnityEngine;

public class JoystickInputPanelController : BaseMonoBehaviour
{
    [Header("JoystickPanelController")]
    public ButtonController boostButtonController;
    public ButtonController leftButtonController;
    public ButtonController rightButtonController;
    public ButtonController gasButtonController;
    public ButtonController brakeButtonController;

    void Update()
    {  
        SetInput();
    }

    public override void Show()
    {
        // An already active panel returns early, so its buttons are only shown on the first Show.
        if (gameObject.activeInHierarchy) return;
        base.Show();

        boostButtonController.Show();
        leftButtonController.Show();
        rightButtonController.Show();
        gasButtonController.Show();
        brakeButtonController.Show();
    }

    public override void Hide()
    {
        base.Hide();

        boostButtonController.Hide();
        leftButtonController.Hide();
        rightButtonController.Hide();
        gasButtonController.Hide();
        brakeButtonController.Hide();

        // One last write after hiding, so InputSystem holds the buttons' values as they stand once
        // hidden rather than those from the last frame.
        SetInput();
    }

    void SetInput()
    {
        InputSystem.Instance.gas = gasButtonController.inputValue;
        InputSystem.Instance.brake = brakeButtonController.inputValue;
        InputSystem.Instance.steer = -leftButtonController.inputValue + rightButtonController.inputValue;
        InputSystem.Instance.boost = boostButtonController.inputValue;
    }
}
