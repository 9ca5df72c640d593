/*
 * Wraps the catalog request in a promise. On success each server item is sorted by its ItemClass
 * into the vehicles, IAP items or prizes list and converted. On failure the promise is rejected
 * with the server's error message.
 */
using System;
using System.Linq;
using PlayFab;
using PlayFab.ClientModels;
using RSG;

public static class CatalogService
{
	/// <summary>
	/// The server's catalog, split by item class. A price is the item's first currency price.
	/// </summary>
	public static Promise<Catalog> GetCatalog()
	{
		var promise = new Promise<Catalog>();

		PlayFabClientAPI.GetCatalogItems(new GetCatalogItemsRequest(),
			(GetCatalogItemsResult result) =>
			{
				var catalog = new Catalog();
				result.Catalog.ForEach(item =>
				{
					// An ItemClass that is not an ItemType name throws here, inside the success
					// callback.
					var itemType = (ItemType) Enum.Parse(typeof(ItemType), item.ItemClass);
					switch (itemType)
					{
						case ItemType.Vehicle:
							catalog.vehicles.Add(ToCatalogItem(item, itemType, new CatalogItem()));
							break;
						case ItemType.IAPItem:
							catalog.iapItems.Add(ToCatalogItem(item, itemType, new CatalogIAPItem()));
							break;
						case ItemType.Prize:
							catalog.prizes.Add(ToCatalogItem(item, itemType, new CatalogPrize()));
							break;
					}
				});
				promise.Resolve(catalog);
			},
			(PlayFabError error) =>
			{
				promise.Reject(new Exception(error.ErrorMessage));
			});

		return promise;
	}

	private static T ToCatalogItem<T>(PlayFab.ClientModels.CatalogItem item, ItemType itemType, T catalogItem) where T : CatalogItem
	{
		// First() throws when an item has no virtual currency price; only the first price is kept.
		var price = item.VirtualCurrencyPrices.First();
		uint bundledCoins = 0;
		// bundledCoins stays 0 when the item has no bundle or no CO entry.
		item.Bundle?.BundledVirtualCurrencies?.TryGetValue(CurrencyCode.CO.ToString(), out bundledCoins);

		catalogItem.id = item.ItemId;
		catalogItem.itemType = itemType;
		catalogItem.description = item.Description;
		// The currency comes from the price key, and the uint amount is cast to int.
		catalogItem.price = new Currency((CurrencyCode) Enum.Parse(typeof(CurrencyCode), price.Key), (int) price.Value);
		catalogItem.bundledCoins = (int) bundledCoins;
		return catalogItem;
	}
}
