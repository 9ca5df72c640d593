/*
 * Drives the House level in free mode and checks what the player meets there: the countdown,
 * energy and boost use, overspeed coins, pickups, pausing, exiting and the no-battery screen. Each
 * test enters the level through StartLevel, feeds timed button presses and waits through Do, and
 * reads the vehicle model through V, the Travis controller through Car, and the printed screen
 * through Screen and Shown. Most drives wait 3.1 seconds before the first press, which puts it
 * past the whole countdown. The two no-battery tests share DrainBattery to reach that screen.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FreeModeTests : GameTest
{
    /// <summary>
    /// Read through Game on every access, so after an exit and a new start it gives the new level's
    /// vehicle.
    /// </summary>
    Vehicle V => Game.level.vehicle;
    /// <summary>
    /// Looked up by path on every call, so it finds the Travis controller of whatever level is
    /// current.
    /// </summary>
    static RCC_CarControllerV3 Car => Host.Find<RCC_CarControllerV3>("vehiclesController/Travis");

    /// <summary>Drives between 75 and 90 km/h, under the overspeed limit, until the battery is out.</summary>
    void DrainBattery()
    {
        // The 3.1 second wait clears the countdown, and six seconds of held gas bring the car up
        // to speed before the throttling starts.
        Do("wait 3.1", "press gasButtonController", "wait 6");
        // At most 300 steps of 0.1 seconds, about 30 seconds of driving; the loop stops as soon as
        // the no-battery screen shows.
        for (int i = 0; i < 300 && !Shown("noBatteryScreenController"); i++)
        {
            // Gas is cycled every 40 steps, released at step 0 and pressed again at step 30, so
            // each 4 seconds have 3 seconds of coasting and 1 second of gas; for example, step 70
            // presses and step 80 releases.
            string hold = i % 40 == 0 ? "release" : i % 40 == 30 ? "press" : null;
            // Steps with no change only wait, so every step still moves time on by 0.1 seconds.
            Do(hold == null ? "wait 0" : hold + " gasButtonController", "wait 0.1");
        }
    }

    [Fact]
    public void CountdownStepsThreeTwoOneGoAtSixTenthsThenTheCarIsDriven()
    {
        StartLevel("house");
        // Each label lasts three 0.2 second steps, and the two blanks cover the time after "Go!"
        // has gone.
        var steps = new[] { "3", "2", "1", "Go!", "", "" };
        for (int i = 0; i < 15; i++)
        {
            // i / 3 picks the expected label, so i 0 to 2 (0 to 0.4 s) expect "3" and i 9 to 11
            // (1.8 to 2.2 s) expect "Go!". The regex takes the quoted text after countdownText.
            Assert.Equal(steps[i / 3], Regex.Match(Screen(), "countdownText: \"(.*)\"").Groups[1].Value);
            // The pause button shows from i 9 on, together with "Go!" at 1.8 seconds.
            Assert.Equal(i >= 9, Shown("inputPanelsController/pauseButton"));
            Do("wait 0.2");
        }
        // The loop ends at 3.0 seconds, so gas is pressed after the whole countdown; one second of
        // it gives a speed of 15, within 1.
        Do("press gasButtonController", "wait 1");
        Assert.Equal(15, Car.speed, 1.0);
    }

    [Fact]
    public void EnergyDrainsWithSpeedUpToTheFullRateFromSixty()
    {
        StartLevel("house");
        Do("wait 4");
        // Nothing has been spent during the countdown.
        Assert.Equal(100, V.energy.value);
        Do("press gasButtonController", "wait 8");
        // Eight seconds of gas spend 30.
        Assert.Equal(70, V.energy.value, 0.5);
        Do("wait 2");
        // The next two seconds spend 10, or 5 a second, faster than the 3.75 a second averaged
        // while the car was still speeding up; by then the screen reads speed 120.
        Assert.Equal(60, V.energy.value, 0.5);
        Assert.Contains("speed 120, energy 60/100", Screen());
    }

    [Fact]
    public void OverspeedCoinsCountAboveTheLimitAndAreBankedWhenSpeedDrops()
    {
        StartLevel("house");
        Do("wait 3.1", "press gasButtonController", "wait 6.5");
        // After 6.5 seconds of gas the car is not yet over the limit.
        Assert.Equal(0, V.overSpeedCoins);
        // Polling every 0.03 seconds finds the moment the first coin is counted, so the one second
        // that follows is measured from it.
        while (V.overSpeedCoins == 0)
        {
            Do("wait 0.03");
        }
        Do("wait 1");
        int counted = V.overSpeedCoins;
        // About ten coins are counted in that one second above the limit.
        Assert.InRange(counted, 10, 11);
        Assert.Contains("overspeedText: \"", Screen());
        // Counted coins appear in the overspeed text but are not yet in the vehicle's coins.
        Assert.Equal(0, V.coins.value);
        Do("release gasButtonController", "wait 4");
        // Four seconds off the gas bring the speed under the limit, which clears the count and
        // moves it into the coins; the total ends above counted.
        Assert.Equal(0, V.overSpeedCoins);
        Assert.True(V.coins.value > counted);
        Assert.Contains("coinsValueText: \"" + V.coins.value + "\"", Screen());
    }

    [Fact]
    public void OverspeedCountedAtExitIsBankedAndTheNextDriveCountsFromZero()
    {
        StartLevel("house");
        Do("wait 3.1", "press gasButtonController", "wait 8");
        // After eight seconds of gas the car is above the limit, with coins counted but not
        // banked.
        int counted = V.overSpeedCoins;
        Do("click pauseButton", "click exitButton", "wait 5");
        // Exiting mid-count banks the whole count on the server.
        Assert.Equal(counted, ServerCoins());
        Do("click playButton", "click selectButton", "click houseButton", "wait 3.1", "press gasButtonController");
        // Polling is capped at 300 steps of 0.03 seconds, about 9 seconds.
        for (int i = 0; i < 300 && V.overSpeedCoins == 0; i++)
        {
            Do("wait 0.03");
        }
        // Exactly one coin at the first change shows that the new drive counts from zero and does
        // not go on from the earlier count.
        Assert.Equal(1, V.overSpeedCoins);
    }

    [Fact]
    public void BoostIsUsedWhileHeldAndRegeneratesOnlyAfterThreeSecondsOff()
    {
        StartLevel("house");
        Do("wait 3.1", "press boostButtonController", "wait 1");
        // One second of boost uses 25 of it, and boost alone brings the car to the same 15 as a
        // second of gas.
        Assert.Equal(75, V.boost.value, 1.0);
        Assert.Equal(15, Car.speed, 1.0);
        Do("release boostButtonController", "wait 2.9");
        // 2.9 seconds after release, nothing has come back yet.
        Assert.Equal(75, V.boost.value, 1.0);
        Do("wait 1.1");
        // At 4 seconds off, about one second past the 3-second delay, boost has risen to about 91.
        Assert.Equal(91, V.boost.value, 2.0);
        Do("press boostButtonController", "wait 5");
        // Five seconds held use all of it, since 91 at 25 a second lasts under four seconds; the
        // controller's boost input then drops to 0 though the button is still pressed.
        Assert.False(V.boost.HasAny);
        Assert.Equal(0, Car.boostInput);
        Do("wait 4");
        // While the button stays pressed nothing regenerates, even after four more seconds.
        Assert.False(V.boost.HasAny);
    }

    [Fact]
    public void PickupsAddTheirCoinsAndBatteryEnergyUpToFull()
    {
        StartLevel("house");
        // A short drive and 20 seconds off the gas leave the battery at 67 or less, as the exact
        // +33 below needs.
        Do("wait 3.1", "press gasButtonController", "wait 6", "release gasButtonController", "wait 20");
        foreach (var coins in new[] { "TwentyFiveCoins", "FiftyCoins", "HundredCoins", "FiveHundredCoins" })
        {
            Do("trigger Travis " + coins);
        }
        // 25 + 50 + 100 + 500 = 675.
        Assert.Contains("coinsValueText: \"675\"", Screen());
        float energy = V.energy.value;
        Do("trigger Travis Battery");
        // One battery adds 33 energy.
        Assert.Equal(energy + 33, V.energy.value, 0.01);
        Do("trigger Travis Battery", "trigger Travis Battery");
        // Two more batteries would pass 100, so energy stops at full.
        Assert.Equal(100, V.energy.value);
    }

    [Fact]
    public void PauseHoldsTheDriveContinueCountsDownAgainAndResetGoesBackToTheSpawnPoint()
    {
        StartLevel("house");
        var moved = new Vector3(40, 0, 12);
        // Two seconds of gas, then pause with the gas still held.
        Do("wait 3.1", "press gasButtonController", "wait 2", "click pauseButton");
        Car.transform.position = moved; // as the engine's physics would
        Assert.True(Shown("pauseScreenController"));
        float energy = V.energy.value;
        // Two paused seconds spend no energy, and the car takes no input.
        Do("wait 2");
        Assert.Equal(energy, V.energy.value);
        Assert.False(Car.canControl);
        Do("click continueButton");
        Assert.False(Shown("pauseScreenController"));
        // Continue restarts the 3-second countdown instead of resuming at once.
        Assert.Contains("countdownText: \"3\"", Screen());
        Do("wait 1.9");
        // Speed is sampled during that countdown and again after it, when control is back; the
        // second reading is lower.
        float speed = Car.speed;
        Do("wait 1.2");
        Assert.True(Car.canControl);
        Assert.True(Car.speed < speed);
        // Continue leaves the car where it was, unlike reset.
        Assert.Equal(moved, Car.transform.position);
        Do("click pauseButton", "click resetButton");
        // Reset moves the car back to the house spawn point and starts the countdown again.
        Assert.Equal(Host.Find<Transform>("house/spawnPoint").position, Car.transform.position);
        Assert.Contains("countdownText: \"3\"", Screen());
        Do("wait 3.1", "press gasButtonController", "wait 1");
        // Energy keeps falling once driving resumes after the reset.
        Assert.True(V.energy.value < energy);
    }

    [Fact]
    public void PauseExitBanksTheVehiclesCoinsOnTheServerAndShowsTheTitle()
    {
        StartLevel("house");
        // Coins picked up during the drive are banked on the server when the player exits from the
        // pause screen, and the title shows them.
        Do("wait 3.1", "trigger Travis FiftyCoins", "click pauseButton", "click exitButton", "wait 0.1");
        Assert.True(Shown("titleScreenController"));
        Assert.Contains("coinsText: \"50\"", Screen());
        Assert.Equal(50, ServerCoins());
    }

    [Fact]
    public void NoBatteryContinueByVideoRespawnsWithTheCoinsAndQueuesRateUs()
    {
        StartLevel("house");
        Do("wait 3.1", "trigger Travis FiftyCoins");
        // The 50 coins are picked up before the battery is drained, to check that they survive the
        // continue.
        DrainBattery();
        // The no-battery screen counts down from 5, one step a second.
        Assert.Contains("countdownText: \"5\"", Screen());
        Do("wait 1");
        Assert.Contains("countdownText: \"4\"", Screen());
        // Continue refills energy to 100, keeps the 50 coins and starts the level countdown at 3.
        Do("click continueButton", "wait 0.2");
        Assert.False(Shown("noBatteryScreenController"));
        Assert.Contains("countdownText: \"3\"", Screen());
        Assert.Equal(100, V.energy.value);
        Assert.Equal(50, V.coins.value);
        // Driving after the respawn spends the refilled energy.
        Do("wait 3", "press gasButtonController", "wait 2");
        Assert.True(V.energy.value < 100);
        Do("click pauseButton", "click exitButton", "wait 0.1");
        // Exiting after a respawned drive shows the rate-us panel and banks the coins.
        Assert.True(Shown("rateUsPanelController"));
        Assert.Equal(50, ServerCoins());
    }

    [Fact]
    public void NoBatteryReturnOrTheCountRunningOutGoesToTheTitle()
    {
        StartLevel("house");
        DrainBattery();
        // 4.9 seconds into the no-battery count it shows 1; 0.2 seconds later it has run out and
        // the game is back at the title.
        Do("wait 4.9");
        Assert.Contains("countdownText: \"1\"", Screen());
        Do("wait 0.2");
        Assert.True(Shown("titleScreenController"));
        // This drive had no respawn, so no rate-us panel follows.
        Assert.False(Shown("rateUsPanelController"));
        Do("click playButton", "click selectButton", "click houseButton");
        // A second drive from the title ends on the same screen, and its return button leads
        // straight to the title.
        DrainBattery();
        Do("click returnButton");
        Assert.True(Shown("titleScreenController"));
    }
}
