/*
 * Runs Free-mode driving. Each Play call sends the input to the vehicle, uses up energy according
 * to speed, starts an overspeed reward while the vehicle is fast enough, and updates boost. When
 * the energy check fails, the level moves to NoBatteryState. Overspeed coins build up in the
 * shared OverspeedCoinsSystem and are copied to the vehicle's overSpeedCoins; they are added to
 * the vehicle's coins when the speed drops or when the state exits. Trigger hits are handed to
 * CollectableItemSystem.
 */
using System.Collections;

using UnityEngine;

namespace LevelStates
{
	public class FreeModeState : BaseState
	{
		public override void Enter()
		{
			base.Enter();
			
			levelScreenController.Show(level.gameMode, level.vehicle);
			vehicleController.EnableController();
			
			ShowInputPanel();
		}
		
		public override void Exit()
		{
			base.Exit();
			
			vehicleController.DisableController();
			vehicleController.DisableEngine();
			
			levelScreenController.inputPanelsController.Hide();
			
			StopAllCoroutines();
			// What the stopped overspeed routine counted is banked, as the routine itself would.
			level.vehicle.coins.IncreaseValue(OverspeedCoinsSystem.Value);
			level.vehicle.overSpeedCoins = 0;
			OverspeedCoinsSystem.Reset();
		}

		public override void Play()
		{
			ApplyInputSystem();
			// Can switch the level to NoBatteryState partway through this call; the overspeed and
			// boost steps below still run in the same call.
			ApplyEnergyConsumptionSystem();
			
			// A running OverspeedRoutine keeps the shared count above zero, so only one runs at a time.
			if (OverspeedCoinsSystem.CanApply(rulesData.minimumSpeedForOverspeed, vehicleController.Speed) && OverspeedCoinsSystem.Value == 0)
			{
				StartCoroutine(OverspeedRoutine());
			}
			
			ApplyBoostSystems();
		}

		#region VehicleCollisionBehaviour Event Members
		public void OnVehicleCollisionEvent(GameObject collectableItem)
		{	
			if (CollectableItemSystem.CanApply(collectableItem))
			{
				// Only items that CollectableItemSystem accepts are applied to the vehicle; other
				// triggers are ignored.
				CollectableItemSystem.Apply(collectableItem, level.vehicle);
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

			#region InputPanelsController Event Listeners
			InputPanelsController.PauseButtonClickEvent -= OnPauseButtonClickEvent;
			#endregion
		}
		
		private void ApplyEnergyConsumptionSystem()
		{
			if (EnergyConsumptionSystem.CanApply(level.vehicle.energy))
			{
				EnergyConsumptionSystem.Apply(level.vehicle, vehicleController.Speed);
			}
			else
			{
				// Out of energy: the state changes, and this state's Exit banks any overspeed
				// coins that are still pending.
				levelController.ToNoBatteryState();
			}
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

		private IEnumerator OverspeedRoutine()
		{
			// The speed is checked against the minimum every 0.1 s. While it stays above, the
			// shared count grows and is copied to the vehicle.
			while (OverspeedCoinsSystem.CanApply(rulesData.minimumSpeedForOverspeed, vehicleController.Speed))
			{
				OverspeedCoinsSystem.Apply();
				level.vehicle.overSpeedCoins = OverspeedCoinsSystem.Value;
				
				yield return new WaitForSeconds(0.1f);
			}
			
			// Runs once the speed falls below the minimum. The pending count is added to the
			// vehicle's coins and then cleared, so a new routine can start on a later Play call.
			level.vehicle.coins.IncreaseValue(OverspeedCoinsSystem.Value);
			level.vehicle.overSpeedCoins = 0;
			
			OverspeedCoinsSystem.Reset();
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
	}
}
