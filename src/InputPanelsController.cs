/*
 * Holds the three input panels and the pause button, showing only the panel that matches the
 * chosen input mode. Init initializes every panel and hides the pause button, Show reveals the
 * pause button with one panel, and Hide hides all three panels and the button. Pause clicks go out
 * through a static event.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputPanelsController : BaseMonoBehaviour
{
    [SerializeField]
    private JoystickInputPanelController joystickInputPanelController = null;
    [SerializeField]
    private TiltInputPanelController tiltInputPanelController = null;
    [SerializeField]
    private ChopperInputPanelController chopperInputPanelController = null;
    [SerializeField]
    private Button pauseButton = null;

    public delegate void PauseButtonClickEventHandler();
    public static event PauseButtonClickEventHandler PauseButtonClickEvent = delegate { };

    public override void Init()
    {
        base.Init();
        joystickInputPanelController.Init();
        tiltInputPanelController.Init();
        chopperInputPanelController.Init();
        pauseButton.onClick.AddListener(() =>
        {
            PauseButtonClickEvent();
        });
        HidePauseButton();
    }

    /// <summary>
    /// Show leaves the other two panels as they are, so Hide is needed before switching modes for
    /// only one panel to remain.
    /// </summary>
    public void Show(InputMode inputMode)
    {
        base.Show();
        ShowPauseButton();

        // A mode not listed here shows no panel, although the pause button has already been made
        // visible.
        switch (inputMode)
        {
            case InputMode.Joystick:
                joystickInputPanelController.Show();
                break;
            case InputMode.Tilt:
                tiltInputPanelController.Show();
                break;
            case InputMode.Chopper:
                chopperInputPanelController.Show();
                break;
        }
    }

    public override void Hide()
    {
        base.Hide();
        joystickInputPanelController.Hide();
        tiltInputPanelController.Hide();
        chopperInputPanelController.Hide();
        HidePauseButton();
    }

    public void ShowChopperInputInfoPanel()
    {
        chopperInputPanelController.ShowInfoPanel();
    }

    public void ShowPauseButton()
    {
        pauseButton.gameObject.SetActive(true);
    }

    public void HidePauseButton()
    {
        pauseButton.gameObject.SetActive(false);
    }
}
