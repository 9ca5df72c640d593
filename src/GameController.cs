/*
 * Root state machine that sets up the view and level controllers and owns the shared Game data. It
 * exposes one method per game state, so states and screens can ask for a transition without naming
 * state types.
 */
using UnityEngine;
using Facebook.Unity;
using GameStates;

public class GameController : StateMachine
{
    public ViewController viewController;
    public LevelController levelController;

    public Game game;

    void Awake()
    {
        Application.targetFrameRate = 30;
        viewController.Init();
        levelController.Init();
        game = new Game();
        // The first state entered; every later state follows from its connection check and login.
        ToLocalInitState();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Runs only on resume (pauseStatus false) and only once the Facebook SDK is initialized,
        // reporting an app activation.
        if (!pauseStatus && FB.IsInitialized)
        {
            FB.ActivateApp();
        }
    }

    public void ToLocalInitState()
    {
        ChangeState<LocalInitState>();
    }

    public void ToDataInitState()
    {
        ChangeState<DataInitState>();
    }

    public void ToPlayerInitState()
    {
        ChangeState<PlayerInitState>();
    }

    public void ToTitleState()
    {
        ChangeState<TitleState>();
    }

    public void ToNoConnectionState()
    {
        ChangeState<NoConnectionState>();
    }

    public void ToLevelState()
    {
        ChangeState<LevelState>();
    }

    public void ToIAPMarketState()
    {
        ChangeState<IAPMarketState>();
    }

    public void ToVehicleSelectionState()
    {
        ChangeState<VehicleSelectionState>();
    }

    public void ToStageSelectionState()
    {
        ChangeState<StageSelectionState>();
    }
}
