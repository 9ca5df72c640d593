/*
 * The pause state shows the pause screen for the current stage type on Enter and hides it on Exit.
 * The screen's buttons raise static events on PauseScreenController, and this state handles them
 * only between AddListeners and RemoveListeners. Continue and reset move the level controller to
 * other states. Exit is logged and then ends the level through the level-end event.
 */
namespace LevelStates
{
	/// <summary>
	/// The pause screen for the current stage: continue, settings, exit to the title, or reset to the spawn point.
	/// </summary>
	public class PauseState : BaseState
	{
		public override void Enter()
		{
			base.Enter();

			pauseScreenController.Show(level.stageType);
		}

		public override void Exit()
		{
			base.Exit();
			pauseScreenController.Hide();
		}

		#region PauseScreenController Event Members
		public void OnContinueButtonClickEvent()
		{
			levelController.ToContinueState();
		}

		/// <summary>
		/// Only the panel opens, and the state does not change, so pause stays current behind the
		/// settings.
		/// </summary>
		public void OnSettingsButtonClickEvent()
		{
			settingsPanelController.Show();
		}

		public void OnExitButtonClickEvent()
		{
			FirebaseSystem.LogEvent("pause_exit_event");
			levelController.InvokeLevelEndEvent(LevelEndMode.Exit);
		}

		/// <summary>
		/// The reset is logged before the state change, so it is recorded even if the change fails.
		/// </summary>
		public void OnResetButtonClickEvent()
		{
			FirebaseSystem.LogEvent("pause_reset_event");
			levelController.ToResetState();
		}
		#endregion

		protected override void AddListeners()
		{
			base.AddListeners();

			#region PauseScreenController Event Listeners
			PauseScreenController.ContinueButtonClickEvent += OnContinueButtonClickEvent;
			PauseScreenController.SettingsButtonClickEvent += OnSettingsButtonClickEvent;
			PauseScreenController.ExitButtonClickEvent += OnExitButtonClickEvent;
			PauseScreenController.ResetButtonClickEvent += OnResetButtonClickEvent;
			#endregion
		}

		/// <summary>
		/// Each handler added in AddListeners has to be removed here; a handler left on these
		/// static events would keep answering after this state has been left.
		/// </summary>
		protected override void RemoveListeners()
		{
			base.RemoveListeners();

			#region PauseScreenController Event Listeners
			PauseScreenController.ContinueButtonClickEvent -= OnContinueButtonClickEvent;
			PauseScreenController.SettingsButtonClickEvent -= OnSettingsButtonClickEvent;
			PauseScreenController.ExitButtonClickEvent -= OnExitButtonClickEvent;
			PauseScreenController.ResetButtonClickEvent -= OnResetButtonClickEvent;
			#endregion
		}
	}
}
