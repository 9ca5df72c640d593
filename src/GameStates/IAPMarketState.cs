/*
 * Shows the in-app purchase market with the player's coins and the catalog's IAP items. It handles
 * the market's return button and the IAP system's completed purchases; a purchase shows a pop-up,
 * marks the session and credits coins.
 */
using RSG;
using UnityEngine;

namespace GameStates
{
    public class IAPMarketState : BaseState
    {
        public override void Enter()
        {
            base.Enter();
            iapMarketScreenController.Show(game.player, game.catalog.iapItems);
            moreGamesPanelController.Show();
        }

        public override void Exit()
        {
            base.Exit();
            iapMarketScreenController.Hide();
        }

        public void OnReturnButtonClickEvent()
        {
            // An interstitial ad is shown on leaving only if nothing was bought in this session;
            // PreviousState returns to whichever state opened the market.
            if ( !game.level.session.hasMadePurchase )
            {
                AdSystem.Instance.ShowInterstitialVideo();
            }

            gameController.PreviousState();
        }

        public void OnProcessPurchaseEvent(string iapItemID)
        {
            CatalogItem iapItem = game.catalog.GetIAPItemByID(iapItemID);
            ShowIAPPurchasePopUp(iapItem);
            // Flag read by the return handler to skip the interstitial.
            game.level.session.hasMadePurchase = true;
            ApplyIAPSystems(iapItem);
        }

        protected override void AddListeners()
        {
            IAPMarketScreenController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
            IAPSystem.ProcessPurchaseEvent += OnProcessPurchaseEvent;
        }

        protected override void RemoveListeners()
        {
            IAPMarketScreenController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
            IAPSystem.ProcessPurchaseEvent -= OnProcessPurchaseEvent;
        }

        void ApplyIAPSystems(CatalogItem iapItem)
        {
            IAPItemPurchaseSystem.Apply(iapItem)
                .Then(game.player.SetCoins)
                .Catch(Debug.LogException);
        }

        void ShowIAPPurchasePopUp(CatalogItem iapItem)
        {
            popUpPanelController.Show(new PopUpData(
                PopUpType.Info,
                "Yes!",
                "You've got " + iapItem.description + " to spend! How about trying a new car?",
                rateUsPanelController.Show
                    )
            );
        }
    }
}
