/*
 * Checks that the on-screen buttons and the device tilt reach the car controller's gas, brake,
 * steer and boost inputs; Car finds a vehicle's controller by name under vehiclesController.
 */
using Xunit;

public class InputTests : GameTest
{
    static RCC_CarControllerV3 Car(string vehicle) => Host.Find<RCC_CarControllerV3>("vehiclesController/" + vehicle);

    [Fact]
    public void JoystickButtonsSetGasBrakeSteerAndBoost()
    {
        StartLevel("house");
        // The 0.1 second wait lets the held buttons reach the controller.
        Do("wait 3.1", "press gasButtonController", "press leftButtonController", "press boostButtonController", "wait 0.1");
        var car = Car("Travis");
        Assert.Equal((1f, 0f, -1f, 1f), (car.gasInput, car.brakeInput, car.steerInput, car.boostInput));
        Do("release gasButtonController", "release boostButtonController", "press brakeButtonController", "press rightButtonController", "wait 0.1");
        // Left is still held when right is pressed, and the two cancel to a steer of 0.
        Assert.Equal((0f, 1f, 0f, 0f), (car.gasInput, car.brakeInput, car.steerInput, car.boostInput));
        Do("release leftButtonController", "wait 0.1");
        // Releasing left leaves right alone, which steers fully right.
        Assert.Equal(1f, car.steerInput);
    }

    [Fact]
    public void TiltChosenInSettingsSteersWithTheDevicesTilt()
    {
        StartAtTitle();
        Do("click settingsButton", "click Tilt", "click settingsPanelController/returnButton",
            "click playButton", "click selectButton", "click houseButton", "wait 3.1");
        // With tilt chosen, the level shows the tilt panel's gas button and no steering buttons.
        Assert.Contains("(inputPanelsController/tiltInputPanelController/gasButtonController)", Screen());
        Assert.DoesNotContain("leftButtonController", Screen());
        Do("tilt 0.2 0", "press gasButtonController", "wait 0.1");
        // A sideways tilt of 0.2 gives a steer of 0.6, three times the tilt.
        Assert.Equal(0.6f, Car("Travis").steerInput, 0.001f);
        Assert.Equal(1f, Car("Travis").gasInput);
    }

    [Fact]
    public void BoughtChopperGetsItsPanelWithInfoForTwoSecondsAndClimbsWithTiltY()
    {
        StartAtTitle();
        GiveCoins(5000);
        Do("click playButton", "click nextVehicleButton", "click nextVehicleButton", "click buyVehicleButton",
            "click closeButton", "click selectButton", "click houseButton", "wait 1.9");
        // The Chopper took all 5000 coins.
        Assert.Equal(0, ServerCoins());
        var panel = Host.Find<ChopperInputPanelController>("");
        // At 1.9 seconds the chopper panel's info is shown; two seconds later it is gone.
        Assert.True(panel.infoPanel.activeSelf);
        Do("wait 2");
        Assert.False(panel.infoPanel.activeSelf);
        var chopper = Car("Chopper").transform;
        Do("tilt 0 -0.45", "wait 0.1");
        float y = chopper.position.y;
        // The height is sampled at a tilt y of -0.45; a tilt of 0.55 then lifts the chopper about
        // 5 units in one second.
        Do("tilt 0 0.55", "wait 1");
        Assert.Equal(y + 5, chopper.position.y, 0.3f);
    }
}
