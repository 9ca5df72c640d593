/*
 * Drains energy in proportion to speed over 60, clamped to 0–1 by Lerp. At speed 30 the drain is
 * half the rate, and at 60 or more it is the full rate.
 */
using UnityEngine;

public class EnergyConsumptionSystem {
    public static bool CanApply(Stat energy) {
        return energy.value > 0.0f;
    }

    public static void Apply(Vehicle vehicle, float speed) {
        vehicle.energy.value -= Time.deltaTime * vehicle.energy.consumptionRate * Mathf.Lerp(0.0f, 1.0f, speed / 60.0f);
    }
}
