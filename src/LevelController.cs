/*
 * Holds the level's scene references and session data and switches between the level states. Stage
 * controllers are looked up by casting StageType values to list indexes, so the stageControllers
 * list must be ordered to match the enum. ToLevelStartState stores the rules, catalog, level data,
 * player data and level, then opens the start state for the level's game mode. The level states
 * reach this data through their BaseState properties, and they move on by calling the To…State
 * methods here. InvokeLevelEndEvent sends the level back to the garage and then tells subscribers
 * how it ended.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelController : StateMachine
{
	public ViewController viewController;
	
	public VehiclesController vehiclesController;
	/// <summary>
	/// Ordered by StageType value: for example, (int)StageType.Arena must be the index of the
	/// ArenaController.
	/// </summary>
	public List<StageController> stageControllers;
	public VehicleController vehicleController;
	public RCC_Skidmarks skidmarksController;
	
	public RulesData rulesData;
	public Catalog catalog;
	public LevelsData levelsData;
	public PlayerData playerData;
	public Level level;

	/// <summary>
	/// Reads level.stageType, so it only works once a level has been assigned through
	/// ToLevelStartState.
	/// </summary>
	public StageController CurrentStageController
	{
		get { return stageControllers[(int) level.stageType]; }
	}
	
	/// <summary>
	/// Like CurrentStageController, these index the stage list by the stage enum.
	/// </summary>
	public StageController GarageStageController
	{
		get { return stageControllers[(int) StageType.Garage]; }
	}
	
	public HouseController HouseController
	{
		// The cast with "as" returns null if the list entry at that index is not a
		// HouseController.
		get { return stageControllers[(int) StageType.House] as HouseController; }
	}
	
	public ArenaController ArenaController
	{
		get { return stageControllers[(int) StageType.Arena] as ArenaController; }
	}

	public void Init()
	{
		stageControllers.ForEach(stageController => stageController.Init());
		vehiclesController.Init();
	}
	
	public void ToGarageState()
	{
		// The vehicle is moved to the garage spawn point before the state changes, so
		// GarageState's Enter finds it already placed.
		vehiclesController.ShowVehicle(vehiclesController.CurrentVehicleType, GarageStageController.spawnPoint);
		ChangeState<LevelStates.GarageState>();
	}

	public void ToLevelStartState(RulesData rulesData, Catalog catalog, LevelsData levelsData, PlayerData playerData, Level level)
	{
		// These fields must be set before ChangeState, because the new state's Enter reads them
		// immediately through BaseState.
		this.rulesData = rulesData;
		this.catalog = catalog;
		this.levelsData = levelsData;
		this.playerData = playerData;
		this.level = level;
		
		// Only the Free and Arena modes are handled; any other mode leaves the current state
		// unchanged.
		switch (level.gameMode)
		{
			case GameMode.Free:
				ChangeState<LevelStates.FreeModeStartState>();
				break;
			case GameMode.Arena:
				ChangeState<LevelStates.ArenaModeStartState>();
				break;
		}
	}
	
	public void ToCurrentModeState()
	{
		switch (level.gameMode)
		{
			case GameMode.Free:
				ChangeState<LevelStates.FreeModeState>();
				break;
			case GameMode.Arena:
				ChangeState<LevelStates.ArenaModeState>();
				break;
		}
	}
	
	/// <summary>
	/// Starting from an empty delegate lets Invoke run safely when nothing has subscribed.
	/// </summary>
	public static event LevelEndEventHandler LevelEndEvent = delegate {};
	public delegate void LevelEndEventHandler();
	public void InvokeLevelEndEvent(LevelEndMode levelEndMode)
	{
		// Garage first, then the end mode: subscribers to LevelEndEvent read levelEndMode, so it
		// is set before the event is raised.
		ToGarageState();
		level.levelEndMode = levelEndMode;
        LevelEndEvent.Invoke();
    }

	public void ToPauseState()
	{
		ChangeState<LevelStates.PauseState>();
	}
	
	public void ToContinueState()
	{
		ChangeState<LevelStates.ContinueState>();
	}
	
	public void ToResetState()
	{
		ChangeState<LevelStates.ResetState>();
	}
	
	public void ToNoBatteryState()
	{
		ChangeState<LevelStates.NoBatteryState>();
	}
	
	public void ToFreeModeRespawnState()
	{
		ChangeState<LevelStates.FreeModeRespawnState>();
	}
	
	public void ToArenaWinState()
	{
		ChangeState<LevelStates.ArenaWinState>();
	}
	
	public void ToGameOverState()
	{
		ChangeState<LevelStates.GameOverState>();
	}

	public void ToArenaRespawnState()
	{
		ChangeState<LevelStates.ArenaRespawnState>();
	}
}
