/*
 * Drives the main menu scene through Play, whose Do takes taps, touches, keys and holds as
 * strings, and checks what is shown, the [analytics], [store] and [games] lines of the trace, the
 * loaded level and what GameStatistics saved. The tests cover the root buttons, the new game tiles
 * and mode models, the instructions and about screens, settings, the hangar store, leaderboards,
 * the exit dialog and controller navigation through the hangar and jets screens. Purchases stay
 * unpaid unless Store.PayNextPurchase comes first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void MenuOpensWithSavedSettingsLoadedMusicPlayingAndButtonsLaidOut()
    {
        // keepSaves: true lets the second run start from the music-off setting the first run
        // saved.
        using (var first = new Play(0))
        {
            first.Stats.isMusicOn = false;
            first.Stats.StorePauseMenuSettings();
            first.Stats.SaveDataToFile();
        }
        using var play = new Play(0, keepSaves: true);
        Assert.Contains("[analytics] ", play.Trace);
        Assert.EndsWith(" MainMenu", play.Trace.Split('\n').First(l => l.StartsWith("[analytics]")).TrimEnd());
        Assert.Contains("[store] started", play.Trace);
        Assert.False(play.Stats.isMusicOn);
        var menu = play.Find<MainMenuGuiManager>("MainMenu");
        // Music that is off still plays, at volume 0.
        Assert.True(menu.musicFileSource.isPlaying);
        Assert.Equal(0, menu.musicFileSource.volume);
        Assert.True(play.Shows("newGameButton"));
        // 1280/4.4239 ≈ 289.34 and 720/2.735 ≈ 263.25 give the button's width and height; the
        // rects are compared as strings, so only the printed digits must match.
        Assert.Equal(new Rect(755.2f, 381.6f, 1280 / 4.4239f, 720 / 2.735f).ToString(), play.Find<GUITexture>("newGameButton").GetScreenRect().ToString());
    }

    [Fact]
    public void NewGameShowsTheLevelTilesAndATileLoadsItsLevel()
    {
        using var play = new Play(0);
        play.Do("tap newGameButton");
        Assert.Contains("[analytics] MainMenu NewGame Screen", play.Trace);
        Assert.True(play.Shows("level10"));
        play.Do("tap level3");
        Assert.Contains("[analytics] MainMenu LoadLevel_Level3", play.Trace);
        Assert.Equal("Level3", Application.loadedLevelName);
    }

    [Fact]
    public void ModeModelsStartChallengeCampaignListAndSurvival()
    {
        using (var play = new Play(0))
        {
            // The challenge model loads scene index 11 and the survival model index 12.
            play.Do("tap newGameButton", "tap challengeModel");
            Assert.Contains("[analytics] MainMenu LoadLevel_ChallengeMode", play.Trace);
            Assert.Equal(11, Application.loadedLevel);
        }
        using (var play = new Play(0))
        {
            play.Do("tap newGameButton", "tap survivalModel");
            Assert.Equal(12, Application.loadedLevel);
        }
        using (var play = new Play(0))
        {
            play.Do("tap newGameButton", "tap campaignModel");
            Assert.Contains("[analytics] MainMenu CampaignButtonPressed", play.Trace);
            // GameObject.Find returns only active objects, so null here means the mode models are
            // hidden while the campaign list is open.
            Assert.Null(GameObject.Find("challengeModel"));
            play.Do("tap back");
            Assert.NotNull(GameObject.Find("challengeModel"));
            Assert.Null(GameObject.Find("levelModel_2"));
            // The level list reappears only by tapping campaignModel again; levelModel_2 loads
            // scene index 2.
            play.Do("tap campaignModel", "tap levelModel_2");
            Assert.Equal(2, Application.loadedLevel);
        }
    }

    [Fact]
    public void InstructionsAndAboutUsOpenTheirScreensAndBackReturnsToTheRoot()
    {
        using var play = new Play(0);
        foreach (var (button, screen) in new[] { ("instructionsButton", "instructionsScreen"), ("aboutUsButton", "aboutUsScreen") })
        {
            play.Do("tap " + button);
            Assert.True(play.Shows(screen));
            Assert.False(play.Shows("newGameButton"));
            play.Do("tap back");
            Assert.False(play.Shows(screen));
            Assert.True(play.Shows("newGameButton") && play.Shows("facebook") && play.Shows("likeUs"));
        }
        Assert.Contains("[analytics] MainMenu Instructions Screen", play.Trace);
        Assert.Contains("[analytics] MainMenu AboutUs Screen", play.Trace);
    }

    [Fact]
    public void SettingsAreSavedOnBackAndTheMenuVolumesFollowThem()
    {
        using (var play = new Play(0))
        {
            play.Do("tap settingsButton", "tap joystickOn", "tap firstPersonOn", "tap soundFxOn", "tap musicOn", "tap graphicsHigh");
            // The birds eye button's lower half, just above the orthogonal one: birds eye only.
            play.Do("touch 548 400 Began", "touch 548 400 Ended");
            // That touch alone leaves camera 1; one more firstPersonOn tap and back save camera
            // setting 3.
            Assert.Equal(1, play.Stats.cameraInUse);
            play.Do("tap firstPersonOn");
            var menu = play.Find<MainMenuGuiManager>("MainMenu");
            Assert.Equal(0, menu.musicFileSource.volume);
            Assert.True(play.Shows("pointer"));
            play.Do("tap back");
            Assert.False(play.Shows("joystickOn"));
        }
        // Back from settings saved them: after the restart control 3 (joystick), camera 3, sound
        // effects and music off and graphicsQuality 0.
        GameStatistics.DestroyInstance();
        var saved = GameStatistics.GetInstance("test");
        Assert.Equal(3, saved.currentControlSettings);
        Assert.Equal(3, saved.currentCamSettings);
        Assert.False(saved.isSoundFxOn);
        Assert.False(saved.isMusicOn);
        Assert.Equal(0, saved.graphicsQuality);
    }

    [Fact]
    public void HangarTurnsTheJetAndTheStoreAnswersUnpaid()
    {
        using var play = new Play(0);
        play.Do("tap hangarButton");
        Assert.Contains("[analytics] MainMenu Hangar Screen", play.Trace);
        Assert.True(play.Find<Camera>("hangarCam").enabled);
        Assert.True(play.Shows("healthButton"));
        var pivot = GameObject.Find("pivot").transform;
        play.Do("hold arrowLeft 10");
        // Ten held steps of arrowLeft turn the pivot's yaw to 9 to 13 degrees; arrowDown pitches
        // its first child to 344 to 347, that is -16 to -13 degrees.
        Assert.InRange(pivot.eulerAngles.y, 9, 13);
        var arm = pivot.GetChild(0);
        play.Do("hold arrowDown 5");
        Assert.InRange(arm.localEulerAngles.x, 344, 347);
        play.Do("tap healthButton", "tap healthPackButton");
        Assert.Contains("[store] healthpack: not paid", play.Trace);
        Assert.Equal(1, play.Stats.NumberOfHealthPacksAvailable);
        Store.PayNextPurchase();
        play.Do("tap healthCartonButton");
        // Only the paid carton counts: 1 pack plus 10 gives 11.
        Assert.Equal(11, play.Stats.NumberOfHealthPacksAvailable);
        play.Do("key 1", "tap nukePurchaseButton");
        Assert.Contains("[store] nuke: not paid", play.Trace);
        Assert.Equal(0, play.Stats.NumberOfNukesAvailable);
    }

    [Fact]
    public void LeaderboardsAndAchievementsSignInFirstThenShowTheLists()
    {
        using var play = new Play(0);
        // Signed out first, so the first leaderBoard tap only signs in and the lists appear on
        // later taps.
        gameServicesManager.getInstance().signOutUser();
        play.Do("tap leaderBoard");
        Assert.Contains("[games] signed in", play.Trace);
        Assert.DoesNotContain("[games] leaderboards", play.Trace);
        play.Do("tap leaderBoard", "tap achievement");
        Assert.Contains("[games] leaderboards", play.Trace);
        Assert.Contains("[games] achievements list", play.Trace);
    }

    [Fact]
    public void EscapeOpensTheExitDialogWhereNoClosesItAndYesQuits()
    {
        using var play = new Play(0);
        // Escape in settings goes back to the root instead of opening the exit dialog; only a
        // second escape at the root shows closeGame.
        play.Do("tap settingsButton", "key escape");
        Assert.True(play.Shows("newGameButton"));
        Assert.False(play.Shows("closeGame"));
        play.Do("key escape");
        Assert.True(play.Shows("closeGame"));
        play.Do("tap no");
        Assert.False(play.Shows("closeGame"));
        Assert.False(Engine.QuitRequested);
        play.Do("key escape", "tap yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ControllerNavigatesTheRootAndTheHangar()
    {
        using var play = new Play(0);
        // Turning the controller on in settings, as GetMogaStatus shows, lets the keys move a
        // highlight over the buttons.
        play.Do("tap settingsButton", "tap mogaButton", "tap back");
        Assert.True(play.Stats.GetMogaStatus());
        var hangar = play.Find<GUITexture>("hangarButton");
        float width = hangar.pixelInset.width;
        play.Do("key right", "key right");
        // Two right presses highlight the hangar button, widening it by 20 pixels; pressing b
        // opens the hangar and gives back the width.
        Assert.Equal(width + 20, hangar.pixelInset.width);
        play.Do("key b");
        Assert.True(play.Find<Camera>("hangarCam").enabled);
        Assert.Equal(width, hangar.pixelInset.width);
        // In the hangar, right then b opens the jets screen, and back, left, b the missile
        // purchase screen.
        play.Do("key right", "key b");
        Assert.Contains("[analytics] MainMenu_Jets_ButtonPressed", play.Trace);
        Assert.True(play.Shows("statsScreen"));
        play.Do("tap back", "key left", "key b");
        Assert.True(play.Shows("missilePurchaseButton"));
        play.Do("key escape");
        Assert.True(play.Shows("newGameButton"));
    }

    [Fact]
    public void JetsScreenOffersThePacksUnpaidAndBackKeepsAnOwnedJet()
    {
        using var play = new Play(0);
        play.Do("tap settingsButton", "tap mogaButton", "tap back", "key right", "key right", "key b", "key right", "key b");
        // Four rightNextJet taps reach a jet that must be bought, so its purchase button shows.
        for (int i = 0; i < 4; i++) play.Do("tap rightNextJet");
        Assert.True(play.Shows("purchaseButtonJets"));
        play.Do("tap purchaseButtonJets");
        Assert.True(play.Shows("migPack") && play.Shows("yesJet"));
        play.Do("tap yesJet");
        Assert.Contains("[store] mig_pack_1: not paid", play.Trace);
        Assert.False(play.Stats.isJetPack_2_Purchased);
        play.Do("tap back");
        // Backing out on an unowned jet keeps the selected id 0; two leftNextJet taps reach the
        // owned F22-Raptor, id 2, which back saves.
        Assert.Equal(0, play.Stats.slectedJetId);
        play.Do("key b", "tap leftNextJet", "tap leftNextJet", "tap back");
        Assert.Equal(2, play.Stats.slectedJetId);
        Assert.Equal("F22-Raptor", play.Find<MainMenuGuiManager>("MainMenu").jetNames.text);
        GameStatistics.DestroyInstance();
        Assert.Equal(2, GameStatistics.GetInstance("test").slectedJetId);
    }
}
