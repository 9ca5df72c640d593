using RSG;

public static class PlayerService
{
	/// <summary>
	/// Inventory, coins and player data, read one after another; the first failure rejects.
	/// </summary>
	public static Promise<Player> GetPlayer()
	{
		var promise = new Promise<Player>();
		var player = new Player();

		InventoryService.GetInventory()
			.Then(inventory =>
			{
				player.inventory = inventory;
				return CurrencyService.GetCurrency(CurrencyCode.CO);
			})
			.Then(coins =>
			{
				player.coins = coins;
				return PlayerDataService.GetPlayerData();
			})
			.Then(playerData =>
			{
				player.playerData = playerData;
				promise.Resolve(player);
			})
			.Catch(promise.Reject);

		return promise;
	}
}
