/*
 * Vehicle selection screen that composes several panels and raises static events for browsing,
 * settings, return and rewarded video clicks. Show stores the player's coins and then shows either
 * the selection panel for an owned vehicle or the purchase panel for one not yet owned, using the
 * catalog entry for that vehicle type. Update hands whatever coins Show last stored to the coins
 * panel every frame. Init initializes every panel and wires the buttons, and comes before Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelectionScreenController : BaseMonoBehaviour
{
    #region Panels

    [Header("VehicleSelectionScreenController.Panels")]
    [SerializeField]
    private VehicleSelectionPanelController vehicleSelectionPanelController = null;
    [SerializeField]
    private VehiclePurchasePanelController vehiclePurchasePanelController = null;
    [SerializeField]
    private NoCoinsPanelController noCoinsPanelController = null;
    [SerializeField]
    private NewVehiclePanelController newVehiclePanelController = null;
    [SerializeField]
    private PlayerCoinsPanelController playerCoinsPanelController = null;

    #endregion

    #region UI

    [Header("VehicleSelectionScreenController.UI")]
    [SerializeField]
    private Button previousVehicleButton = null;
    [SerializeField]
    private Button nextVehicleButton = null;
    [SerializeField]
    private Button settingsButton = null;
    [SerializeField]
    private Button returnButton = null;
    [SerializeField]
    private Button rewardedVideoButton = null;

    #endregion

    #region Delegates

    public delegate void PreviousVehicleButtonClickEventHandler();
    public delegate void NextVehicleButtonClickEventHandler();
    public delegate void SettingsButtonClickEventHandler();
    public delegate void ReturnButtonClickEventHandler();
    public delegate void RewardedVideoButtonClickEventHandler();

    #endregion

    #region Events

    public static event PreviousVehicleButtonClickEventHandler PreviousVehicleButtonClickEvent = delegate { };
    public static event NextVehicleButtonClickEventHandler NextVehicleButtonClickEvent = delegate { };
    public static event SettingsButtonClickEventHandler SettingsButtonClickEvent = delegate { };
    public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate { };
    public static event RewardedVideoButtonClickEventHandler RewardedVideoButtonClickEvent = delegate { };

    #endregion

    /// <summary>
    /// Set only in Show; Update reads it each frame.
    /// </summary>
    Currency coins;

    void Update()
    {
        playerCoinsPanelController.Show(coins);
    }

    public override void Init()
    {
        base.Init();
        vehicleSelectionPanelController.Init();
        vehiclePurchasePanelController.Init();
        noCoinsPanelController.Init();
        newVehiclePanelController.Init();
        playerCoinsPanelController.Init();
        previousVehicleButton.onClick.AddListener(() =>
        {
            PreviousVehicleButtonClickEvent();
        });
        nextVehicleButton.onClick.AddListener(() =>
        {
            NextVehicleButtonClickEvent();
        });
        settingsButton.onClick.AddListener(() =>
        {
            SettingsButtonClickEvent();
        });
        returnButton.onClick.AddListener(() =>
        {
            ReturnButtonClickEvent();
        });
        rewardedVideoButton.onClick.AddListener(() =>
        {
            RewardedVideoButtonClickEvent();
        });
    }

    public void Show(VehicleType vehicleType, Catalog catalog, Player player)
    {
        // Guarding base.Show lets a caller re-show the screen for another vehicle type while it is
        // already active, only updating the coins and panels.
        if (!gameObject.activeInHierarchy)
        {
            base.Show();
        }
        coins = player.coins;
        ShowVehiclePanel(vehicleType, catalog, player);
    }

    public void ShowNoCoinsPanel()
    {
        // Uses the parameterless Show of the purchase panel, unlike ShowVehiclePanel, which passes
        // coins and a catalog vehicle, then opens the no coins panel as well.
        vehiclePurchasePanelController.Show();
        noCoinsPanelController.Show();
    }

    public void ShowNewVehiclePanel(Item vehicleItem)
    {
        newVehiclePanelController.Show(vehicleItem);
    }

    void ShowVehiclePanel(VehicleType vehicleType, Catalog catalog, Player player)
    {
        // Ownership is decided by the player's inventory, while the panels get the catalog's entry
        // for the same type; for an owned type only the selection panel is shown and the purchase
        // panel is hidden, and the reverse for one not owned.
        if (player.inventory.GetVehicleByType(vehicleType) != null)
        {
            vehicleSelectionPanelController.Show(catalog.GetVehicleByType(vehicleType));
            vehiclePurchasePanelController.Hide();
        }
        else
        {
            vehiclePurchasePanelController.Show(player.coins, catalog.GetVehicleByType(vehicleType));
            vehicleSelectionPanelController.Hide();
        }
    }
}
