/*
 * Feeds a helicopter-style control panel into the InputSystem singleton. Each frame, Update copies
 * gas and brake from their buttons, combines the left and right buttons into steer, and turns
 * device tilt into pitch. Show and Hide switch the panel and its four buttons together. An info
 * panel can be shown for a fixed time, and Init starts it hidden.
 */
using System.Collections;
using UnityEngine;

public class ChopperInputPanelController : BaseMonoBehaviour
{
    public GameObject infoPanel;
    public ButtonController leftButtonController;
    public ButtonController rightButtonController;
    public ButtonController gasButtonController;
    public ButtonController brakeButtonController;

    /// <summary>
    /// Seconds the info panel stays visible after ShowInfoPanel.
    /// </summary>
    float INFO_PANEL_ACTIVE_TIME = 2f;

    [Header("ChopperInputPanelController")]
    public float tiltMultiplier = 1.0f;

    void Update()
    {
        SetInput();
    }

    public override void Init()
    {
        base.Init();

        HideInfoPanel();
    }

    public override void Show()
    {
        // An already active panel returns early, so repeated Show calls do not show the buttons
        // again.
        if (gameObject.activeInHierarchy) return;
        base.Show();

        leftButtonController.Show();
        rightButtonController.Show();
        gasButtonController.Show();
        brakeButtonController.Show();
    }

    public override void Hide()
    {
        base.Hide();

        leftButtonController.Hide();
        rightButtonController.Hide();
        gasButtonController.Hide();
        brakeButtonController.Hide();
    }

    public void ShowInfoPanel()
    {
        StartCoroutine(InfoPanelRoutine());
    }
    
    public void HideInfoPanel()
    {
        infoPanel.SetActive(false);
    }

    void SetInput()
    {
        InputSystem.Instance.gas = gasButtonController.inputValue;
        InputSystem.Instance.brake = brakeButtonController.inputValue;
        // Right minus left: left alone at 1 gives -1, and both held gives 0.
        InputSystem.Instance.steer = -leftButtonController.inputValue + rightButtonController.inputValue;
        InputSystem.Instance.pitch = GetGyroInput();  // tilt controller
    }

    float GetGyroInput()
    {
        // Shifts accelerometer y by 0.45, so y = -0.45 gives zero pitch and y = -1 with multiplier
        // 1 gives -0.55. A reading of exactly 0 returns 0.
        return Input.acceleration.y != 0 ? (Input.acceleration.y + 0.45f) * tiltMultiplier : 0;
    }

    IEnumerator InfoPanelRoutine()
    {
        infoPanel.SetActive(true);
        yield return new WaitForSeconds(INFO_PANEL_ACTIVE_TIME);
        HideInfoPanel();
    }
}
