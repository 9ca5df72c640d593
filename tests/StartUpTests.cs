/*
 * Checks the start from launch to the title: a new player accepting privacy and logging in, and
 * the no-connection screen reached either by a failed connection check or by title data that never
 * loads. TitleDataWithoutPublisherData writes a copy of the bundled title data without its
 * PublisherData section into the data folder and gives its path to Boot.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class StartUpTests : GameTest
{
    [Fact]
    public void NewPlayerAcceptsPrivacyLogsInAsGuestAndReachesTheTitleOwningTravis()
    {
        Host.Boot(Reachable);
        Do("wait 1.5");
        // The privacy panel is up 1.5 seconds after boot.
        Assert.True(Shown("privacyPanel"));

        Do("click acceptButton", "wait 1");

        Assert.True(Shown("titleScreenController"), Screen());
        // A new guest has no coins, owns only Travis and has one session, and the catalog holds
        // four in-app items.
        Assert.Contains("playerCoinsPanelController/coinsText: \"0\"", Screen());
        Assert.Equal(new[] { "Travis" }, Game.player.inventory.items.Select(item => item.id));
        Assert.Equal(1, Game.player.playerData.analyticsData.totalSessions);
        Assert.Equal(4, Game.catalog.iapItems.Count);
    }
}

public class NoConnectionTests : GameTest
{
    [Fact]
    public void AnUnreachableCheckShowsNoConnectionAndTryAgainRetriesWithVideosPayingOnce()
    {
        Host.Boot(Unreachable);
        Do("wait 1.5", "click acceptButton", "wait 1");
        // The connection check fails, so the no-connection screen shows.
        Assert.True(Shown("noConnectionScreenController"), Screen());

        // The check address in Config is switched so the retry succeeds.
        Config.Instance.connectionCheckURL = Reachable;
        Do("click tryAgainButton", "wait 1");

        Assert.True(Shown("titleScreenController"), Screen());
        Do("click rewardedVideoButton", "wait 0.2");
        // After the retry, the video still pays its 100 coins.
        Assert.Contains("coinsText: \"100\"", Screen());
    }

    static string TitleDataWithoutPublisherData()
    {
        var titleData = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "TitleData.json")));
        // Removing this section keeps the data load from finishing.
        titleData["Data"].AsObject().Remove("PublisherData");
        var file = Path.Combine(Application.persistentDataPath, "TitleData.json");
        // The folder may not exist yet in a fresh test.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(file, titleData.ToJsonString());
        return file;
    }

    [Fact]
    public void DataThatDoesNotLoadWithin10SecondsShowsNoConnection()
    {
        Host.Boot(Reachable, TitleDataWithoutPublisherData());
        Do("wait 1.5", "click acceptButton", "wait 9");
        // Nine seconds after accepting, the game is still loading.
        Assert.True(Shown("initScreenController"), Screen());

        Do("wait 1.5");

        // By 10.5 seconds after accepting, the load has timed out.
        Assert.True(Shown("noConnectionScreenController"), Screen());
    }

    [Fact]
    public void TryingAgainWhileTheDataStillFailsDoesNotReachTheTitle()
    {
        Host.Boot(Reachable, TitleDataWithoutPublisherData());
        Do("wait 1.5", "click acceptButton", "wait 11");

        Do("click tryAgainButton", "wait 1");
        // While the data still fails, trying again does not reach the title, and after 10 more
        // seconds the no-connection screen is back.
        Assert.False(Shown("titleScreenController"), Screen());
        Do("wait 10");

        Assert.True(Shown("noConnectionScreenController"), Screen());
    }
}
