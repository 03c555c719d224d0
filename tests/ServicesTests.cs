/*
 * Tests the game's platform services through Play: Google Play Games sign-in, achievements,
 * leaderboard and cloud save; the ad banner and interstitials; and Facebook login and screenshot
 * sharing. Each test starts a fresh Play, drives it with taps or direct calls, and checks the
 * captured trace or the visible GUI elements. Disposing each Play fails the test if the engine
 * logged any errors.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ServicesTests
{
    [Fact]
    public void PlayGamesSignsInReportsAndKeepsTheCloudSlot()
    {
        using var play = new Play(0);
        Assert.Contains("g+ game service Activated", play.Trace);
        var services = gameServicesManager.getInstance();
        // Signing out first lets the test show that an unlock made while logged out writes no
        // "[games]" line to the trace.
        services.signOutUser();
        services.unlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
        Assert.DoesNotContain("[games] achievement ACHIEVEMENT_ID_PLACEHOLDER unlocked", play.Trace);
        services.authenticateUser();
        Assert.True(services.isUserLoggedIn());
        // Once signed in, the achievement and score recorded through the stats are expected to
        // reach the service, as the two trace checks below confirm.
        play.Stats.StoreUnlockedAchievementId(3, "ACHIEVEMENT_3");
        play.Stats.PostAndStoreScoreToLeaderboard(1200);
        Assert.Contains("[games] achievement ACHIEVEMENT_3 unlocked", play.Trace);
        Assert.Contains("[games] score 1200 -> HIGH_SCORE_LEADERBOARD_ID", play.Trace);
        services.saveGameState();
        services.loadGameState(0);
        Assert.Contains("dataLoaded: some data to be saved in Google Cloud", play.Trace);
    }

    [Fact]
    public void GoogleButtonSignsInAndLoadsTheAchievements()
    {
        using var play = new Play(0);
        gameServicesManager.getInstance().signOutUser();
        play.Do("tap googleServices");
        Assert.Contains("[analytics] MainMenu Settings LoginToGoogleServicesClicked", play.Trace);
        Assert.Contains("g+ Successfully authenticated", play.Trace);
        Assert.Contains("GPGUI: Loaded Achievements", play.Trace);
    }

    [Fact]
    public void AdsStartWithTheMenuAndAreHiddenOncePurchaseWasMade()
    {
        using (var play = new Play(0))
        {
            Assert.Contains("[ads] init", play.Trace);
            Assert.True(play.Shows("adBannerImage"));
            // The purchase is saved to the data folder, so the next Play, which keeps saves,
            // should load it and hide the banner.
            Store.PayNextPurchase();
            play.Stats.PurchaseProduct("nuke");
        }
        using (var play = new Play(0, keepSaves: true))
            Assert.False(play.Shows("adBannerImage"));
        // Missions.Flying empties the data folder, which drops the saved purchase, so the crash
        // still shows an interstitial.
        using (var play = Missions.Flying(1))
        {
            Assert.Contains("[ads] cacheInterstitial Default", play.Trace);
            Missions.Crash(play);
            Assert.Contains("[ads] showInterstitial Default", play.Trace);
        }
    }

    [Fact]
    public void FacebookTestButtonsLogInAndPostAScreenshot()
    {
        using var play = new Play(0);
        var facebook = play.Find<FacebookIntegration>("FacebookObject");
        Assert.False(facebook.CheckIfFacebookLoggedIn());
        play.Do("tap facebookLoginButton");
        Assert.True(facebook.CheckIfFacebookLoggedIn());
        play.Do("tap facebookShareButton");
        // The byte count depends on the captured screenshot, so the pattern accepts any number.
        Assert.Matches(@"\[facebook\] upload photo \d+ bytes", play.Trace);
        Assert.Equal(1, play.Stats.isShared);
    }

    [Fact]
    public void ResultScreenSharesAScreenshotAndShowsTheFacebookResult()
    {
        using var play = Missions.Flying(1);
        Missions.Crash(play);
        Assert.True(play.Shows("missionFailedScreen"));
        play.Do("tap facebookButton");
        string path = Path.Combine(Play.DataFolder, "myImage.png");
        Assert.Matches(@"\[share\] ""Check this out!"" "".*"" " + Regex.Escape(path), play.Trace);
        // A PNG file starts with the bytes 137, 'P', 'N', 'G', so this checks that a real image
        // was written.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(path)[..4]);
        // Sharing before login should fail; the same tap after login should post the score.
        play.Do("tap facebookShareButton");
        Assert.Equal("Failed to Post Score", play.Find<GUIText>("scorePostedMessage").text);
        play.Do("tap facebookLoginButton", "tap facebookShareButton");
        Assert.Equal("Score posted to facebook", play.Find<GUIText>("scorePostedMessage").text);
    }
}
