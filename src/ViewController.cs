/*
 * Keeps inspector references to the game's screens and panels in one component and initialises
 * them all in one pass. Init calls Init on the twelve screens first and then on the six panels,
 * each group in the order its fields are declared.
 */
using UnityEngine;

/// <summary>
/// Holds every screen and panel that the game and level states read.
/// </summary>
public class ViewController : MonoBehaviour
{
    /// <summary>
    /// Header only labels the field groups in the Unity inspector and has no effect at run time.
    /// </summary>
    [Header("Screens")]
    public InitScreenController initScreenController;
    public NoConnectionScreenController noConnectionScreenController;
    public TitleScreenController titleScreenController;
    public StageSelectionScreenController stageSelectionScreenController;
    public VehicleSelectionScreenController vehicleSelectionScreenController;
    public IAPMarketScreenController iapMarketScreenController;
    public LevelScreenController levelScreenController;
    public GameOverScreenController gameOverScreenController;
    public NoBatteryScreenController noBatteryScreenController;
    public PauseScreenController pauseScreenController;
    public ArenaWinScreenController arenaWinScreenController;
    public ArenaModeStartScreenController arenaModeStartScreenController;

    [Header("Panels")]
    public SettingsPanelController settingsPanelController;
    public MoreGamesPanelController moreGamesPanelController;
    public LoadingPanelController loadingPanelController;
    public PopUpPanelController popUpPanelController;
    public CrossPromoPanelController crossPromoPanelController;
    public RateUsPanelController rateUsPanelController;

    public void Init()
    {
        initScreenController.Init();
        noConnectionScreenController.Init();
        titleScreenController.Init();
        stageSelectionScreenController.Init();
        vehicleSelectionScreenController.Init();
        iapMarketScreenController.Init();
        levelScreenController.Init();
        gameOverScreenController.Init();
        noBatteryScreenController.Init();
        pauseScreenController.Init();
        arenaWinScreenController.Init();
        arenaModeStartScreenController.Init();

        settingsPanelController.Init();
        moreGamesPanelController.Init();
        loadingPanelController.Init();
        popUpPanelController.Init();
        crossPromoPanelController.Init();
        rateUsPanelController.Init();
    }
}
