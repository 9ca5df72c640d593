/*
 * Stage selection screen that only relays clicks. Init wires six buttons, each to its own static
 * event, so other code reacts by subscribing instead of holding a reference to this screen. Each
 * event starts with an empty delegate, so Invoke runs even when nobody has subscribed.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSelectionScreenController : BaseMonoBehaviour
{
    public delegate void RewardedVideoButtonClickEventHandler();
    /// <summary>
    /// Static events are shared by every instance of this class; a subscriber stays attached until
    /// it removes itself.
    /// </summary>
    public static event RewardedVideoButtonClickEventHandler RewardedVideoButtonClickEvent = delegate { };
    
    public delegate void ReturnButtonClickEventHandler();
    public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate { };
    
    public delegate void SettingsButtonClickEventHandler();
    public static event SettingsButtonClickEventHandler SettingsButtonClickEvent = delegate { };
    
    public delegate void BuyButtonClickEventHandler();
    /// <summary>
    /// The event is named BuyCoinsButtonClickEvent while its delegate type is
    /// BuyButtonClickEventHandler; subscribers refer to the event name.
    /// </summary>
    public static event BuyButtonClickEventHandler BuyCoinsButtonClickEvent = delegate { };
    
    public delegate void HouseButtonClickEventHandler();
    public static event HouseButtonClickEventHandler HouseButtonClickEvent = delegate { };
    
    public delegate void ArenaButtonClickEventHandler();
    public static event ArenaButtonClickEventHandler ArenaButtonClickEvent = delegate { };

    [SerializeField]
    private Button rewardedVideoButton;
    [SerializeField]
    private Button returnButton;
    [SerializeField]
    private Button settingsButton;
    [SerializeField]
    private Button buyCoinsButton;
    [SerializeField]
    private Button houseButton;
    [SerializeField]
    private Button arenaButton;


    /// <summary>
    /// AddListener appends rather than replaces, so calling Init twice would raise each event twice
    /// per click.
    /// </summary>
    public override void Init()
    {
        base.Init();

        rewardedVideoButton.onClick.AddListener(() => { RewardedVideoButtonClickEvent.Invoke(); });
        returnButton.onClick.AddListener(() => { ReturnButtonClickEvent.Invoke(); });
        settingsButton.onClick.AddListener(() => { SettingsButtonClickEvent.Invoke(); });
        buyCoinsButton.onClick.AddListener(() => { BuyCoinsButtonClickEvent.Invoke(); });
        houseButton.onClick.AddListener(() => { HouseButtonClickEvent.Invoke(); });
        arenaButton.onClick.AddListener(() => { ArenaButtonClickEvent.Invoke(); });
    }
}
