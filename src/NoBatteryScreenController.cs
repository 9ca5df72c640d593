/*
 * Screen that shows a count passed in by the caller and raises static continue and return events
 * on button clicks. It has no timer of its own, so the number shown changes only when Show is
 * called again.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoBatteryScreenController : BaseMonoBehaviour
{
    [Header("RewardedVideoScreenController")]
    [SerializeField]
    private Text countdownText = null;
    [SerializeField]
    private Button continueButton = null;
    [SerializeField]
    private Button returnButton = null;

    public delegate void ContinueButtonClickEventHandler();
    public static event ContinueButtonClickEventHandler ContinueButtonClickEvent = delegate { };

    public delegate void ReturnButtonClickEventHandler();
    public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate { };

    public override void Init()
    {
        base.Init();
        continueButton.onClick.AddListener(() =>
        {
            ContinueButtonClickEvent();
        });
        returnButton.onClick.AddListener(() =>
        {
            ReturnButtonClickEvent();
        });
    }

    public void Show(int count)
    {
        base.Show();
        countdownText.text = count.ToString();
    }
}
