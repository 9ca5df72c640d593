using System;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using RSG;
using UnityEngine;

/// <summary>
/// The PlayerData is kept as JSON under one key of the player's user data.
/// </summary>
public static class PlayerDataService
{
	private const string PLAYER_DATA_KEY = "PlayerData";

	public static Promise SetPlayerData(PlayerData playerData)
	{
		var promise = new Promise();
		var request = new UpdateUserDataRequest { Data = new Dictionary<string, string> { { PLAYER_DATA_KEY, JsonUtility.ToJson(playerData) } } };

		PlayFabClientAPI.UpdateUserData(request,
			(UpdateUserDataResult result) =>
			{
				promise.Resolve();
			},
			(PlayFabError error) =>
			{
				promise.Reject(new Exception(error.ErrorMessage));
			});

		return promise;
	}

	/// <summary>
	/// A player who has never saved gets new PlayerData.
	/// </summary>
	public static Promise<PlayerData> GetPlayerData()
	{
		var promise = new Promise<PlayerData>();

		PlayFabClientAPI.GetUserData(new GetUserDataRequest { Keys = new List<string> { PLAYER_DATA_KEY } },
			(GetUserDataResult result) =>
			{
				promise.Resolve(result.Data.TryGetValue(PLAYER_DATA_KEY, out UserDataRecord record)
					? JsonUtility.FromJson<PlayerData>(record.Value)
					: new PlayerData());
			},
			(PlayFabError error) =>
			{
				promise.Reject(new Exception(error.ErrorMessage));
			});

		return promise;
	}
}
