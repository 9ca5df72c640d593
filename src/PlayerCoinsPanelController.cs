/*
 * Small coin display: Show writes the currency value with group separators, and the buy button
 * raises a static event for listeners elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCoinsPanelController : BaseMonoBehaviour
{
    public delegate void BuyCoinsButtonClickEventHandler();
    public static event BuyCoinsButtonClickEventHandler BuyCoinsButtonClickEvent = delegate { };
    
    [SerializeField]
    private Button buyCoinsButton;
    
    [SerializeField]
    private Text coinsText;
    
    
    public override void Init()
    {
        buyCoinsButton.onClick.AddListener(() => { BuyCoinsButtonClickEvent.Invoke(); });
    }
    
    public void Show(Currency coins)
    {
        // The n0 format prints a whole number with thousands separators, e.g. 12500 as 12,500 in
        // an English culture.
        coinsText.text = string.Format("{0:n0}", coins.value);
    }
}
