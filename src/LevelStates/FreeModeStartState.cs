namespace LevelStates
{
	/// <summary>
	/// Sets up the free-roam stage and vehicle, then starts the countdown.
	/// </summary>
	public class FreeModeStartState : BaseState
    {
		public FreeModeStartState() : base() {}
		
        public override void Enter()
        {
            base.Enter();
            
			skidmarksController.Reset();
			
			// The controller is initialised before the vehicle is placed and the camera attached
			// to it.
			vehicleController.Init(level, levelController.vehiclesController.CurrentVehicle);
            vehiclesController.ShowVehicle(level.vehicleType, levelController.CurrentStageController.spawnPoint);
            
            CameraController.Instance.ToFollowState(levelController.vehiclesController.CurrentVehicle.transform);

            ShowStage((int) currentStageType);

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
