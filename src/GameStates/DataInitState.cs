/*
 * Starts loading the remote catalog, publisher data, rules data and player all at once, storing
 * each in the shared Game. A coroutine then polls until all four have arrived, starts the IAP and
 * audio systems, and moves on to player setup. If the four do not all arrive within about ten
 * seconds, it switches to the no-connection state.
 */
using System.Collections;
using UnityEngine;

namespace GameStates
{
    public class DataInitState : BaseState
    {
        /// <summary>
        /// Equals the number of loads started in Enter; each successful load adds one to state.
        /// </summary>
        private const int READY = 4;
        private const int INIT_SECS = 10;
        /// <summary>
        /// Catalog, publisher, rules and player failures are only logged and never counted, so one failure
        /// keeps state below READY until the timeout.
        /// </summary>
        private int state;
        private float secs;

        public override void Enter()
        {
            base.Enter();
            // The state is entered again after "try again": count this attempt's loads only.
            state = 0;

            initScreenController.Show();
            loadingPanelController.Show();

            CatalogService.GetCatalog()
                .Then(catalog => {
                    game.catalog = catalog;
                    state = state + 1;
                })
                .Catch(Debug.LogException);

            PublisherDataService.GetPublisherData()
                .Then(publisherData => {
                    game.publisherData = publisherData;
                    state = state + 1;
                })
                .Catch(Debug.LogException);

            RulesDataService.GetRulesData()
                .Then(rulesData => {
                    game.rulesData = rulesData;
                    state = state + 1;
                })
                .Catch(Debug.LogException);

            PlayerService.GetPlayer()
                .Then(player => {
                    game.player.inventory = player.inventory;
                    game.player.playerData = player.playerData;
                    game.player.coins = player.coins;
                    // Copies the player's saved settings into the global Config, which the
                    // settings panel later writes back to player data.
                    Config.Instance.settingsData = player.playerData.settingsData;
                    state = state + 1;
                })
                .Catch(ex => {
                    Debug.LogException(ex);
                });

            StartCoroutine(ToNextScreenRoutine());
        }

        public override void Exit()
        {
            base.Exit();
            StopAllCoroutines();
            initScreenController.Hide();
            loadingPanelController.Hide();
        }

        IEnumerator ToNextScreenRoutine()
        {
            secs = 0f;

            // Polls every 0.1 s; with secs starting at 0, the timeout check passes after about 100
            // polls, roughly 10 seconds.
            while ( state < READY )
            {
                yield return new WaitForSeconds(0.1f);

                secs = secs + 0.1f;

                Debug.LogWarning("ToNextScreen " + state);

                if ( secs > INIT_SECS )
                {
                    // Exit calls StopAllCoroutines, which ends this loop once the state is left.
                    gameController.ToNoConnectionState();
                }
            }

            // Reached only after all four loads succeed, since it reads the catalog and the player
            // settings.
            InitSystems();

            gameController.ToPlayerInitState();
        }

        void InitSystems()
        {
            IAPSystem.Instance.Init(game.catalog.iapItems);
            AudioSystem.Instance.Init(game.player.playerData.settingsData);
        }
    }
}
