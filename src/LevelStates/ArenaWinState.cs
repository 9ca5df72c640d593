/*
 * Shows the arena victory: the camera moves to the arena's first camera point, and then the win
 * screen opens with the arena-win prize from the catalog. Both the Replay and Return buttons show
 * an interstitial ad and end the level with the matching mode, which sends the level to the
 * garage.
 */
using DG.Tweening;

namespace LevelStates
{
	public class ArenaWinState : BaseState
	{
		public override void Enter()
		{
			base.Enter();
			
			MoveCamera();
			
			AudioSystem.Instance.PlayAudioClip("ArenaWin", AudioLayer.Music, true);
		}
		
		public override void Exit()
		{
			base.Exit();
			// The win screen stays open until the level leaves this state, for example through
			// InvokeLevelEndEvent's move to the garage.
			arenaWinScreenController.Hide();
		}

		#region ArenaWinScreenController Event Members
		public void OnReplayButtonClickEvent()
		{
			FirebaseSystem.LogEvent("arena_win_replay_event");
			AdSystem.Instance.ShowInterstitialVideo();
			// The interstitial is requested first, and then the level ends straight away; this
			// code does not wait for the ad to close.
			levelController.InvokeLevelEndEvent(LevelEndMode.Replay);
		}
		
		public void OnReturnButtonClickEvent()
		{
			FirebaseSystem.LogEvent("arena_win_return_event");
			AdSystem.Instance.ShowInterstitialVideo();
			levelController.InvokeLevelEndEvent(LevelEndMode.Exit);
		}
		#endregion
		
		protected override void AddListeners()
		{
			base.AddListeners();
			
			#region ArenaWinScreenController Event Listeners
			ArenaWinScreenController.ReplayButtonClickEvent += OnReplayButtonClickEvent;
			ArenaWinScreenController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
			#endregion
		}

		protected override void RemoveListeners()
		{
			base.RemoveListeners();
			
			#region ArenaWinScreenController Event Listeners
			ArenaWinScreenController.ReplayButtonClickEvent -= OnReplayButtonClickEvent;
			ArenaWinScreenController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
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
                    // The win screen only appears once the 1-second camera move has finished.
                    arenaWinScreenController.Show(catalog.GetPrizeByType(PrizeType.ArenaWin));
				}));
		}
	}
}
