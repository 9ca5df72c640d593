/*
 * Tests the title's extra panels: the more-games link, the cross-promo panel and the rate-us
 * panel. The cross-promo test boots on a copy of the title data whose promo image points at a file
 * in the data folder. Deleting that file and launching again then shows whether the image is
 * fetched once and cached, and whether the panel appears only once a session.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests : GameTest
{
    [Fact]
    public void MoreGamesOpensThePublishersGamesPage()
    {
        StartAtTitle();
        Do("click moreGamesButton");
        // The button's page is found among the logged OpenURL calls.
        Assert.True(Opened("https://play.google.com/store/apps/dev?id=studio.example"));
    }

    [Fact]
    public void CrossPromoShowsFromTheSecondSessionOnceASessionWithItsImageFetchedOnceAndCached()
    {
        var image = new byte[] { 1, 2, 3 };
        string folder = Directory.CreateDirectory(Application.persistentDataPath).FullName;
        string imageFile = Path.Combine(folder, "promo.png"), titleData = Path.Combine(folder, "TitleData.json");
        File.WriteAllBytes(imageFile, image);
        // The bundled title data is copied, with only its promo image address swapped for the
        // local file.
        File.WriteAllText(titleData, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "TitleData.json"))
            .Replace("http://studio.example/promo/racer.png", new Uri(imageFile).AbsoluteUri));
        // The title server forgets its accounts on each launch, so the earlier sessions are put on it first.
        void Launch(int earlierSessions)
        {
            Host.Boot(Reachable, titleData);
            LoginService.LoginWithCustomID();
            PlayerDataService.SetPlayerData(new PlayerData { analyticsData = { totalSessions = earlierSessions } });
            Do("wait 1.5");
            // The privacy panel is accepted only when it shows.
            if (Shown("privacyPanel")) Do("click acceptButton");
            Do("wait 1");
        }
        // Gives null if the image holds no Texture2D; otherwise it gives the image as PNG bytes to
        // compare with the file.
        byte[] TitleImage() => (Host.Find<RawImage>("crossPromoPanelController/titleImage").texture as Texture2D)?.EncodeToPNG();

        Launch(0);
        // A player in a first session sees no promo.
        Assert.False(Shown("crossPromoPanelController"));

        Launch(1);
        Assert.Equal(image, TitleImage());
        // From the second session the promo shows, and its image is also saved in the data folder.
        Assert.Equal(image, File.ReadAllBytes(Application.persistentDataPath + "/PromoTitleImages/racer.png"));
        Do("click crossPromoPanelController/closeButton", "click playButton", "click vehicleSelectionScreenController/returnButton");
        // Once closed, the promo stays away for the rest of the session.
        Assert.False(Shown("crossPromoPanelController"));

        // With the source file gone, the next launch still shows the image, so it came from the
        // cache.
        File.Delete(imageFile);
        Launch(1);
        Assert.Equal(image, TitleImage());
        Do("click promoButton");
        // The promo button opens the promoted game's store page and closes the panel.
        Assert.True(Opened("https://play.google.com/store/apps/details?id=com.studio.example.racer"));
        Assert.False(Shown("crossPromoPanelController"));
    }

    [Fact]
    public void RateUsFollowsARespawnedFreeLevelUntilRatedAndItsRateButtonOpensTheStore()
    {
        StartAtTitle();
        void Drive(bool respawn)
        {
            Do("click playButton", "click selectButton", "click houseButton", "wait 4");
            // With gas held for 24 seconds the battery runs out, about 22 seconds in, since energy
            // falls at 5 a second from 60 at ten seconds. Continue then respawns the car.
            if (respawn) Do("press gasButtonController", "wait 24", "click continueButton", "wait 4", "release gasButtonController");
            Do("click pauseButton", "click exitButton", "wait 0.1");
        }

        Drive(false);
        Assert.False(Shown("rateUsPanelController"));
        Drive(true);
        // Only the drive that respawned is followed by rate-us.
        Assert.True(Shown("rateUsPanelController"), Screen());

        Do("click rateButton");
        Assert.True(Opened("https://play.google.com/store/apps/details?id=com.studio.example.drive"));
        // Rating opens the store page, records the rating on the server and closes the panel.
        Assert.True(Server(PlayerDataService.GetPlayerData()).analyticsData.hasRatedUs);
        Assert.False(Shown("rateUsPanelController"));
        Drive(false);
        Assert.False(Shown("rateUsPanelController"));
    }
}
