/*
 * Drains boost while boost is held on either input source, at consumptionRate units per second
 * scaled by frame time.
 */
using UnityEngine;

public class BoostConsumptionSystem {
    public static bool CanApply(Stat boost) {
        return boost.HasAny && (InputSystem.Instance.boost != 0.0f || InputSystem.Instance.keyboardInputData.boost != 0.0f);
    }

    public static void Apply(Vehicle vehicle) {
        vehicle.boost.value -= vehicle.boost.consumptionRate * Time.deltaTime;
    }
}
