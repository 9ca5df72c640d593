using System.Linq;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : GameTest
{
    int Interstitials() => logs.Count(line => line == "InterstitialAd shown");

    [Fact]
    public void StoreListsPacksByCoinsWithPricesAndAPaidPackPaysWithoutAnInterstitial()
    {
        StartAtTitle();
        GiveCoins(100);
        Do("click playerCoinsPanelController/buyCoinsButton");
        var packs = new[] { ("1,000", "0.99"), ("3,500", "1.99"), ("12,000", "4.99"), ("30,000", "9.99") };
        Assert.Contains(string.Concat(packs.Select((pack, i) => $"  iapItemPanelController{i + 1}/rewardText: \"{pack.Item1}\"\n" +
            $"  iapItemPanelController{i + 1}/priceText: \"{pack.Item2}\"\n  [iapItemPanelController{i + 1}/purchaseButton]\n")), Screen());

        var product = new Product { definition = new ProductDefinition { id = "CoinsPack2" } };
        IAPSystem.Instance.ProcessPurchase(new PurchaseEventArgs(product));
        Do("wait 0.1");
        Assert.Contains("bodyText: \"You've got 3,500 coins to spend! How about trying a new car?\"", Screen());
        Assert.Contains("coinsText: \"3,600\"", Screen());
        Assert.Equal((3600, 3600), (ServerCoins(), Game.player.coins.value));

        Do("click popUpPanelController/exitButton");
        Assert.True(Shown("rateUsPanelController"));
        int shown = Interstitials();
        Do("click iapMarketScreenController/returnButton", "wait 1");
        Assert.True(Shown("titleScreenController"));
        Assert.Equal(shown, Interstitials());
    }

    [Fact]
    public void AnUnpaidPackChangesNothingAndLeavingShowsAnInterstitialBackWhereTheStoreWasOpened()
    {
        StartAtTitle();
        Do("click playButton", "click selectButton", "click stageSelectionScreenController/buyCoinsButton",
            "click iapItemPanelController1/purchaseButton", "wait 0.1");

        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'CoinsPack1', PurchaseFailureReason: PaymentDeclined", logs);
        Assert.False(Shown("popUpPanelController"));
        Assert.Equal((0, 0), (ServerCoins(), Game.player.coins.value));

        int shown = Interstitials();
        Do("click iapMarketScreenController/returnButton", "wait 1");
        Assert.True(Shown("stageSelectionScreenController"));
        Assert.Equal(shown + 1, Interstitials());
    }
}
