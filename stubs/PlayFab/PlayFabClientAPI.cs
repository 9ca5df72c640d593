// Stand-in for PlayFab's game server, behind the Unity SDK's PlayFabClientAPI: a plain in-memory title server.
// The start loads its catalog, title data and starting balances from the game's TitleData.json. It does the real
// work: accounts by custom id, purchases that check the price and the balance and grant the item with its bundled
// currencies, consumption, currency grants and user data. As over a network, a call is answered on the next frame;
// errors come back through the error callback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using PlayFab.ClientModels;

namespace PlayFab
{
    public static class PlayFabClientAPI
    {
        class TitleData
        {
            public Dictionary<string, int> VirtualCurrencies = new Dictionary<string, int>();
            public List<CatalogItem> Catalog = new List<CatalogItem>();
            public Dictionary<string, JsonElement> Data = new Dictionary<string, JsonElement>();
        }

        class Account
        {
            public readonly List<ItemInstance> inventory = new List<ItemInstance>();
            public Dictionary<string, int> currencies;
            public readonly Dictionary<string, string> data = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        static TitleData title = new TitleData();
        static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        static Account player;
        static int instances;

        /// <summary>Loads the title's catalog, title data and starting balances, and forgets every account.</summary>
        public static void LoadTitle(string titleDataFile)
        {
            title = File.Exists(titleDataFile) ? JsonSerializer.Deserialize<TitleData>(File.ReadAllText(titleDataFile), options) : new TitleData();
            accounts.Clear();
            player = null;
        }

        /// <summary>The catalog as loaded, for whoever runs the stores beside this server.</summary>
        public static IReadOnlyList<CatalogItem> TitleCatalog => title.Catalog;

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) =>
            UnityEngine.PlayerLoop.NextFrame(() => Login(request, resultCallback, errorCallback));

        static void Login(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            bool created = !accounts.ContainsKey(request.CustomId ?? "");
            if (string.IsNullOrEmpty(request.CustomId) || (created && request.CreateAccount != true))
            {
                errorCallback(Error("AccountNotFound", "User not found"));
                return;
            }
            if (created)
            {
                accounts[request.CustomId] = new Account { currencies = new Dictionary<string, int>(title.VirtualCurrencies) };
            }
            player = accounts[request.CustomId];
            resultCallback(new LoginResult());
        }

        public static void GetCatalogItems(GetCatalogItemsRequest request, Action<GetCatalogItemsResult> resultCallback, Action<PlayFabError> errorCallback) =>
            Call(errorCallback, () => resultCallback(new GetCatalogItemsResult { Catalog = title.Catalog.ToList() }));

        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback) =>
            Call(errorCallback, () => resultCallback(new GetTitleDataResult
            {
                Data = title.Data.Where(entry => request.Keys == null || request.Keys.Contains(entry.Key))
                    .ToDictionary(entry => entry.Key, entry => entry.Value.ValueKind == JsonValueKind.String ? entry.Value.GetString() : entry.Value.GetRawText())
            }));

        public static void GetUserInventory(GetUserInventoryRequest request, Action<GetUserInventoryResult> resultCallback, Action<PlayFabError> errorCallback) =>
            Call(errorCallback, () => resultCallback(new GetUserInventoryResult
            {
                Inventory = player.inventory.ToList(),
                VirtualCurrency = new Dictionary<string, int>(player.currencies)
            }));

