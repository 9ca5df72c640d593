/*
 * Gives a new player a starting vehicle when the inventory is empty. It buys the Travis vehicle
 * for 0 coins, then fetches the inventory and resolves with it. Either failure rejects.
 */
using CoreGame;
using RSG;

public class InitialInventorySystem {
    public static bool CanApply(Inventory inventory) {
        return inventory.IsEmpty;
    }

    public static Promise<Inventory> Apply(Player player) {
        Promise<Inventory> promise = new Promise<Inventory>();
        InventoryService.PurchaseItem(VehicleType.Travis.ToString(), CurrencyCode.CO, 0)
            .Then(item => InventoryService.GetInventory().Then(inventory => { promise.Resolve(inventory);}))
            .Catch(error => { promise.Reject(error); });
        return promise;
    }
}
