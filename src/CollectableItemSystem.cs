/*
 * Handles pickups on layer 8 by their tag. Coin tags add 25, 50, 100 or 500 coins, Battery adds 33
 * energy, and any other tag does nothing.
 */
using UnityEngine;

public class CollectableItemSystem {
    public static bool CanApply(GameObject item) {
        return item.layer == 8;
    }

    public static void Apply(GameObject item, Vehicle vehicle) {
        switch (item.tag) {
            case "TwentyFiveCoins": vehicle.coins.value += 25; break;
            case "FiftyCoins": vehicle.coins.value += 50; break;
            case "HundredCoins": vehicle.coins.value += 100; break;
            case "FiveHundredCoins": vehicle.coins.value += 500; break;
            case "Battery": vehicle.IncreaseEnergy(33); break;
        }
    }
}
