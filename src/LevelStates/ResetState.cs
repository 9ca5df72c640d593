namespace LevelStates
{
	/// <summary>
	/// Puts the vehicle back at the stage's spawn point, then runs the common countdown.
	/// </summary>
	public class ResetState : BaseState
	{
		public override void Enter()
		{
			base.Enter();

			vehiclesController.ShowVehicle(level.vehicleType, levelController.CurrentStageController.spawnPoint);
			CameraController.Instance.ToFollowState(levelController.vehiclesController.CurrentVehicle.transform);

			StartCoroutine(CountdownRoutine());
		}

		public override void Exit()
		{
			base.Exit();
			StopAllCoroutines();
		}
	}
}
