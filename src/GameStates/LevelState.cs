/*
 * Runs a level. Enter shows the level screen and asks the LevelController to start the level from
 * the shared rules, catalog, levels and player data. The LevelEndEvent handler grants rewards by
 * game mode, then replays the level or returns to the title.
 */
namespace GameStates
{
    public class LevelState : BaseState
    {
        public override void Enter()
        {
            base.Enter();

            levelScreenController.Show(game.level.gameMode, game.level.vehicle);
            levelController.ToLevelStartState(game.rulesData, game.catalog, game.levelsData, game.player.playerData, game.level);
            moreGamesPanelController.Hide();
        }

        public override void Exit()
        {
            base.Exit();
            levelScreenController.Hide();
        }

        public void OnLevelEndEvent()
        {
            // Menu music starts here only when the level ends with Exit, not on Replay.
            if ( game.level.levelEndMode == LevelEndMode.Exit )
            {
                AudioSystem.Instance.PlayAudioClip("Menus", AudioLayer.Music, true);
            }

            switch ( game.level.gameMode )
            {
                case GameMode.Free:
                    if ( FreeModeEndSystem.CanApply(game.level.vehicle) )
                    {
                        // Rewards are promises: ToNextState below runs without waiting, and
                        // SetCoins applies the new total whenever the promise resolves.
                        FreeModeEndSystem.Apply(game.level.vehicle)
                            .Then(game.player.SetCoins);
                    }

                    // Checked in Free mode only, whether or not a reward was granted.
                    ShowRespawnRateUsPanelController();

                    break;
                case GameMode.Arena:
                    if ( ArenaWinSystem.CanApply(game.level.vehicle) )
                    {
                        ArenaWinSystem.Apply(game.catalog.GetPrizeByType(PrizeType.ArenaWin), game.level.vehicle)
                            .Then(game.player.SetCoins);
                    }
                    break;
            }

            ToNextState();
        }

        public void ToNextState()
        {
            // Replay re-enters LevelState, which starts again from the same game.level data; any
            // other end mode starts no transition.
            switch ( game.level.levelEndMode )
            {
                case LevelEndMode.Replay:
                    gameController.ToLevelState();
                    break;
                case LevelEndMode.Exit:
                    gameController.ToTitleState();
                    break;
            }
        }

        protected override void AddListeners()
        {
            LevelController.LevelEndEvent += OnLevelEndEvent;
        }

        protected override void RemoveListeners()
        {
            LevelController.LevelEndEvent -= OnLevelEndEvent;
        }

        void ShowRespawnRateUsPanelController()
        {
            // Only sets a prompt; TitleState.ShowPromoPanels shows the rate-us panel on the next
            // title visit when HasEventPrompt is set.
            if ( game.level.session.hasRespawned && !game.player.playerData.analyticsData.hasRatedUs )
            {
                rateUsPanelController.SetEventPrompt();
            }
        }
    }
}
