/*
 * Wraps the PlayFab client inventory calls in RSG promises. Each method starts one request,
 * resolves from its success callback and rejects with an Exception carrying the server's error
 * message. Server item instances become Items that keep only the catalog id and the instance id.
 */
using System;
using PlayFab;
using PlayFab.ClientModels;
using RSG;
using CoreGame;

public static class InventoryService
{
	public static Promise<Inventory> GetInventory()
	{
		var promise = new Promise<Inventory>();

		PlayFabClientAPI.GetUserInventory(new GetUserInventoryRequest(),
			(GetUserInventoryResult result) =>
			{
				// ConvertAll keeps the server's order, with one Item for each instance.
				promise.Resolve(new Inventory { items = result.Inventory.ConvertAll(ToItem) });
			},
			(PlayFabError error) =>
			{
				promise.Reject(new Exception(error.ErrorMessage));
			});

		return promise;
	}

	/// <summary>
	/// The server checks the price and the balance, takes the price and grants the item with its bundled coins.
	/// </summary>
	public static Promise<Item> PurchaseItem(string id, CurrencyCode currencyCode, int price)
	{
		var promise = new Promise<Item>();
		var request = new PurchaseItemRequest { ItemId = id, VirtualCurrency = currencyCode.ToString(), Price = price };

		PlayFabClientAPI.PurchaseItem(request,
			(PurchaseItemResult result) =>
			{
				// Resolves with the first instance the purchase granted.
				promise.Resolve(ToItem(result.Items[0]));
			},
			(PlayFabError error) =>
			{
				promise.Reject(new Exception(error.ErrorMessage));
			});

		return promise;
	}

	public static Promise ConsumeItem(string instanceID, int count)
	{
		var promise = new Promise();
		// The instance id names one owned instance, not a catalog item; count is how many uses to
		// take from it.
		var request = new ConsumeItemRequest { ItemInstanceId = instanceID, ConsumeCount = count };

		PlayFabClientAPI.ConsumeItem(request,
			(ConsumeItemResult result) =>
			{
				// Resolves with no value, so callers that need the new state must read the
				// inventory again.
				promise.Resolve();
			},
			(PlayFabError error) =>
			{
				promise.Reject(new Exception(error.ErrorMessage));
			});

		return promise;
	}

	private static Item ToItem(ItemInstance itemInstance)
	{
		return new Item { id = itemInstance.ItemId, instanceID = itemInstance.ItemInstanceId };
	}
}
