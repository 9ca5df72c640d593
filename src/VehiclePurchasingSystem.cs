/*
 * Buys a vehicle for coins. CanApply compares only the amounts, not the currency codes. Apply
 * purchases the item at its catalog price through the inventory service, then forwards either the
 * item or the error.
 */
using CoreGame;
using RSG;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class VehiclePurchasingSystem {
    public static bool CanApply(Currency coins, CatalogItem vehicle) {
        return coins.value >= vehicle.price.value;
    }

    public static Promise<Item> Apply(Player player, CatalogItem vehicle) {
        Promise<Item> promise = new Promise<Item>();
        InventoryService.PurchaseItem(vehicle.id, vehicle.price.code, vehicle.price.value)
            .Then(item => { promise.Resolve(item); })
            .Catch(error => { promise.Reject(error); });
        return promise;
    }
}
