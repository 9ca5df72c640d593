/*
 * A panel whose buy button raises a static event for any listener and whose close button hides it.
 * Both buttons are wired in Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoCoinsPanelController : BaseMonoBehaviour
{
    public delegate void BuyCoinsButtonClickEventHandler();
    /// <summary>
    /// The empty delegate lets Invoke run when no listener has subscribed.
    /// </summary>
    public static event BuyCoinsButtonClickEventHandler BuyCoinsButtonClickEvent = delegate { };

    [SerializeField]
    private Button buyCoinsButton;
    [SerializeField]
    private Button closeButton;

    public override void Init()
    {
        base.Init();

        buyCoinsButton.onClick.AddListener(() => { BuyCoinsButtonClickEvent.Invoke(); });
        closeButton.onClick.AddListener(Hide);
    }
}
