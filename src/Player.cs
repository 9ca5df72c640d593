using System;
using CoreGame;

[Serializable]
public class Player
{
    public Inventory inventory = new Inventory();
    public PlayerData playerData = new PlayerData();
    public Currency coins = new Currency(CurrencyCode.CO, 0);

    /// <summary>
    /// The value changes in place, so the screens that keep this Currency and redraw it show the new balance.
    /// </summary>
    public void SetCoins(Currency coins)
    {
        this.coins.value = coins.value;
    }
}
