/*
 * Shared base for the level states, all living as components on the LevelController's GameObject.
 * Awake caches the scene and screen references that stay fixed, while the properties read rules,
 * catalog, level data and level from the LevelController each time, because ToLevelStartState
 * replaces them. The class also provides stage switching, choosing the input panel, and a timed
 * countdown. At zero the countdown enables the vehicle and input, and at its end it moves the
 * level to the mode state that matches the game mode.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace LevelStates
{
	public class BaseState : State
    {

	    private const int TOTAL_COUNT = 3;
		
        protected LevelController levelController;
        
        protected VehiclesController vehiclesController;
        protected List<StageController> stageControllers;
        protected RCC_Skidmarks skidmarksController;
        
        protected LevelScreenController levelScreenController;
        protected NoBatteryScreenController noBatteryScreenController;
        protected GameOverScreenController gameOverScreenController;
        protected PauseScreenController pauseScreenController;
        protected ArenaWinScreenController arenaWinScreenController;
        protected ArenaModeStartScreenController arenaModeStartScreenController;
        protected SettingsPanelController settingsPanelController;
        
        /// <summary>
        /// The countdown's current value; a routine stopped by StopAllCoroutines can leave it at
        /// any value.
        /// </summary>
        private int count;

        protected StageType currentStageType
        {
            // Turns the current stage controller back into a StageType by its position in the
            // list, which depends on the list being ordered like the enum.
            get { return (StageType) stageControllers.IndexOf(levelController.CurrentStageController); }
        }
        
        protected VehicleController vehicleController
        {
            get { return levelController.vehicleController; }
            set { levelController.vehicleController = value; }
        }
        
		protected RulesData rulesData
		{
			get { return levelController.rulesData; }
		}
		
		protected Catalog catalog
		{
			get { return levelController.catalog; }
		}
		
		protected LevelsData levelsData
		{
			get { return levelController.levelsData; }
		}
		
		protected PlayerData playerData
		{
			get { return levelController.playerData; }
		}
		
		protected Level level
		{
			get { return levelController.level; }
		}
		
		private void Awake()
		{
			// LevelController must sit on the same GameObject, or every cached reference below
			// fails.
			levelController = GetComponent<LevelController>();
			
			vehiclesController = levelController.vehiclesController;
			stageControllers = levelController.stageControllers;
			
			skidmarksController = levelController.skidmarksController;
			
			levelScreenController = levelController.viewController.levelScreenController;
			noBatteryScreenController = levelController.viewController.noBatteryScreenController;
			gameOverScreenController = levelController.viewController.gameOverScreenController;
			pauseScreenController = levelController.viewController.pauseScreenController;
			arenaWinScreenController = levelController.viewController.arenaWinScreenController;
			arenaModeStartScreenController = levelController.viewController.arenaModeStartScreenController;
			settingsPanelController = levelController.viewController.settingsPanelController;
		}
		
		public override void Enter()
		{
			base.Enter();
		}
		
		public override void Exit()
		{
			base.Exit();
		}
		
		public void ShowStage(StageType stageType)
		{
			// Every stage is hidden first, so only the requested one stays visible.
			HideStages();
			
			switch (stageType)
			{ 
				case StageType.Garage:
					levelController.GarageStageController.Show();
					break;
				
				case StageType.House:
					AudioSystem.Instance.PlayAudioClip("House", AudioLayer.Music, true);
					levelController.HouseController.Show(level.gameMode);
					break;
				
				case StageType.Arena:
					AudioSystem.Instance.PlayAudioClip("Arena", AudioLayer.Music, true);
					// The arena is always built from the first arena level data, the same entry
					// that ArenaModeStartState uses for the rivals.
					levelController.ArenaController.Show(levelsData.arenaLevelsData[0], vehiclesController.CurrentVehicle);
					break;
			}
		}

		public void HideStages()
		{
			stageControllers.ForEach(stageController => stageController.Hide());
		}
        
        public void ShowInputPanel()
		{
            // A Chopper ignores the input mode from the settings and always gets the chopper
            // layout and its info panel.
            if (level.vehicleType != VehicleType.Chopper)
            {
                levelScreenController.inputPanelsController.Show(Config.Instance.settingsData.inputMode);
            }
            else
            {
                levelScreenController.inputPanelsController.Show(InputMode.Chopper);
                levelScreenController.inputPanelsController.ShowChopperInputInfoPanel();
            }
        }
        
        protected IEnumerator CountdownRoutine()
        {
	        count = TOTAL_COUNT;
			levelScreenController.ShowCountdownText(count);
            
            AudioSystem.Instance.PlayAudioClip("Countdown", AudioLayer.Gameplay, false);
            
            // Trace from 3: the texts shown are 3, 2, 1, 0, -1 and -2, with five waits of 0.6 s
            // each, about 3 s in all. The sound plays for 3, 2, 1 and 0. The vehicle is enabled at
            // 0, after 1.8 s, and the mode state starts once -2 has been shown.
            while (count >= -1)
            {                
                count--;
        
                yield return new WaitForSeconds(0.6f);
                levelScreenController.ShowCountdownText(count);
				
                if (count >= 0)
                {
                    AudioSystem.Instance.PlayAudioClip("Countdown", AudioLayer.Gameplay, false);
                }
				
                if (count == 0)
                {
                    // Control is handed over at zero, before the two remaining ticks, and the mode
                    // state's Enter enables the controller and input panel again afterwards.
                    InitVehicleController();
                }
            }

            levelController.ToCurrentModeState();
        }
		
        protected void InitVehicleController()
        {
            vehicleController.EnableController();
            ShowInputPanel();
        }
    }
}
