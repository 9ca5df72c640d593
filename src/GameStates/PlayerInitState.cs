/*
 * Prepares the loaded player before the title screen. It restores a local data backup when one
 * applies, or else grants the initial inventory when needed. Every branch ends in ToNextScreen,
 * which counts the session, shows ads, initializes the panels and opens the title.
 */
using UnityEngine;

namespace GameStates
{
    public class PlayerInitState : BaseState
    {
        public override void Enter()
        {
            base.Enter();

            initScreenController.Show();
            loadingPanelController.Show();

            ApplyLocalDataBackupSystem();
        }

        public override void Exit()
        {
            base.Exit();
            initScreenController.Hide();
            loadingPanelController.Hide();
        }

        public void ToNextScreen()
        {
            ApplyPlayerPlaysSystems();
            AdSystem.Instance.ShowBanner();
            AdSystem.Instance.ShowInterstitialVideo();
            InitUI();
            gameController.ToTitleState();
        }

        void ApplyLocalDataBackupSystem()
        {
            if ( LocalDataBackupSystem.CanApply(game.player) )
            {
                // The restored player replaces game.player entirely, and ToNextScreen runs from
                // Done.
                LocalDataBackupSystem.Apply(game.catalog)
                    .Then(player => game.player = player)
                    .Catch(ex => Debug.LogException(ex))
                    .Done(player => {
                        ToNextScreen();
                    }
                );
            }
            else
            {
                // The initial inventory check runs only when no backup is applied.
                ApplyInitialInventorySystem();
            }
        }

        void ApplyInitialInventorySystem()
        {
            if ( InitialInventorySystem.CanApply(game.player.inventory) )
            {
                InitialInventorySystem.Apply(game.player)
                    .Then(inventory => game.player.inventory = inventory)
                    .Catch(error => Debug.LogWarning(error.Message))
                    .Done(inventory => {
                        ToNextScreen();
                    }
                );
            }
            else
            {
                ToNextScreen();
            }
        }

        void ApplyPlayerPlaysSystems()
        {
            // A session count of 0 marks privacy as accepted. For example, a new player goes from
            // 0 to 1 with the flag set, and later launches only raise the count.
            if ( game.player.playerData.analyticsData.totalSessions == 0 )
            {
                game.player.playerData.hasAcceptedPrivacy = true;
            }

            game.player.playerData.analyticsData.totalSessions++;
            PlayerDataService.SetPlayerData(game.player.playerData);
        }

        void InitUI()
        {
            moreGamesPanelController.Init(game.publisherData.moreGamesPanelData);

            crossPromoPanelController.Init(game.publisherData.crossPromoPanelData);

            rateUsPanelController.Init(game.publisherData, game.player.playerData);

            // The callback copies the global Config settings, which DataInitState filled from this
            // player, back into player data and saves them.
            settingsPanelController.Init(() => 
            {
                game.player.playerData.settingsData = Config.Instance.settingsData;
                PlayerDataService.SetPlayerData(game.player.playerData);
            });
        }
    }
}
