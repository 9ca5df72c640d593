/*
 * Walks the menus the player taps through: the title's buttons and rewarded video, the settings
 * panel, the garage with its browsing, buying and refused purchases, and the stage choice that
 * starts a level. Coins are put on the server with GiveCoins before the garage is entered. Results
 * are read from the screen, from Config, from the game's catalog and level, and from the server.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{

    [Fact]
    public void TitleOpensPublisherPagesPaysAWatchedVideoAndLeadsToStoreAndGarage()
    {
        StartAtTitle();
        // The three title buttons are tapped in turn, and 0.2 seconds let the video's reward
        // arrive.
        Do("click rateUsButton", "click facebookButton", "click rewardedVideoButton", "wait 0.2");

        // Opened looks for the logged OpenURL of each page.
        Assert.True(Opened("https://play.google.com/store/apps/details?id=com.studio.example.drive"));
        Assert.True(Opened("https://www.facebook.com/studio.example"));
        // The video pays 100 coins, shown in the pop-up and the coin counter and held on the
        // server, and grants no vehicle.
        Assert.Contains("bodyText: \"You've got 100 extra coins\"", Screen());
        Assert.Contains("coinsText: \"100\"", Screen());
        Assert.Equal(100, ServerCoins());
        Assert.Equal(new[] { "Travis" }, Owned());

        // After the pop-up is closed, the coin panel's buy button opens the store; returning from
        // it, play opens the vehicle selection.
        Do("click popUpPanelController/exitButton", "click playerCoinsPanelController/buyCoinsButton");
        Assert.True(Shown("iapMarketScreenController"));
        Do("click iapMarketScreenController/returnButton", "click playButton");
        Assert.True(Shown("vehicleSelectionScreenController"));
    }

    [Fact]
    public void SettingsChangeInputAudioCameraAndQualityAndClosingSavesThem()
    {
        StartAtTitle();
        Do("click settingsButton", "click inputToggleGroupController/Tilt", "click musicToggleGroupController/Off",
            "click sfxsToggleGroupController/Off", "click cameraToggleGroupController/Near", "click qualityToggleGroupController/Low");

        // Each toggle applies at once: Tilt input, the near camera and quality level 0 for Low,
        // with the menu audio muted.
        var settings = Config.Instance.settingsData;
        Assert.Equal((InputMode.Tilt, CameraMode.Near, 0), (settings.inputMode, settings.cameraMode, QualitySettings.GetQualityLevel()));
        Assert.Contains("audio: Menus (muted)", Screen());
        // Nothing is saved yet, and the server still holds the far camera.
        Assert.Equal(CameraMode.Far, Server(PlayerDataService.GetPlayerData()).settingsData.cameraMode);

        Do("click settingsPanelController/returnButton");
        // Closing the panel saves input, music, effects and camera on the server.
        var saved = Server(PlayerDataService.GetPlayerData()).settingsData;
        Assert.Equal((InputMode.Tilt, AudioMode.Off, AudioMode.Off, CameraMode.Near), (saved.inputMode, saved.musicMode, saved.sfxsMode, saved.cameraMode));

        Do("click playButton", "click selectButton", "click houseButton", "wait 0.1");
        // The muted audio carries into the level's countdown.
        Assert.Contains("audio: Countdown (muted)", Screen());
    }

    [Fact]
    public void GarageBrowsesBuysAVehicleWithJustEnoughCoinsAndSelectsIt()
    {
        StartAtTitle();
        // Exactly the 1500 that the next vehicle costs.
        GiveCoins(1500);
        Do("click playButton", "click nextVehicleButton");
        // The vehicle after Travis, Jeep, costs 1,500.
        Assert.Contains("vehiclePurchasePanelController/priceText: \"1,500\"", Screen());
        Do("click previousVehicleButton");
        Assert.Contains("vehicleSelectionPanelController/nameText: \"Travis\"", Screen());
        // Two left swipes and an up swipe end on Chopper, which is not owned, so the purchase
        // panel shows it.
        Do("swipe left", "swipe left", "swipe up");
        Assert.Contains("vehiclePurchasePanelController/nameText: \"Chopper\"", Screen());
        // One right swipe steps back to Jeep, which is then bought.
        Do("swipe right", "click buyVehicleButton", "wait 0.1");

        Assert.Contains("newVehiclePanelController/nameText: \"Jeep\"", Screen());
        Assert.Contains("vehicleSelectionPanelController/nameText: \"Jeep\"", Screen());
        // All 1500 coins are spent, on the screen and on the server, and Jeep joins Travis in the
        // inventory.
        Assert.Contains("playerCoinsPanelController/coinsText: \"0\"", Screen());
        Assert.Equal(0, ServerCoins());
        Assert.Equal(new[] { "Travis", "Jeep" }, Owned());

        Do("click newVehiclePanelController/closeButton", "click selectButton");
        Assert.True(Shown("stageSelectionScreenController"));
        // Selecting carries the bought Jeep into the level setup.
        Assert.Equal(VehicleType.Jeep, Game.level.vehicleType);
    }

    [Fact]
    public void TooFewCoinsForAVehicleShowTheNoCoinsPanelWhoseBuyCoinsOpensTheStore()
    {
        StartAtTitle();
        // One coin short of the Jeep's 1500.
        GiveCoins(1499);
        Do("click playButton", "click nextVehicleButton", "click buyVehicleButton");

        Assert.Contains("[noCoinsPanelController/buyCoinsButton]", Screen());
        // Nothing is charged, the game and the server agree on 1499, and no vehicle is added.
        Assert.Equal((1499, 1499), (ServerCoins(), Game.player.coins.value));
        Assert.Equal(new[] { "Travis" }, Owned());

        // The no-coins panel's buy button leads to the store.
        Do("click noCoinsPanelController/buyCoinsButton");
        Assert.True(Shown("iapMarketScreenController"));
    }

    [Fact]
    public void AVehiclePurchaseTheServerRefusesShowsAndGrantsNothing()
    {
        StartAtTitle();
        // Only the game's coins are raised while the server still has none, so the server refuses
        // the purchase and the error is logged.
        Game.player.SetCoins(new Currency(CurrencyCode.CO, 1500));
        Do("click playButton", "click nextVehicleButton", "click buyVehicleButton");
        Assert.Contains("Exception: Not enough CO to buy Jeep", logs);

        GiveCoins(5000);
        // The game's catalog price is lowered while the server keeps its own, so the server
        // rejects the mismatch even with 5000 coins.
        Game.catalog.GetVehicleByType(VehicleType.Chopper).price = new Currency(CurrencyCode.CO, 1000);
        Do("click nextVehicleButton", "click buyVehicleButton");
        Assert.Contains("Exception: The price of Chopper is not 1000 CO", logs);

        // Neither refusal shows the new-vehicle panel, charges a coin or grants a vehicle.
        Assert.False(Screen().Contains("newVehiclePanelController"), Screen());
        Assert.Equal(5000, ServerCoins());
        Assert.Equal(new[] { "Travis" }, Owned());
    }

    [Fact]
    public void StageChoiceReturnsToTheGarageAndStartsHouseInFreeModeAndArenaInArenaMode()
    {
        StartAtTitle();
        // Return on the stage selection goes back to the garage.
        Do("click playButton", "click selectButton", "click stageSelectionScreenController/returnButton");
        Assert.True(Shown("vehicleSelectionScreenController"));

        Do("click selectButton", "click houseButton");
        // The level line reads stage, mode and vehicle, and House starts in free mode.
        Assert.Contains("level: House Free Travis", Screen());

        // Four seconds pass the countdown so the pause button is there to exit; Arena then starts
        // in arena mode.
        Do("wait 4", "click pauseButton", "click exitButton", "click playButton", "click selectButton", "click arenaButton");
        Assert.Contains("level: Arena Arena Travis", Screen());
    }
}
