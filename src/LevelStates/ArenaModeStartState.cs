/*
 * Opens an arena match with a scripted camera intro followed by a countdown. Enter resets the
 * skidmarks, loads the rivals from the first arena level data, places and binds the player's
 * vehicle, shows the arena stage and starts the intro. After about nine seconds, or earlier when
 * Skip is pressed, ToNextState hides the start screen, points the camera at the vehicle and starts
 * BaseState's countdown. The countdown then switches the level to ArenaModeState.
 */
using System.Collections;

using DG.Tweening;

using UnityEngine;

namespace LevelStates
{
	public class ArenaModeStartState : BaseState
	{
		public override void Enter()
		{
			base.Enter();

			skidmarksController.Reset();
			
			// Rivals always come from the first entry in arenaLevelsData, and ShowStage uses that
			// same entry for the arena.
			level.vehicle.SetRivals(levelsData.arenaLevelsData[0]);
			
			vehiclesController.ShowVehicle(level.vehicleType, levelController.CurrentStageController.spawnPoint);
			// Bound after ShowVehicle, so CurrentVehicle is the vehicle that was just placed.
			vehicleController.Init(level, levelController.vehiclesController.CurrentVehicle);
			
			ShowStage(currentStageType);
			
			level.InitVehicle(rulesData);
			
			StartCoroutine(IntroRoutine());
			
			arenaModeStartScreenController.Show();
		}
		
		public override void Exit()
		{
			base.Exit();
			// Stops the intro, or the countdown if it has already started, so neither one triggers
			// a transition after this state is left.
			StopAllCoroutines();
		}

		#region ArenaModeStartScreenController Event Members
		public void OnSkipButtonClickEvent()
		{
			FirebaseSystem.LogEvent("arena_start_skip_event");
			// Stops the intro so it cannot call ToNextState a second time. It also stops a
			// countdown that is already running, so a late skip restarts the countdown rather than
			// running two at once.
			StopAllCoroutines();
			// Pauses every DOTween tween, not just the camera move, so the intro's move stops
			// where it is.
			DOTween.PauseAll();
			ToNextState();
		}
		#endregion
		
		public void ToNextState()
		{
			arenaModeStartScreenController.Hide();
				
			CameraController.Instance.ToFollowState(levelController.vehiclesController.CurrentVehicle.transform);
			StartCoroutine(CountdownRoutine());
		}
		
		protected override void AddListeners()
		{
			#region ArenaModeStartScreenController Event Listeners
			ArenaModeStartScreenController.SkipButtonClickEvent += OnSkipButtonClickEvent;
			#endregion
		}
		
		protected override void RemoveListeners()
		{
			#region ArenaModeStartScreenController Event Listeners
			ArenaModeStartScreenController.SkipButtonClickEvent -= OnSkipButtonClickEvent;
			#endregion
		}
		
		private IEnumerator IntroRoutine()
		{
			// The times are: hold at point 1 for 1 s, move to point 2 in 5 s and wait 5.5 s, then
			// move to point 0 in 2 s and wait 2.5 s. Each wait lasts 0.5 s longer than its tween,
			// so the whole intro takes 9 s.
			CameraController.Instance.ToStaticState(levelController.ArenaController.cameraPoints[1]);
                yield return new WaitForSeconds(1f);
            CameraController.Instance.MoveTo(new CameraMovement(new Pose(levelController.ArenaController.cameraPoints[2]), 5f, Ease.InOutSine));
                yield return new WaitForSeconds(5.5f);
            CameraController.Instance.MoveTo(new CameraMovement(new Pose(levelController.ArenaController.cameraPoints[0]), 2f, Ease.InOutSine));
                yield return new WaitForSeconds(2.5f);
            ToNextState();
		}
	}
}
