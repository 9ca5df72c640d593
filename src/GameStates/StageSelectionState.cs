/*
 * Stage selection screen, reached from vehicle selection. Its buttons pick the House stage in Free
 * mode or the Arena stage in Arena mode and start the level, open settings or the coin market,
 * play a rewarded video, or go back. Most of these actions log a Firebase event.
 */
namespace GameStates
{
    public class StageSelectionState : BaseState
    {
        public override void Enter()
        {
            base.Enter();

            stageSelectionScreenController.Show();
            moreGamesPanelController.Show();
        }

        public override void Exit()
        {
            base.Exit();
            stageSelectionScreenController.Hide();
        }

        #region Inputs
        public void OnRewardedVideoButtonClickEvent()
        {
            FirebaseSystem.LogEvent("stage_selection_rewarded_video_event");

            // On completion, the shared BaseState reward handler shows the pop-up and credits
            // coins.
            AdSystem.Instance.ShowRewardedVideo(OnRewardedVideoCompleted, null);
        }

        public void OnReturnButtonClickEvent()
        {
            gameController.ToVehicleSelectionState();
        }

        public void OnSettingsButtonClickEvent()
        {
            settingsPanelController.Show();
        }

        public void OnBuyCoinsButtonClickEvent()
        {
            FirebaseSystem.LogEvent("stage_selection_buy_coins_event");
            // The market comes back here through PreviousState when its return button is pressed.
            gameController.ToIAPMarketState();
        }

        public void OnHouseButtonClickEvent()
        {
            FirebaseSystem.LogEvent("stage_selection_house_event");
            // Stage type and game mode are written to the shared level data before the switch,
            // because LevelState.Enter reads gameMode and LevelState's end handler chooses rewards
            // by it.
            game.level.stageType = StageType.House;
            game.level.gameMode = GameMode.Free;
            gameController.ToLevelState();
        }

        public void OnArenaButtonClickEvent()
        {
            FirebaseSystem.LogEvent("stage_selection_arena_event");
            game.level.stageType = StageType.Arena;
            game.level.gameMode = GameMode.Arena;
            gameController.ToLevelState();
        }
        #endregion

        #region Listeners
        /// <summary>
        /// Handlers attach to static screen events, so each one added here has a matching removal
        /// in RemoveListeners; without it the state would keep reacting to this screen's buttons.
        /// </summary>
        protected override void AddListeners()
        {
            StageSelectionScreenController.RewardedVideoButtonClickEvent += OnRewardedVideoButtonClickEvent;
            StageSelectionScreenController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
            StageSelectionScreenController.SettingsButtonClickEvent += OnSettingsButtonClickEvent;
            StageSelectionScreenController.BuyCoinsButtonClickEvent += OnBuyCoinsButtonClickEvent;
            StageSelectionScreenController.HouseButtonClickEvent += OnHouseButtonClickEvent;
            StageSelectionScreenController.ArenaButtonClickEvent += OnArenaButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            StageSelectionScreenController.RewardedVideoButtonClickEvent -= OnRewardedVideoButtonClickEvent;
            StageSelectionScreenController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
            StageSelectionScreenController.SettingsButtonClickEvent -= OnSettingsButtonClickEvent;
            StageSelectionScreenController.BuyCoinsButtonClickEvent -= OnBuyCoinsButtonClickEvent;
            StageSelectionScreenController.HouseButtonClickEvent -= OnHouseButtonClickEvent;
            StageSelectionScreenController.ArenaButtonClickEvent -= OnArenaButtonClickEvent;
        }
        #endregion
    }
}
