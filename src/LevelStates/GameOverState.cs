/*
 * Handles losing the arena match. The camera moves to the arena's first camera point and then the
 * game-over screen opens. Continue plays a rewarded video and, once it has finished, marks the
 * session as respawned and goes to ArenaRespawnState. Replay and Return show an interstitial and
 * end the level, which sends it to the garage.
 */
using DG.Tweening;

using UnityEngine;

namespace LevelStates
{
	public class GameOverState : BaseState
	{
		public override void Enter()
		{
			base.Enter();
		
			MoveCamera();

			AudioSystem.Instance.PlayAudioClip("GameOver", AudioLayer.Music, true);
		}
		
		public override void Exit()
		{
			base.Exit();
			gameOverScreenController.Hide();
		}

		#region GameOverScreenController Event Members
		public void OnContinueButtonClickEvent()
		{
			FirebaseSystem.LogEvent("game_over_continue_event");
			// Nothing happens unless the ad system calls OnRewardedVideoCompleted, so if the video
			// does not finish the screen stays open.
			AdSystem.Instance.ShowRewardedVideo(OnRewardedVideoCompleted);
		}
		
		public void OnReplayButtonClickEvent()
		{
			FirebaseSystem.LogEvent("game_over_replay_event");
			AdSystem.Instance.ShowInterstitialVideo();
			levelController.InvokeLevelEndEvent(LevelEndMode.Replay);
		}
		
		public void OnReturnButtonClickEvent()
		{
			FirebaseSystem.LogEvent("game_over_return_event");
			AdSystem.Instance.ShowInterstitialVideo();
			levelController.InvokeLevelEndEvent(LevelEndMode.Exit);
		}
		
		public void OnRewardedVideoCompleted()
		{
			// The respawn flag is set before the state changes, so it is already recorded when
			// ArenaRespawnState enters.
			level.session.hasRespawned = true;
			levelController.ToArenaRespawnState();
		}
		#endregion
		
		protected override void AddListeners()
		{
			base.AddListeners();
			
			#region GameOverScreenController Event Listeners
			GameOverScreenController.ReplayButtonClickEvent += OnReplayButtonClickEvent;
			GameOverScreenController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
			GameOverScreenController.ContinueButtonClickEvent += OnContinueButtonClickEvent;
			#endregion
		}

		protected override void RemoveListeners()
		{
			base.RemoveListeners();
			
			#region GameOverScreenController Event Listeners
			GameOverScreenController.ReplayButtonClickEvent -= OnReplayButtonClickEvent;
			GameOverScreenController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
			GameOverScreenController.ContinueButtonClickEvent -= OnContinueButtonClickEvent;
			#endregion
		}
		
		private void MoveCamera()
		{
			CameraController.Instance.MoveTo(new CameraMovement(
				new Pose(levelController.ArenaController.cameraPoints[0]), 
				1f,
				Ease.InOutSine,
				() =>
                {
					// The screen opens only after the 1-second camera move, and it is given the
					// rules data.
					gameOverScreenController.Show(rulesData);
				}));
		}
	}
}