        public static void PurchaseItem(PurchaseItemRequest request, Action<PurchaseItemResult> resultCallback, Action<PlayFabError> errorCallback) =>
            Call(errorCallback, () =>
            {
                var item = title.Catalog.FirstOrDefault(i => i.ItemId == request.ItemId) ?? throw Failure("ItemNotFound", "No item " + request.ItemId + " in the catalog");
                if (request.VirtualCurrency == null || !item.VirtualCurrencyPrices.TryGetValue(request.VirtualCurrency, out uint price) || price != request.Price)
                {
                    throw Failure("WrongPrice", "The price of " + request.ItemId + " is not " + request.Price + " " + request.VirtualCurrency);
                }
                if (Balance(request.VirtualCurrency) < price)
                {
                    throw Failure("InsufficientFunds", "Not enough " + request.VirtualCurrency + " to buy " + request.ItemId);
                }
                player.currencies[request.VirtualCurrency] = Balance(request.VirtualCurrency) - (int) price;
                foreach (var bundled in item.Bundle?.BundledVirtualCurrencies ?? new Dictionary<string, uint>())
                {
                    player.currencies[bundled.Key] = Balance(bundled.Key) + (int) bundled.Value;
                }
                var instance = new ItemInstance
                {
                    ItemId = item.ItemId,
                    ItemClass = item.ItemClass,
                    ItemInstanceId = (++instances).ToString("X8"),
                    RemainingUses = (int?) item.Consumable?.UsageCount
                };
                player.inventory.Add(instance);
                resultCallback(new PurchaseItemResult { Items = new List<ItemInstance> { instance } });
            });

        public static void ConsumeItem(ConsumeItemRequest request, Action<ConsumeItemResult> resultCallback, Action<PlayFabError> errorCallback) =>
            Call(errorCallback, () =>
            {
                var instance = player.inventory.FirstOrDefault(i => i.ItemInstanceId == request.ItemInstanceId) ?? throw Failure("ItemNotFound", "No item instance " + request.ItemInstanceId);
                if (instance.RemainingUses == null || instance.RemainingUses < request.ConsumeCount)
                {
                    throw Failure("NoRemainingUses", "Item " + instance.ItemId + " has too few uses left");
                }
                instance.RemainingUses -= request.ConsumeCount;
                if (instance.RemainingUses == 0)
                {
                    player.inventory.Remove(instance);
                }
                resultCallback(new ConsumeItemResult { ItemInstanceId = instance.ItemInstanceId, RemainingUses = instance.RemainingUses.Value });
            });

        public static void AddUserVirtualCurrency(AddUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback) =>
            Call(errorCallback, () =>
            {
                if (!title.VirtualCurrencies.ContainsKey(request.VirtualCurrency ?? "") || request.Amount < 0)
                {
                    throw Failure("InvalidParams", "Cannot add " + request.Amount + " " + request.VirtualCurrency);
                }
                // The full amount is added here, while PlayFab caps a balance at 2,147,483,647 and
                // discards any increase above that.
                player.currencies[request.VirtualCurrency] = Balance(request.VirtualCurrency) + request.Amount;
                resultCallback(new ModifyUserVirtualCurrencyResult { VirtualCurrency = request.VirtualCurrency, Balance = Balance(request.VirtualCurrency) });
            });

        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback) =>
            Call(errorCallback, () =>
            {
                foreach (var entry in request.Data)
                {
                    player.data[entry.Key] = entry.Value;
                }
                resultCallback(new UpdateUserDataResult());
            });

        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback) =>
            Call(errorCallback, () => resultCallback(new GetUserDataResult
            {
                Data = player.data.Where(entry => request.Keys == null || request.Keys.Contains(entry.Key))
                    .ToDictionary(entry => entry.Key, entry => new UserDataRecord { Value = entry.Value })
            }));

        class PlayFabException : Exception
        {
            public readonly PlayFabError error;

            public PlayFabException(PlayFabError error) : base(error.ErrorMessage)
            {
                this.error = error;
            }
        }

        static int Balance(string currency) => player.currencies.TryGetValue(currency, out int balance) ? balance : 0;

        static PlayFabError Error(string code, string message) => new PlayFabError { Error = code, ErrorMessage = message };

        static Exception Failure(string code, string message) => new PlayFabException(Error(code, message));

        /// <summary>Every call but login needs a logged-in player; a refused call answers through the error callback.</summary>
        static void Call(Action<PlayFabError> errorCallback, Action call) => UnityEngine.PlayerLoop.NextFrame(() =>
        {
            if (player == null)
            {
                errorCallback(Error("NotAuthenticated", "Must be logged in to call this method"));
                return;
            }
            PlayFabError error;
            try
            {
                call();
                return;
            }
            catch (PlayFabException e)
            {
                error = e.error;
            }
            errorCallback(error);
        });
    }
}
