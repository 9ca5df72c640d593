/*
 * Covers how a launch sets up the player: old PlayerPrefs copied to the server on the first
 * launch, the rules that decide when that backup applies, session counting on later launches, the
 * test and tutorial launch modes, the no-ads flag and restoring purchases by platform. Each launch
 * boots through Host and then moves time on with Do. Where a launch mode is used, it is set in
 * Config right after Boot and before any wait, so the start reads it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void AnOldPlayersPrefsAreRestoredOnFirstLaunch()
    {
        // These prefs are written before the launch, as an older install would have left them.
        PlayerPrefs.SetInt("PlayerCoins", 5000);
        PlayerPrefs.SetInt("AA NO ADS", 1);
        PlayerPrefs.SetInt("TotalPlays", 7);
        PlayerPrefs.SetInt("OwnedCarIndex1", 1);
        PlayerPrefs.Save();

        StartAtTitle();

        // The 5000 old coins show on the title and are on the server.
        Assert.Contains("coinsText: \"5,000\"", Screen());
        Assert.Equal(5000, Server(CurrencyService.GetCurrency(CurrencyCode.CO)).value);
        // The owned-car pref adds Jeep after the starting Travis.
        Assert.Equal(new[] { "Travis", "Jeep" }, Owned());
        var playerData = Server(PlayerDataService.GetPlayerData());
        Assert.True(playerData.noAds);
        // Seven old plays plus this launch make 8 sessions.
        Assert.Equal(8, playerData.analyticsData.totalSessions);

        // The game's own inventory matches the server's.
        Assert.Equal(new[] { "Travis", "Jeep" }, Game.player.inventory.items.Select(item => item.id));
        // Having spent every coin, the player gets no second restore on a later launch.
        Assert.False(LocalDataBackupSystem.CanApply(new Player { playerData = playerData }));
    }

    [Fact]
    public void TheBackupAppliesOnlyToOldPrefsTheServerHasNotGot()
    {
        var player = new Player();
        // With no old prefs and an empty player there is nothing to apply.
        Assert.False(LocalDataBackupSystem.CanApply(player));

        PlayerPrefs.SetInt("AA NO ADS", 1);
        // An old no-ads pref applies until the player's data already holds no-ads.
        Assert.True(LocalDataBackupSystem.CanApply(player));
        player.playerData.noAds = true;
        Assert.False(LocalDataBackupSystem.CanApply(player));

        PlayerPrefs.SetInt("PlayerCoins", 300);
        // With no-ads settled, an old coin pref makes it apply again, until the player has 300
        // coins.
        Assert.True(LocalDataBackupSystem.CanApply(player));
        player.coins = new Currency(CurrencyCode.CO, 300);
        Assert.False(LocalDataBackupSystem.CanApply(player));
    }

    [Fact]
    public void ASecondLaunchKeepsTheInventoryAndCountsTheSession()
    {
        StartAtTitle();
        var playerData = Server(PlayerDataService.GetPlayerData());
        Assert.True(playerData.hasAcceptedPrivacy);
        // The first launch counts one session.
        Assert.Equal(1, playerData.analyticsData.totalSessions);

        Relaunch();
        Do("wait 1.5");
        // The privacy answer is kept, so the second launch asks nothing.
        Assert.False(Shown("privacyPanel"));
        Do("wait 1");

        Assert.True(Shown("titleScreenController"), Screen());
        // The relaunch adds no vehicle and counts a second session.
        Assert.Equal(new[] { "Travis" }, Owned());
        playerData = Server(PlayerDataService.GetPlayerData());
        Assert.True(playerData.hasAcceptedPrivacy);
        Assert.Equal(2, playerData.analyticsData.totalSessions);
    }

    [Fact]
    public void TestModeGoesStraightToTheTestLevelWithoutLoginAndDrivesItsVehicle()
    {
        Host.Boot(Reachable);
        // These are set right after Boot, so the start sees test mode and the Jeep.
        Config.Instance.launchMode = LaunchMode.Test;
        Config.Instance.testLevelData.vehicleType = VehicleType.Jeep;
        Do("wait 1.5", "click acceptButton", "wait 1");

        // The test level opens at once, House in free mode with the Jeep, and the title is
        // skipped.
        Assert.Contains("level: House Free Jeep", Screen());
        Assert.False(Shown("titleScreenController"));
        // No login happened, so a server call fails.
        Assert.Throws<Exception>(() => Server(CurrencyService.GetCurrency(CurrencyCode.CO)));
        Do("wait 3", "press gasButtonController", "wait 1");
        Assert.Equal(15, Host.Find<RCC_CarControllerV3>("vehiclesController/Jeep").speed, 1.0);

        Host.Boot(Reachable);
        Config.Instance.launchMode = LaunchMode.Test;
        // The whole level data is replaced to try the arena with the Jeep.
        Config.Instance.testLevelData = new Level { stageType = StageType.Arena, gameMode = GameMode.Arena, vehicleType = VehicleType.Jeep };
        // The arena start has a skip button at 2.5 seconds, followed by the usual countdown.
        Do("wait 2.5", "click skipButton", "wait 3.1", "press gasButtonController", "wait 1");
        Assert.Equal(15, Host.Find<RCC_CarControllerV3>("vehiclesController/Jeep").speed, 1.0);
    }

    [Fact]
    public void TutorialModeLogsInAndWipesThePrefsSoPrivacyIsAskedAgain()
    {
        Host.Boot(Reachable);
        // Tutorial mode still logs in and reaches the title with the starting vehicle.
        Config.Instance.launchMode = LaunchMode.Tutorial;
        Do("wait 1.5", "click acceptButton", "wait 1");
        Assert.True(Shown("titleScreenController"), Screen());
        Assert.Equal(new[] { "Travis" }, Owned());

        Host.Boot(Reachable);
        Do("wait 1.5");

        // The next boot asks for privacy again, since the tutorial wiped the saved prefs.
        Assert.True(Shown("privacyPanel"), Screen());
    }

    [Fact]
    public void TheNoAdsFlagIsSavedOnTheServerOnce()
    {
        StartAtTitle();
        // A new player has no no-ads flag, so it can be applied.
        Assert.True(IAPNoAdsSystem.CanApply(Game.player.playerData));

        // Apply returns the stored data with the flag set.
        Assert.True(Server(IAPNoAdsSystem.Apply(Game.player.playerData)).noAds);

        Assert.True(Server(PlayerDataService.GetPlayerData()).noAds);
        // The game's player data now has the flag too, so it cannot be applied twice.
        Assert.False(IAPNoAdsSystem.CanApply(Game.player.playerData));
    }

    [Fact]
    public void RestorePurchasesRunsOnApplePlatformsOnly()
    {
        StartAtTitle();
        IAPSystem.Instance.RestorePurchases();
        // The Linux player refuses and logs why.
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", logs);
        logs.Clear();

        // The platform is switched to iPhone and set back in finally, so later tests run as Linux
        // even if this call throws.
        Application.platform = RuntimePlatform.IPhonePlayer;
        try
        {
            IAPSystem.Instance.RestorePurchases();
        }
        finally
        {
            Application.platform = RuntimePlatform.LinuxPlayer;
        }

        // On an Apple platform the restore goes ahead and no failure is logged.
        Assert.Contains(logs, log => log.StartsWith("RestorePurchases continuing: True"));
        Assert.DoesNotContain(logs, log => log.StartsWith("RestorePurchases FAIL"));
    }
}
