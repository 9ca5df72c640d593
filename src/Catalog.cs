using System;
using System.Collections.Generic;

/// <summary>
/// The server's catalog, split by item type. Vehicles keep the server's order, the free starter first.
/// </summary>
[Serializable]
public class Catalog
{
    public List<CatalogItem> vehicles = new List<CatalogItem>();
    public List<CatalogIAPItem> iapItems = new List<CatalogIAPItem>();
    public List<CatalogPrize> prizes = new List<CatalogPrize>();

    public CatalogItem GetVehicleByType(VehicleType vehicleType)
    {
        return vehicles.Find(vehicle => vehicle.id == vehicleType.ToString());
    }

    public CatalogPrize GetPrizeByID(string id)
    {
        return prizes.Find(prize => prize.id == id);
    }

    public CatalogPrize GetPrizeByType(PrizeType prizeType)
    {
        return GetPrizeByID(prizeType.ToString());
    }

    public CatalogIAPItem GetIAPItemByID(string id)
    {
        return iapItems.Find(iapItem => iapItem.id == id);
    }
}

[Serializable]
public class CatalogItem
{
    public string id;
    public ItemType itemType;
    public string description;
    public Currency price;
    public int bundledCoins;
}

/// <summary>
/// A coin pack sold for real money. storePrice is what the app store lists, in hundredths.
/// </summary>
[Serializable]
public class CatalogIAPItem : CatalogItem
{
    public Currency storePrice;
}

[Serializable]
public class CatalogPrize : CatalogItem
{
}
