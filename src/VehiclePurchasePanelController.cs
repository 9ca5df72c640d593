/*
 * Shows one catalog vehicle's id and price, and reports buy clicks through a static event that
 * carries the vehicle last shown. Init must run before Show so the button is wired. Each Show
 * replaces the vehicle that a later click reports.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehiclePurchasePanelController : BaseMonoBehaviour
{
    public delegate void BuyVehicleButtonClickEventHandler(CatalogItem vehicle);
    public static event BuyVehicleButtonClickEventHandler BuyVehicleButtonClickEvent = delegate { };

    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text priceText;
    [SerializeField]
    private Button buyVehicleButton;

    private CatalogItem vehicle;

    public override void Init()
    {
        base.Init();

        buyVehicleButton.onClick.AddListener(() => { BuyVehicleButtonClickEvent.Invoke(vehicle); });
    }

    /// <summary>
    /// The price shows red when the coins don't cover it.
    /// </summary>
    public void Show(Currency coins, CatalogItem vehicle)
    {
        base.Show();

        this.vehicle = vehicle;
        nameText.text = vehicle.id;
        // The n0 format groups thousands and drops decimals, so 12500 shows as 12,500 in an
        // English culture.
        priceText.text = string.Format("{0:n0}", vehicle.price.value);
        priceText.color = VehiclePurchasingSystem.CanApply(coins, vehicle) ? Color.white : Color.red;
    }
}
