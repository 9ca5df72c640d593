/*
 * Moves data that older builds kept in PlayerPrefs onto the server: the no-ads flag, session
 * count, coins and owned vehicles. Apply starts several independent requests, and each of them
 * ends by calling OnApply, on success or failure. OnApply counts those calls in static fields and
 * resolves the shared promise once all of them have reported.
 */
using UnityEngine;
using RSG;
using UnityEngine.UI;
using CoreGame;

//OLD USERS BACKUP DATA
public class LocalDataBackupSystem {
    /// <summary>
    /// The expected number of OnApply calls. It starts at 2, for the player data save and the coin
    /// grant, and grows by one for each vehicle restore started.
    /// </summary>
    static int READY = 2;
    static int state = 0;
    static Promise<Player> promise = new Promise<Player>();
    static Player player = new Player();

    public static bool CanApply(Player player) {
        // True when the local no-ads flag is set but the server data lacks it, or when the server
        // coins are zero while local coins remain.
        return (player.playerData.noAds == false && PlayerPrefs.GetInt("AA NO ADS", 0) == 1) || (player.coins.value == 0 && PlayerPrefs.GetInt("PlayerCoins", 0) != 0);
    }

    public static Promise<Player> Apply(Catalog catalog) {
        player.playerData = new PlayerData();
        player.playerData.analyticsData.totalSessions = PlayerPrefs.GetInt("TotalPlays", 0);
        player.playerData.noAds = PlayerPrefs.GetInt("AA NO ADS", 0) == 1;
        player.coins = new Currency(CurrencyCode.CO, PlayerPrefs.GetInt("PlayerCoins"));

        PlayerDataService.SetPlayerData(player.playerData).Then(() => { OnApply(); }).Catch(ex => { Debug.LogException(ex); OnApply(); });
        // Once the old coins are on the server, the next launch must not restore them again.
        CurrencyService.AddCurrency(CurrencyCode.CO, player.coins.value).Then(currency => { PlayerPrefs.DeleteKey("PlayerCoins"); PlayerPrefs.Save(); OnApply(); }).Catch(ex => { Debug.LogException(ex); OnApply(); });

        ApplyVehicleBackupSystem(catalog);
        return promise;
    }

    public static void ApplyVehicleBackupSystem(Catalog catalog) {
        for (int i = 0; i < catalog.vehicles.Count; i++) {
            // Vehicle 0 is always restored, and the others only if their OwnedCarIndex key exists.
            // With three vehicles and only the key for index 2, vehicles 0 and 2 restore and READY
            // becomes 4.
            if (i == 0 || PlayerPrefs.HasKey("OwnedCarIndex" + i)) {
                READY++;
                CatalogItem vehicle = catalog.vehicles[i];
                // Grants the vehicle's price and then spends it on the vehicle, so the balance
                // ends unchanged.
                CurrencyService.AddCurrency(vehicle.price.code, vehicle.price.value)
                    .Then(currency => { return InventoryService.PurchaseItem(vehicle.id, vehicle.price.code, vehicle.price.value); })
                    .Then(item => { OnApply(); })
                    .Catch(ex => { Debug.LogException(ex); OnApply(); });
            }
        }
    }

    public static void OnApply() {
        state++;
        if (state < READY) {
            return;
        }

        // Resolves with the player even if the inventory fetch fails. In that case the player
        // keeps no fetched inventory.
        InventoryService.GetInventory()
            .Then(inventory => player.inventory = inventory)
            .Catch(ex => { Debug.LogException(ex); })
            .Done(inventory => { promise.Resolve(player); });
    }
}
