/*
 * Fetches one title-data key through the PlayFab client API and parses its JSON into T with
 * Unity's JsonUtility. RulesDataService and PublisherDataService both load through it. Both a
 * request error and a missing key reject with an Exception.
 */
using System;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using RSG;
using UnityEngine;

/// <summary>
/// Reads one JSON entry of the server's title data; a missing entry rejects.
/// </summary>
public static class TitleDataService
{
	public static Promise<T> GetTitleData<T>(string key)
	{
		var promise = new Promise<T>();

		PlayFabClientAPI.GetTitleData(new GetTitleDataRequest { Keys = new List<string> { key } },
			(GetTitleDataResult result) =>
			{
				if (result.Data.TryGetValue(key, out string json))
				{
					promise.Resolve(JsonUtility.FromJson<T>(json));
				}
				else
				{
					promise.Reject(new Exception("There's no " + key + " in the title data!"));
				}
			},
			(PlayFabError error) =>
			{
				promise.Reject(new Exception(error.ErrorMessage));
			});

		return promise;
	}
}
