/*
 * Pause menu whose four buttons each raise a matching static event, leaving all handling to
 * subscribers. Show also decides whether the reset button is offered for the given stage type.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScreenController : BaseMonoBehaviour
{
    [SerializeField]
    private Button continueButton = null;
    [SerializeField]
    private Button settingsButton = null;
    [SerializeField]
    private Button exitButton = null;
    [SerializeField]
    private Button resetButton = null;

    public delegate void ContinueButtonClickEventHandler();
    public delegate void SettingsButtonClickEventHandler();
    public delegate void ExitButtonClickEventHandler();
    public delegate void ResetButtonClickEventHandler();

    public static event ContinueButtonClickEventHandler ContinueButtonClickEvent = delegate { };
    public static event SettingsButtonClickEventHandler SettingsButtonClickEvent = delegate { };
    public static event ExitButtonClickEventHandler ExitButtonClickEvent = delegate { };
    public static event ResetButtonClickEventHandler ResetButtonClickEvent = delegate { };

    /// <summary>
    /// Each Init call adds one more listener per button, so it runs once per instance for a click
    /// to raise its event once.
    /// </summary>
    public override void Init()
    {
        base.Init();
        continueButton.onClick.AddListener(() =>
        {
            ContinueButtonClickEvent();
        });
        settingsButton.onClick.AddListener(() =>
        {
            SettingsButtonClickEvent();
        });
        exitButton.onClick.AddListener(() =>
        {
            ExitButtonClickEvent();
        });
        resetButton.onClick.AddListener(() =>
        {
            ResetButtonClickEvent();
        });
    }

    public void Show(StageType stageType)
    {
        base.Show();
        // Arena stages hide reset and every other stage type shows it, so the button's state is
        // set anew each time the menu opens.
        resetButton.gameObject.SetActive(stageType != StageType.Arena);
    }
}
