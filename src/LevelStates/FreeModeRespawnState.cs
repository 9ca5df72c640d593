/*
 * Restarts a Free-mode run after the battery has run out, keeping the coins collected so far. The
 * level's vehicle data is rebuilt with the current coins carried over, the controller is bound to
 * the current vehicle again, and a countdown returns to FreeModeState.
 */
namespace LevelStates
{
	public class FreeModeRespawnState : BaseState
	{
        public override void Enter()
        {
            base.Enter();

            // Passing level.vehicle.coins to InitVehicle is what carries the run's coins into the
            // new vehicle data.
            level.InitVehicle(rulesData, level.vehicle.coins);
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
