/*
 * Fills one store tile from a catalog IAP item: coin amount, price and thumbnail, and points the
 * IAP button at the item's id so a tap starts a purchase of that product.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class IAPItemPanelController : BaseMonoBehaviour
{
    [SerializeField]
    private Image rewardImage;
    [SerializeField]
    private Text rewardText;
    [SerializeField]
    private Text priceText;
    [SerializeField]
    private IAPButton purchaseButton;

    
    public void Show(CatalogIAPItem catalogIAPItem)
    {
        base.Show();
        
        rewardText.text = string.Format("{0:n0}", catalogIAPItem.bundledCoins);
        // storePrice.value is divided by 100 and shown with two decimals, so a value of 199
        // renders as 1.99 in the current culture's format.
        priceText.text = string.Format("{0:0.00}", catalogIAPItem.storePrice.value / 100f);
        purchaseButton.buttonType = IAPButton.ButtonType.Purchase;
        purchaseButton.productId = catalogIAPItem.id;
        rewardImage.sprite = ResourcesSystem.Instance.GetIAPItemThumbByID(catalogIAPItem.id);
    }
}
