/*
 * Title screen state. Enter orbits the camera around the current vehicle, shows the coin count,
 * puts the level into its garage state, starts menu music and shows one promo panel. The handlers
 * send play to vehicle selection, or open settings, the store or Facebook page, the coin market,
 * or a rewarded video.
 */
using UnityEngine;

namespace GameStates
{
    public class TitleState : BaseState
    {
        public override void Enter()
        {
            base.Enter();

            CameraController.Instance.ToOrbitState(levelController.vehiclesController.CurrentVehicle.transform);
            titleScreenController.Show(game.player.coins);
            moreGamesPanelController.Show();
            levelController.ToGarageState();
            AudioSystem.Instance.PlayAudioClip("Menus", AudioLayer.Music, false);
            ShowPromoPanels();
        }

        public override void Exit()
        {
            base.Exit();
            titleScreenController.Hide();
        }

        #region Inputs
        public void OnPlayButtonClickEvent()
        {
            // Play goes to vehicle selection; the stage selection return button also leads back
            // there.
            gameController.ToVehicleSelectionState();
        }

        public void OnSettingsButtonClickEvent()
        {
            settingsPanelController.Show();
        }

        public void OnRateUsButtonClickEvent()
        {
            FirebaseSystem.LogEvent("title_rate_us_button");
            // Both links come from the publisher data fetched in DataInitState.
            Application.OpenURL(game.publisherData.storeURL);
        }

        public void OnFacebookButtonClickEvent()
        {
            FirebaseSystem.LogEvent("title_facebook_button");
            Application.OpenURL(game.publisherData.facebookURL);
        }

        public void OnBuyCoinsButtonClickEvent()
        {
            FirebaseSystem.LogEvent("title_buy_coins_button");
            // The market's return button comes back here through PreviousState.
            gameController.ToIAPMarketState();
        }

        public void OnRewardedVideoButtonClickEvent()
        {
            FirebaseSystem.LogEvent("title_rewarded_video_button");
            // Completion runs the shared reward handler from BaseState.
            AdSystem.Instance.ShowRewardedVideo(OnRewardedVideoCompleted, null);
        }
        #endregion

        #region Listeners
        protected override void AddListeners()
        {
            TitleScreenController.PlayButtonClickEvent += OnPlayButtonClickEvent;
            TitleScreenController.SettingsButtonClickEvent += OnSettingsButtonClickEvent;
            TitleScreenController.RateUsButtonClickEvent += OnRateUsButtonClickEvent;
            TitleScreenController.FacebookButtonClickEvent += OnFacebookButtonClickEvent;
            TitleScreenController.RewardedVideoButtonClickEvent += OnRewardedVideoButtonClickEvent;
            // The buy-coins event is raised by PlayerCoinsPanelController rather than the title
            // screen, so it is subscribed and removed separately from the others.
            PlayerCoinsPanelController.BuyCoinsButtonClickEvent += OnBuyCoinsButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            TitleScreenController.PlayButtonClickEvent -= OnPlayButtonClickEvent;
            TitleScreenController.SettingsButtonClickEvent -= OnSettingsButtonClickEvent;
            TitleScreenController.RateUsButtonClickEvent -= OnRateUsButtonClickEvent;
            TitleScreenController.FacebookButtonClickEvent -= OnFacebookButtonClickEvent;
            TitleScreenController.RewardedVideoButtonClickEvent -= OnRewardedVideoButtonClickEvent;
            PlayerCoinsPanelController.BuyCoinsButtonClickEvent -= OnBuyCoinsButtonClickEvent;
        }
        #endregion

        void ShowPromoPanels()
        {
            // Only one promo panel per title visit: a rate-us prompt set by LevelState after a
            // Free-mode respawn takes precedence, and otherwise the cross-promo panel is shown
            // with the analytics and session data.
            if ( rateUsPanelController.HasEventPrompt )
            {
                rateUsPanelController.Show();
            }
            else
            {
                crossPromoPanelController.Show(
                    game.player.playerData.analyticsData,
                    game.level.session
                    );
            }
        }
    }
}
