using RSG;

/// <summary>
/// At the end of a free-mode level the coins the vehicle collected go to the player on the server.
/// </summary>
public class FreeModeEndSystem {
    public static bool CanApply(Vehicle vehicle) {
        return vehicle.coins.value > 0;
    }

    public static Promise<Currency> Apply(Vehicle vehicle) {
        Promise<Currency> promise = new Promise<Currency>();
        CurrencyService.AddCurrency(CurrencyCode.CO, vehicle.coins.value)
            .Then(promise.Resolve).Catch(ex => { UnityEngine.Debug.LogException(ex); promise.Reject(ex); });
        return promise;
    }
}
