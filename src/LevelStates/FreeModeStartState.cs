/*
 * Opens a Free-mode run. It resets the skidmarks, places and binds the chosen vehicle, shows the
 * current stage and sets up fresh vehicle data from the rules, then counts down into
 * FreeModeState. Unlike FreeModeRespawnState, InitVehicle gets no coins here.
 */
namespace LevelStates
{
	public class FreeModeStartState : BaseState
    {
        public override void Enter()
        {
            base.Enter();
            
			skidmarksController.Reset();
			
			// The level's vehicle is placed first, so the controller and the camera take that one.
            vehiclesController.ShowVehicle(level.vehicleType, levelController.CurrentStageController.spawnPoint);
			vehicleController.Init(level, levelController.vehiclesController.CurrentVehicle);
            
            CameraController.Instance.ToFollowState(levelController.vehiclesController.CurrentVehicle.transform);

            // Shows the stage from level.stageType by way of currentStageType; for House this also
            // starts the house music.
            ShowStage(currentStageType);

            level.InitVehicle(rulesData);
			
			StartCoroutine(CountdownRoutine());
        }

        public override void Exit()
        {
            base.Exit();
			StopAllCoroutines();
        }
    }
}
