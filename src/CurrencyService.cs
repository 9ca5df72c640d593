/*
 * Wraps the PlayFab client calls for virtual currency in RSG promises. Each method sends one
 * request and resolves from its success callback, or rejects with an Exception carrying the
 * server's error message. The currency code's enum name, such as "CO", is the currency key on the
 * server.
 */
using System;
using PlayFab;
using PlayFab.ClientModels;
using RSG;

public static class CurrencyService
{
	public static Promise<Currency> GetCurrency(CurrencyCode currencyCode)
	{
		var promise = new Promise<Currency>();

		PlayFabClientAPI.GetUserInventory(new GetUserInventoryRequest(),
			(GetUserInventoryResult result) =>
			{
				// TryGetValue leaves value at 0 when the key is absent, so a currency the player
				// has never held resolves as zero.
				result.VirtualCurrency.TryGetValue(currencyCode.ToString(), out int value);
				promise.Resolve(new Currency(currencyCode, value));
			},
			(PlayFabError error) =>
			{
				promise.Reject(new Exception(error.ErrorMessage));
			});

		return promise;
	}

	/// <summary>
	/// Resolves with the new balance.
	/// </summary>
	public static Promise<Currency> AddCurrency(CurrencyCode currencyCode, int value)
	{
		var promise = new Promise<Currency>();
		var request = new AddUserVirtualCurrencyRequest { VirtualCurrency = currencyCode.ToString(), Amount = value };

		PlayFabClientAPI.AddUserVirtualCurrency(request,
			(ModifyUserVirtualCurrencyResult result) =>
			{
				// The server's Balance is the new total, not the amount added: adding 20 to a
				// balance of 100 resolves with 120.
				promise.Resolve(new Currency(currencyCode, result.Balance));
			},
			(PlayFabError error) =>
			{
				promise.Reject(new Exception(error.ErrorMessage));
			});

		return promise;
	}
}
