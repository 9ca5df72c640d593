using System.Collections;

using UnityEngine;

namespace LevelStates
{
	/// <summary>
	/// The battery ran out: the screen counts down the rules' seconds to respawn. A rewarded video continues the
	/// level; returning, or the count running out, ends it.
	/// </summary>
	public class NoBatteryState : BaseState
	{
		public override void Enter()
		{
			base.Enter();

			StartCoroutine(RespawnCountdownRoutine(rulesData.secsToRespawn));
		}

		public override void Exit()
		{
			base.Exit();
			StopAllCoroutines();
			noBatteryScreenController.Hide();
		}

		#region NoBatteryScreenController Event Members
		public void OnContinueButtonClickEvent()
		{
			FirebaseSystem.LogEvent("no_battery_continue_event");
			// The count stops while the video plays.
			StopAllCoroutines();
			AdSystem.Instance.ShowRewardedVideo(OnRewardedVideoCompleted);
		}

		public void OnReturnButtonClickEvent()
		{
			FirebaseSystem.LogEvent("no_battery_return_event");
			levelController.InvokeLevelEndEvent(LevelEndMode.Exit);
		}

		/// <summary>
		/// Marks the session as respawned, then respawns with the coins collected so far.
		/// </summary>
		public void OnRewardedVideoCompleted()
		{
			level.session.hasRespawned = true;
			levelController.ToFreeModeRespawnState();
		}
		#endregion

		protected override void AddListeners()
		{
			base.AddListeners();

			#region NoBatteryScreenController Event Listeners
			NoBatteryScreenController.ContinueButtonClickEvent += OnContinueButtonClickEvent;
			NoBatteryScreenController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
			#endregion
		}

		protected override void RemoveListeners()
		{
			base.RemoveListeners();

			#region NoBatteryScreenController Event Listeners
			NoBatteryScreenController.ContinueButtonClickEvent -= OnContinueButtonClickEvent;
			NoBatteryScreenController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
			#endregion
		}

		private IEnumerator RespawnCountdownRoutine(int secs)
		{
			while (secs > 0)
			{
				noBatteryScreenController.Show(secs);
				yield return new WaitForSeconds(1f);
				secs--;
			}

			levelController.InvokeLevelEndEvent(LevelEndMode.Exit);
		}
	}
}
