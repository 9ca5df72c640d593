using System;
using CoreGame;

[Serializable]
public class Player
{
    public Inventory inventory = new Inventory();
    public PlayerData playerData = new PlayerData();
    public Currency coins = new Currency(CurrencyCode.CO, 0);

    public void SetCoins(Currency coins)
    {
        this.coins = coins;
    }
}
