using System.Linq;
using Xunit;

public class StartUpTests : GameTest
{
    [Fact]
    public void NewPlayerAcceptsPrivacyLogsInAsGuestAndReachesTheTitleOwningTravis()
    {
        Host.Boot(Reachable);
        Do("wait 1.5");
        Assert.True(Shown("privacyPanel"));

        Do("click acceptButton", "wait 1");

        Assert.True(Shown("titleScreenController"), Screen());
        Assert.Contains("playerCoinsPanelController/coinsText: \"0\"", Screen());
        Assert.Equal(new[] { "Travis" }, Game.player.inventory.items.Select(item => item.id));
        Assert.Equal(1, Game.player.playerData.analyticsData.totalSessions);
        Assert.Equal(4, Game.catalog.iapItems.Count);
    }
}

public class NoConnectionTests : GameTest
{
    [Fact]
    public void AnUnreachableCheckShowsNoConnectionAndTryAgainRetries()
    {
        Host.Boot(Unreachable);
        Do("wait 1.5", "click acceptButton", "wait 1");
        Assert.True(Shown("noConnectionScreenController"), Screen());

        Config.Instance.connectionCheckURL = Reachable;
        Do("click tryAgainButton", "wait 1");

        Assert.True(Shown("titleScreenController"), Screen());
    }
}
