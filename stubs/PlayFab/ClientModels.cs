// Stand-in for the PlayFab Unity SDK's request and result models (PlayFab.ClientModels), the members called only.
using System.Collections.Generic;

namespace PlayFab
{
    public class PlayFabError
    {
        /// <summary>
        /// A string code here; in the PlayFab SDK this field holds a PlayFabErrorCode enum value.
        /// </summary>
        public string Error;
        public string ErrorMessage;
    }
}

namespace PlayFab.ClientModels
{
    public class CatalogItemBundleInfo
    {
        public Dictionary<string, uint> BundledVirtualCurrencies;
    }

    public class CatalogItemConsumableInfo
    {
        public uint? UsageCount;
    }

    public class CatalogItem
    {
        public string ItemId, ItemClass, Description;
        /// <summary>
        /// Starts as an empty dictionary here, while the SDK's model leaves it null until it is
        /// set.
        /// </summary>
        public Dictionary<string, uint> VirtualCurrencyPrices = new Dictionary<string, uint>();
        public CatalogItemBundleInfo Bundle;
        public CatalogItemConsumableInfo Consumable;
    }

    public class ItemInstance
    {
        public string ItemId, ItemInstanceId, ItemClass;
        public int? RemainingUses;
    }

    public class UserDataRecord
    {
        public string Value;
    }

    public class LoginWithCustomIDRequest
    {
        public bool? CreateAccount;
        public string CustomId;
    }

    public class LoginResult { }

    public class GetCatalogItemsRequest { }

    public class GetCatalogItemsResult
    {
        public List<CatalogItem> Catalog;
    }

    public class GetTitleDataRequest
    {
        public List<string> Keys;
    }

    public class GetTitleDataResult
    {
        public Dictionary<string, string> Data;
    }

    public class GetUserInventoryRequest { }

    public class GetUserInventoryResult
    {
        public List<ItemInstance> Inventory;
        public Dictionary<string, int> VirtualCurrency;
    }

    public class PurchaseItemRequest
    {
        public string ItemId, VirtualCurrency;
        public int Price;
    }

    public class PurchaseItemResult
    {
        public List<ItemInstance> Items;
    }

    public class ConsumeItemRequest
    {
        public string ItemInstanceId;
        public int ConsumeCount;
    }

    public class ConsumeItemResult
    {
        public string ItemInstanceId;
        public int RemainingUses;
    }

    public class AddUserVirtualCurrencyRequest
    {
        public string VirtualCurrency;
        public int Amount;
    }

    public class ModifyUserVirtualCurrencyResult
    {
        public string VirtualCurrency;
        public int Balance;
    }

    public class UpdateUserDataRequest
    {
        public Dictionary<string, string> Data;
    }

    public class UpdateUserDataResult { }

    public class GetUserDataRequest
    {
        public List<string> Keys;
    }

    public class GetUserDataResult
    {
        public Dictionary<string, UserDataRecord> Data;
    }
}
