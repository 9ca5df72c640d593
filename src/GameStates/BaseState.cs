/*
 * Common base for every game state. On Awake it copies into protected fields the GameController,
 * its view and level controllers, each screen and panel controller, and the shared Game instance,
 * so subclasses use them directly in Enter, Exit and their event handlers. It also holds the
 * rewarded-video reward used by the title and stage selection states.
 */
using UnityEngine;

namespace GameStates
{
    public class BaseState : State
    {
        protected GameController gameController;

        protected ViewController viewController;
        protected LevelController levelController;

        protected InitScreenController initScreenController;
        protected NoConnectionScreenController noConnectionScreenController;
        protected TitleScreenController titleScreenController;
        protected StageSelectionScreenController stageSelectionScreenController;
        protected VehicleSelectionScreenController vehicleSelectionScreenController;
        protected IAPMarketScreenController iapMarketScreenController;
        protected LevelScreenController levelScreenController;
        protected GameOverScreenController gameOverScreenController;
        protected NoBatteryScreenController noBatteryScreenController;

        protected SettingsPanelController settingsPanelController;
        protected MoreGamesPanelController moreGamesPanelController;
        protected LoadingPanelController loadingPanelController;
        protected PopUpPanelController popUpPanelController;
        protected CrossPromoPanelController crossPromoPanelController;
        protected RateUsPanelController rateUsPanelController;

        protected Game game;

        void Awake()
        {
            // GetComponent means each state must sit on the same GameObject as the GameController,
            // and the lookups below need its viewController to be non-null.
            gameController = GetComponent<GameController>();

            viewController = gameController.viewController;
            levelController = gameController.levelController;

            initScreenController = viewController.initScreenController;
            noConnectionScreenController = viewController.noConnectionScreenController;
            titleScreenController = viewController.titleScreenController;
            stageSelectionScreenController = viewController.stageSelectionScreenController;
            vehicleSelectionScreenController = viewController.vehicleSelectionScreenController;
            iapMarketScreenController = viewController.iapMarketScreenController;
            levelScreenController = viewController.levelScreenController;
            gameOverScreenController = viewController.gameOverScreenController;
            noBatteryScreenController = viewController.noBatteryScreenController;

            settingsPanelController = viewController.settingsPanelController;
            moreGamesPanelController = viewController.moreGamesPanelController;
            loadingPanelController = viewController.loadingPanelController;
            popUpPanelController = viewController.popUpPanelController;
            crossPromoPanelController = viewController.crossPromoPanelController;
            rateUsPanelController = viewController.rateUsPanelController;

            game = gameController.game;
        }

        /// <summary>
        /// Enter and Exit add nothing to the base State behaviour; subclasses still call them
        /// first.
        /// </summary>
        public override void Enter()
        {
            base.Enter();
        }

        public override void Exit()
        {
            base.Exit();
        }

        /// <summary>
        /// Reward flow after a rewarded video finishes. The congratulation pop-up is shown at once
        /// with the prize's bundledCoins. The coins are added only when the zero-price purchase of
        /// the prize item resolves, and the purchased instance is then consumed with a count of 1.
        /// </summary>
        protected void OnRewardedVideoCompleted()
        {
            Debug.LogWarning("popUpPanelController " + popUpPanelController);
            popUpPanelController.Show(new PopUpData(
                PopUpType.Info,
                "Congrats!!!".ToUpper(),
                "You've got " + game.catalog.GetPrizeByID(PrizeType.RewardedVideoCompleted.ToString()).bundledCoins + " extra coins"
                )
            );
            InventoryService.PurchaseItem(PrizeType.RewardedVideoCompleted.ToString(), CurrencyCode.CO, 0)
                .Then(item =>
                    {
                        // Looks the prize up again by the purchased item's id rather than reusing
                        // the value built for the pop-up.
                        game.player.coins.IncreaseValue(game.catalog.GetPrizeByID(item.id).bundledCoins);
                        InventoryService.ConsumeItem(item.instanceID, 1);
                    }
                );
        }
    }
}
