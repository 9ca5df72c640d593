using RSG;

/// <summary>
/// A paid coin pack adds its bundled coins on the server; the promise brings back the new balance.
/// </summary>
public class IAPItemPurchaseSystem {
    public static Promise<Currency> Apply(CatalogItem iapItem) {
        return CurrencyService.AddCurrency(CurrencyCode.CO, iapItem.bundledCoins);
    }
}
