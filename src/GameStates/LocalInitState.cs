/*
 * First state after launch: it shows the loading screen, initializes login, Firebase and ads, then
 * branches on the configured launch mode. Production and Tutorial check connectivity and log in as
 * a guest before data loading. Test skips the network and jumps straight into a configured level.
 */
using System;
using System.Collections;
using UnityEngine;

namespace GameStates
{
    public class LocalInitState : BaseState
    {
        public override void Enter()
        {
            base.Enter();

            initScreenController.Show();
            loadingPanelController.Show();

            InitSystems();

            ToLaunchMode();
        }

        public void ToLaunchMode()
        {
            switch ( Config.Instance.launchMode )
            {
                case LaunchMode.Production:
                    StartCoroutine(NoConnectionRoutine(GuestLogin, gameController.ToNoConnectionState));
                    break;
                case LaunchMode.Test:
                    SetTestModeLevel();
                    // Test mode skips login and data loading entirely.
                    gameController.ToLevelState();
                    break;
                case LaunchMode.Tutorial:
                    // Clears every PlayerPrefs key, including the privacy flag kept by
                    // GDPRService, so local stored state starts empty on each tutorial launch.
                    PlayerPrefs.DeleteAll();
                    StartCoroutine(NoConnectionRoutine(GuestLogin, gameController.ToNoConnectionState));
                    break;
            }
        }

        public override void Exit()
        {
            base.Exit();
            StopAllCoroutines();
            initScreenController.Hide();
            loadingPanelController.Hide();
        }

        IEnumerator NoConnectionRoutine(Action OnSuccess, Action OnError)
        {
            using WWW www = new WWW(Config.Instance.connectionCheckURL);
            yield return www;
            // A null error means the check URL answered; any reported error sends the player to
            // the no-connection screen.
            if ( www.error is null )
            {
                OnSuccess();
            }
            else
            {
                OnError();
            }
        }

        void InitSystems()
        {
            LoginService.Init();
            FirebaseSystem.Init();
            AdSystem.Instance.Init(Config.Instance.AdSystemAppID);
        }

        void GuestLogin()
        {
            // The device ID is used as a custom login ID. If login fails, it is logged and the
            // no-connection screen offers to try again.
            LoginService.LoginWithCustomID(Config.Instance.deviceID)
                .Then(gameController.ToDataInitState)
                .Catch(ex => { Debug.LogException(ex); gameController.ToNoConnectionState(); });

            // Logged as soon as login starts, not when it succeeds.
            FirebaseSystem.LogEvent("guest_login");
        }

        void SetTestModeLevel()
        {
            game.level.stageType = Config.Instance.testLevelData.stageType;
            game.level.gameMode = Config.Instance.testLevelData.gameMode;
            game.level.vehicleType = Config.Instance.testLevelData.vehicleType;
        }
    }
}
