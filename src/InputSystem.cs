/*
 * Holds the control values that gameplay systems read. The public fields are written by other
 * code, while Update rebuilds keyboardInputData from the keyboard each frame.
 */
using UnityEngine;

public class InputSystem : SingletonMonoBehaviour<InputSystem> {
    public float steer;
    public float brake;
    public float gas;
    public float boost;
    public float pitch;

    public InputData keyboardInputData;

    void Update()
    {
        // The arguments are, in order: the vertical axis, a braking amount, the horizontal axis,
        // the F key as 1 or 0, and the pitch. Braking is the negated vertical axis clamped to 0–1,
        // so only pushing down brakes.
        keyboardInputData = new InputData(Input.GetAxis("Vertical"),
                                          Mathf.Clamp01(-Input.GetAxis("Vertical")),
                                          Input.GetAxis("Horizontal"),
                                          Input.GetKey(KeyCode.F) ? 1.0f : 0.0f,
                                          GetPitchInput());
    }

    private float GetPitchInput()
    {
        // Keypad 8 gives +1 and keypad 2 gives −1. Holding both cancels to 0.
        var up = Input.GetKey(KeyCode.Keypad8) ? 1 : 0;
        var down = Input.GetKey(KeyCode.Keypad2) ? -1 : 0;
        return up + down;
    }
}
