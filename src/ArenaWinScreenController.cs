/*
 * Win screen whose replay and return buttons raise static events, and which shows the prize's
 * bundled coins through an additive value text. Init wires the buttons and initializes the text,
 * so it comes before Show, which passes the coin amount on, and before Hide, which also hides the
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaWinScreenController : BaseMonoBehaviour
{
    [Header("ArenaWinScreenController")]
    [SerializeField]
    private Button replayButton = null;
    [SerializeField]
    private Button returnButton = null;
    [SerializeField]
    private AdditiveValueTextBehaviour coinsText = null;

    #region Delegates

    public delegate void ReplayButtonClickEventHandler();
    public delegate void ReturnButtonClickEventHandler();

    #endregion

    #region Events

    /// <summary>
    /// Each event starts with an empty delegate, so invoking it never meets null even when nothing
    /// has subscribed.
    /// </summary>
    public static event ReplayButtonClickEventHandler ReplayButtonClickEvent = delegate { };
    public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate { };

    #endregion

    public override void Init()
    {
        base.Init();
        replayButton.onClick.AddListener(() =>
        {
            ReplayButtonClickEvent();
        });
        returnButton.onClick.AddListener(() =>
        {
            ReturnButtonClickEvent();
        });
        coinsText.Init();
    }

    public void Show(CatalogPrize arenaWinPrize)
    {
        base.Show();
        coinsText.Show(arenaWinPrize.bundledCoins, 0);
    }

    public override void Hide()
    {
        base.Hide();
        coinsText.Hide();
    }
}
