/*
 * Puts the player back into the arena after a rewarded continue from game over. The vehicle is
 * placed again at the stage spawn, the camera follows it, and the controller is rebound to it
 * before a countdown returns to ArenaModeState. Level.InitVehicle is not called here, so the
 * level's vehicle data stays as it was when the game ended.
 */
namespace LevelStates
{
	public class ArenaRespawnState : BaseState
	{
		public override void Enter()
		{
			base.Enter();

			// Restarts the arena music, which GameOverState replaced with its own track.
			AudioSystem.Instance.PlayAudioClip("Arena", AudioLayer.Music, true);

			vehiclesController.ShowVehicle(level.vehicleType, levelController.CurrentStageController.spawnPoint);
			CameraController.Instance.ToFollowState(levelController.vehiclesController.CurrentVehicle.transform);
			
			vehicleController.Init(level, levelController.vehiclesController.CurrentVehicle);
			
			StartCoroutine(CountdownRoutine());
		}
		
		public override void Exit()
		{
			base.Exit();
			
			StopAllCoroutines();
		}
	}
}
