/*
 * Runs an arena match once the countdown has finished. Enter enables the player's controller,
 * shows the level HUD and input panel, and starts the AI rivals; Exit disables all of them and the
 * engine as well. Each Play call first updates boost and then passes the current input to the
 * vehicle. Falling into a dead zone sends the player to game over. When a rival falls in, that
 * rival is marked inactive, and the player wins once ArenaWinSystem allows it.
 */
using UnityEngine;

namespace LevelStates
{
	public class ArenaModeState : BaseState
	{
		public override void Enter()
		{
			base.Enter();
			
			vehicleController.EnableController();
			
			levelScreenController.Show(level.gameMode, level.vehicle);
			levelController.ArenaController.aiVehiclesController.EnableVehicles();
			
			ShowInputPanel();
		}
		
		public override void Exit()
		{
			base.Exit();
			
			vehicleController.DisableController();
			vehicleController.DisableEngine();
			
			levelScreenController.inputPanelsController.Hide();
			levelController.ArenaController.aiVehiclesController.DisableVehicles();
			
			// Coroutines started by the base class, such as a countdown, also stop when this state
			// exits.
			StopAllCoroutines();
		}

		public override void Play()
		{
			// Boost is updated before input is read, so the HasAny check in ApplyInputSystem sees
			// this call's boost level.
			ApplyBoostSystems();
			ApplyInputSystem();
		}

		#region VehicleCollisionBehaviour Event Members
		public void OnVehicleCollisionEvent(GameObject collectableItem)
		{
			// Only the DeadZone tag has an effect here; any other trigger the player's vehicle
			// enters is ignored.
			if (collectableItem.tag == TagType.DeadZone.ToString())
			{
				levelController.ToGameOverState();
			}
		}
		#endregion
		
		#region AIVehicleCollisionBehaviour Event Members
		public void OnRivalDeadZoneTriggerEnterEvent(VehicleType vehicleType)
		{
			// The rival is marked inactive before the win check, so the rival that has just fallen
			// counts toward the win.
			level.vehicle.GetRivalByVehicleType(vehicleType).isActive = false;
			
			if (ArenaWinSystem.CanApply(level.vehicle))
			{
				levelController.ToArenaWinState();
			}
		}
		#endregion

		#region InputPanelsController Event Members
		public virtual void OnPauseButtonClickEvent()
		{
			levelController.ToPauseState();
		}
		#endregion

		protected override void AddListeners()
		{
			base.AddListeners();
			
			#region VehicleCollisionBehaviour Event Listeners
			VehicleCollisionBehaviour.VehicleTriggerEnterEvent += OnVehicleCollisionEvent;
			#endregion
			
			#region AIVehicleCollisionBehaviour Event Listeners
			AIVehicleCollisionBehaviour.DeadZoneTriggerEnterEvent += OnRivalDeadZoneTriggerEnterEvent;
			#endregion

			#region InputPanelsController Event Listeners
			InputPanelsController.PauseButtonClickEvent += OnPauseButtonClickEvent;
			#endregion
		}

		protected override void RemoveListeners()
		{
			base.RemoveListeners();
			
			#region VehicleCollisionBehaviour Event Listeners
			VehicleCollisionBehaviour.VehicleTriggerEnterEvent -= OnVehicleCollisionEvent;
			#endregion

			#region AIVehicleCollisionBehaviour Event Listeners
			AIVehicleCollisionBehaviour.DeadZoneTriggerEnterEvent -= OnRivalDeadZoneTriggerEnterEvent;
			#endregion

			#region InputPanelsController Event Listeners
			InputPanelsController.PauseButtonClickEvent -= OnPauseButtonClickEvent;
			#endregion
		}
		
		private void ApplyInputSystem()
		{
			vehicleController.SetInput(new InputData(
				InputSystem.Instance.gas, 
				InputSystem.Instance.brake,
				InputSystem.Instance.steer,
				level.vehicle.boost.HasAny ? InputSystem.Instance.boost : 0f,
				InputSystem.Instance.pitch));
		}
		
		private void ApplyBoostSystems()
		{
			if (BoostConsumptionSystem.CanApply(level.vehicle.boost))
			{
				BoostConsumptionSystem.Apply(level.vehicle);
			}
			
			if (BoostRegenerationSystem.CanApply(level.vehicle.boost))
			{
				BoostRegenerationSystem.Apply(level.vehicle);
			}
		}
	}
}
