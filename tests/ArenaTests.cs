using System;
using UnityEngine;
using Xunit;

public class ArenaTests : GameTest
{
    [Fact]
    public void IntroRunsNineSecondsBeforeTheCountdownAndSkipCutsItShort()
    {
        StartLevel("arena");
        Do("wait 8.9");
        Assert.True(Shown("arenaModeStartScreenController"));
        Assert.DoesNotContain("countdownText", Screen());
        Do("wait 0.2");
        Assert.False(Shown("arenaModeStartScreenController"));
        Assert.Contains("countdownText: \"3\"", Screen());
        Do("wait 3", "click pauseButton", "click exitButton", "click playButton", "click selectButton", "click arenaButton", "wait 1", "click skipButton");
        Assert.False(Shown("arenaModeStartScreenController"));
        Assert.Contains("countdownText: \"3\"", Screen());
    }

    [Fact]
    public void KnockingOutEveryRivalWinsTheArenaPrizeOnTheServer()
    {
        StartLevel("arena");
        Do("click skipButton", "wait 3.1", "trigger AIJeep deadZone", "wait 2");
        Assert.Contains("rivalsValueText: \"1 / 2\"", Screen());
        Assert.False(Shown("arenaWinScreenController"));
        Do("trigger AITravis deadZone", "wait 2.1");
        Assert.True(Shown("arenaWinScreenController"));
        Assert.Contains("valueText: \"+500\"", Screen());
        Do("click returnButton", "wait 0.1");
        Assert.True(Shown("titleScreenController"));
        Assert.Contains("coinsText: \"500\"", Screen());
        Assert.Equal(500, ServerCoins());
    }

    [Fact]
    public void TheLevelEndCoinsFailWhenTheServerRefusesThem()
    {
        Host.Boot(Reachable);
        var vehicle = new Vehicle { coins = new Currency(CurrencyCode.CO, 50) };

        Assert.Throws<Exception>(() => Server(ArenaWinSystem.Apply(new CatalogPrize { bundledCoins = 500 }, vehicle)));
        Assert.Throws<Exception>(() => Server(FreeModeEndSystem.Apply(vehicle)));
    }

    [Fact]
    public void FallingIntoTheDeadZoneIsGameOverWithContinueReplayAndReturn()
    {
        StartLevel("arena");
        var car = Host.Find<Transform>("vehiclesController/Travis");
        Do("click skipButton", "wait 3.1", "trigger AIJeep deadZone");
        car.position = new Vector3(0, -30, 0);
        Do("trigger Travis deadZone", "wait 1.1");
        Assert.True(Shown("gameOverScreenController"));
        Assert.Contains("continueTimerText: \"5\"", Screen());
        Do("click continueButton", "wait 0.2");
        Assert.False(Shown("gameOverScreenController"));
        Assert.Equal(Host.Find<Transform>("arena/spawnPoint").position, car.position);
        Assert.Contains("countdownText: \"3\"", Screen());
        Assert.Contains("rivalsValueText: \"1 / 2\"", Screen());
        Do("wait 3", "trigger Travis deadZone", "wait 1.1", "click replayButton");
        Assert.True(Shown("arenaModeStartScreenController"));
        Assert.Contains("rivalsValueText: \"2 / 2\"", Screen());
        Do("click skipButton", "wait 3.1", "trigger Travis deadZone", "wait 6.1");
        Assert.True(Shown("gameOverScreenController"));
        Assert.DoesNotContain("[continueButton]", Screen());
        Do("click returnButton");
        Assert.True(Shown("titleScreenController"));
        Assert.Equal(0, ServerCoins());
    }
}
