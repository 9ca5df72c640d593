/*
 * Pays the arena win prize when the vehicle has no rivals left. It adds the prize's bundled coins
 * to the server balance and resolves with the returned currency, or logs the error and rejects.
 */
using CoreGame;
using RSG;

public class ArenaWinSystem {
    public static bool CanApply(Vehicle vehicle) {
        return vehicle.HasRivals == false;
    }

    public static Promise<Currency> Apply(CatalogPrize arenaWinPrize, Vehicle vehicle) {
        Promise<Currency> promise = new Promise<Currency>();
        CurrencyService.AddCurrency(CurrencyCode.CO, arenaWinPrize.bundledCoins)
            .Then(promise.Resolve).Catch(ex => { UnityEngine.Debug.LogException(ex); promise.Reject(ex); });
        return promise;
    }
}
