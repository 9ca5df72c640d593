/*
 * Resumes play after a pause: the camera follows the vehicle again, the engine is turned back on,
 * and a countdown leads back to the current mode state. EnableEngine receives false only in Arena
 * mode.
 */
namespace LevelStates
{
	public class ContinueState : BaseState
	{
		public override void Enter()
		{
			base.Enter();
			
			CameraController.Instance.ToFollowState(levelController.vehiclesController.CurrentVehicle.transform);
			vehicleController.EnableEngine(level.gameMode != GameMode.Arena);
			
			StartCoroutine(CountdownRoutine());
		}
		
		public override void Exit()
		{
			base.Exit();
			StopAllCoroutines();
		}
	}
}
