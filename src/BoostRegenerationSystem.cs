/*
 * Refills boost after a pause in boosting.
 */
using UnityEngine;

public class BoostRegenerationSystem {
    /// <summary>
    /// This one static timer is shared by every call. CanApply sets it back to 0 whenever boost is
    /// full or boost input is held.
    /// </summary>
    static float regenerationTime;

    public static bool CanApply(Stat boost) {
        if (boost.value < boost.maxValue) {
            if (InputSystem.Instance.boost == 0.0f && InputSystem.Instance.keyboardInputData.boost == 0.0f) {
                return true;
            }
        }
        regenerationTime = 0;
        return false;
    }

    public static void Apply(Vehicle vehicle) {
        // Refill starts only after more than 3 s without boosting. It then runs at two thirds of
        // the drain rate, so a consumptionRate of 30 refills 20 units per second.
        if (regenerationTime > 3)
            vehicle.boost.value += vehicle.boost.consumptionRate / 1.5f * Time.deltaTime;
        regenerationTime += Time.deltaTime;
    }
}
