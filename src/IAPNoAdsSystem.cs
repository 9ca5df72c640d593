/*
 * Grants the no-ads purchase when it is not yet owned. It sets noAds on the given object, saves
 * it, then reads the player data back and resolves with the server's copy. A failure in either
 * call rejects, but the local flag stays set.
 */
using CoreGame;
using RSG;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class IAPNoAdsSystem {
    public static bool CanApply(PlayerData playerData) {
        return playerData.noAds == false;
    }

    public static Promise<PlayerData> Apply(PlayerData playerData) {
        Promise<PlayerData> promise = new Promise<PlayerData>();
        playerData.noAds = true;
        PlayerDataService.SetPlayerData(playerData)
            .Then(() => PlayerDataService.GetPlayerData()
                .Then(promise.Resolve)
                .Catch(promise.Reject))
            .Catch(promise.Reject);
        return promise;
    }
}
