/*
 * Title screen. Init initializes the embedded coin panel and wires five buttons to static events.
 * Show stores the Currency it is given, and Update passes it to the coin panel every frame, so the
 * displayed balance follows what that stored value holds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleScreenController : BaseMonoBehaviour
{
    public delegate void PlayButtonClickEventHandler();
    public static event PlayButtonClickEventHandler PlayButtonClickEvent = delegate { };
    
    public delegate void SettingsButtonClickEventHandler();
    public static event SettingsButtonClickEventHandler SettingsButtonClickEvent = delegate { };
    
    public delegate void RateUsButtonClickEventHandler();
    public static event RateUsButtonClickEventHandler RateUsButtonClickEvent = delegate { };
    
    public delegate void FacebookButtonClickEventHandler();
    public static event FacebookButtonClickEventHandler FacebookButtonClickEvent = delegate { };
    
    public delegate void RewardedVideoButtonClickEventHandler();
    public static event RewardedVideoButtonClickEventHandler RewardedVideoButtonClickEvent = delegate { };
    
    [Header("TitleScreenController")]

    [SerializeField]
    private PlayerCoinsPanelController playerCoinsPanelController;
    [SerializeField]
    private Button playButton;
    [SerializeField]
    private Button settingsButton;
    [SerializeField]
    private Button rateUsButton;
    [SerializeField]
    private Button facebookButton;
    [SerializeField]
    private Button rewardedVideoButton;
    
    /// <summary>
    /// Set only by Show; Update passes it on every frame, so the coin panel relies on Show having
    /// run.
    /// </summary>
    private Currency coins;
    
    private void Update()
    {
        // The balance is redrawn every frame from the stored coins instead of on change events.
        playerCoinsPanelController.Show(coins);
    }
    
    public override void Init()
    {
        base.Init();

        // The coin panel's own Init is called here; it wires the panel's buy button to
        // PlayerCoinsPanelController's static event, not to an event of this screen.
        playerCoinsPanelController.Init();
        
        playButton.onClick.AddListener(() => { PlayButtonClickEvent.Invoke(); });
        settingsButton.onClick.AddListener(() => { SettingsButtonClickEvent.Invoke(); });
        rateUsButton.onClick.AddListener(() => { RateUsButtonClickEvent.Invoke(); });
        facebookButton.onClick.AddListener(() => { FacebookButtonClickEvent.Invoke(); });
        rewardedVideoButton.onClick.AddListener(() => { RewardedVideoButtonClickEvent.Invoke(); });
    }

    public void Show(Currency coins)
    {
        base.Show();

        this.coins = coins;
    }
}
