/*
 * Scenario tests for the levels: Play(n) loads scene n on its calibration screen,
 * Missions.Flying(n) is used where a level should begin in flight, and tests that need setup first
 * tap calibrateButton and skip themselves. Each test moves the player jet, enemies or targets by
 * hand, lets time pass with wait, frames or held buttons, then checks positions, GameStatistics
 * counters, cameras and HUD texts. As the asserts show, gameState is -1 while calibrating, 0
 * paused, 1 flying, 3 after a mission accomplished and 4 after a failure; scene 11 is the
 * challenge mode.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
    [Fact]
    public void LevelStartsOnCalibrationThenIntroAndSkipHandsOverTheJet()
    {
        // Scene 1 opens paused on the calibration screen: timeScale 0 and gameState -1.
        using var play = new Play(1);
        Assert.True(play.Shows("calibrateScreen"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(-1, play.Stats.gameState);
        // Calibrating with the device tilted to y -0.5 stores 0.5, starts the clock and opens the
        // intro camera.
        play.Do("tilt 0 -0.5 -0.8", "tap calibrateButton");
        Assert.Equal(1, play.Stats.gameState);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.5f, play.Stats.calibrationValue, 3);
        Assert.False(play.Shows("calibrateScreen"));
        Assert.True(play.Find<Camera>("introCam").enabled);
        // Skip hands over to the close camera and the flight controls; level 1 counts two targets.
        play.Do("tap skip");
        Assert.False(play.Find<Camera>("introCam").enabled);
        Assert.True(play.Find<Camera>("closeCam").enabled);
        Assert.True(play.Stats.showControls);
        Assert.True(play.Shows("fireButton") && play.Shows("pauseButton"));
        Assert.Equal("Targets  :  0/2", play.Find<GUIText>("topLeftMessage").text);
    }
}

public class FlightTests
{
    /// <summary>
    /// Looked up by tag on each use, so it finds the jet of the scene that is currently loaded.
    /// </summary>
    static Transform Player => GameObject.FindGameObjectWithTag("PlayerPlane").transform;

    [Fact]
    public void JetFliesStallsAboveItsCeilingAndTurnsBackAtTheBounds()
    {
        using var play = Missions.Flying(1);
        var start = Player.position;
        // In one second of flight the jet covers more than 3 units.
        play.Do("wait 1");
        Assert.True((Player.position - start).magnitude > 3);

        // At height 310 the jet stalls within two frames: stall message shown and movePlane off;
        // after two seconds its pitch is 2 to 90 degrees, nose down. Back at 150 it flies again.
        Player.position = new Vector3(0, 310, 0);
        play.Do("frames 2");
        Assert.True(play.Shows("stallMessage"));
        Assert.False(play.Stats.movePlane);
        play.Do("wait 2");
        Assert.InRange(Player.eulerAngles.x, 2, 90);
        Player.position = new Vector3(0, 150, 0);
        play.Do("frames 2");
        Assert.False(play.Shows("stallMessage"));
        Assert.True(play.Stats.movePlane);

        // At z 2600 the out of bounds warning shows and SmoothLookAt is enabled on the jet.
        Player.position = new Vector3(0, 150, 2600);
        play.Do("frames 2");
        Assert.True(play.Shows("outOfBoundsWarning"));
        Assert.True(Player.GetComponent<SmoothLookAt>().enabled);
    }

    [Fact]
    public void ThrottleSliderOfTheJoystickSchemeSetsTheSpeedByTouch()
    {
        using var play = Missions.Flying(1);
        // The joystick scheme is chosen in the pause menu and used after resume, with speed
        // starting at 5.
        play.Do("tap pauseButton", "tap joystickOn", "tap resumeButton");
        var controls = Player.GetComponent<Controls>();
        Assert.Equal(5, controls.speed);
        // A touch at 985,211 sits on the throttle slider: two seconds later speed is 12 to 40, and
        // the touch has not opened the nuke purchase popup.
        play.Do("touch 985 211 Began", "touch 985 211 Ended", "wait 2");
        Assert.InRange(controls.speed, 12, 40);
        Assert.False(play.Shows("purchaseNukePopup"));
    }

    [Fact]
    public void TiltPitchesTheJetAndASwipeRollsIt()
    {
        using var play = Missions.Flying(1);
        float pitch = Player.eulerAngles.x;
        // A tilt of -0.2 on y and z changes the pitch within a second; NotEqual with precision 1
        // compares after rounding to one decimal.
        play.Do("tilt 0 -0.2 -0.2", "wait 1");
        Assert.NotEqual(pitch, Player.eulerAngles.x, 1);
        // A 120 pixel swipe to the right, then five frames, rolls the inner shell to 270 degrees
        // and slides the outer shell more than 0.2 along local x.
        play.Do("touch 300 300 Began", "touch 420 300 Moved", "frames 5");
        var controls = Player.GetComponent<Controls>();
        Assert.Equal(270, controls.jetShell.transform.localEulerAngles.z, 1);
        Assert.True(controls.jetShellOuter.transform.localPosition.x > 0.2f);
    }
}

public class WeaponTests
{
    static Transform Player => GameObject.FindGameObjectWithTag("PlayerPlane").transform;

    [Fact]
    public void GunsFireWhileHeldAndMissilesFollowTheUpgradeLevel()
    {
        using (var play = Missions.Flying(1))
        {
            // Thirty held steps fire 4 to 7 bullets.
            play.Do("hold fireButton 30");
            Assert.InRange(play.Stats.numberOfBulletsFired, 4, 7);
            // One missile tap counts one missile, hides the right launcher's mesh and spawns a
            // PlayerMissile clone.
            play.Do("tap missileButton");
            Assert.Equal(1, play.Stats.NumberOfMissilesFired);
            Assert.False(GameObject.Find("rightLauncher").GetComponent<MeshRenderer>().enabled);
            Assert.NotNull(GameObject.Find("PlayerMissile(Clone)"));
        }
        // keepSaves: true lets the level read the missile_2 purchase that Missions.Bought
        // recorded; then one missile tap counts 4 missiles fired.
        Missions.Bought("missile_2");
        using (var play = new Play(1, keepSaves: true))
        {
            play.Do("tap calibrateButton", "tap skip", "tap missileButton");
            Assert.Equal(4, play.Stats.NumberOfMissilesFired);
        }
    }

    [Fact]
    public void LockedOnMissilesHomeOnTheChosenEnemyAndGunsReachOne()
    {
        using (var play = Missions.Flying(11))
        {
            // By three seconds into the challenge a target is locked on, shown by a visible
            // lockedOn texture.
            play.Do("wait 3");
            var target = Player.GetComponent<Controls>().enemy_1;
            Assert.NotNull(target);
            Assert.Contains(Engine.Visible<GUITexture>(), g => g.texture != null && g.texture.name == "lockedOn");
            play.Do("tap missileButton", "tap missileButton", "wait 8");
            // Unity's == reports a destroyed object as null, which Assert.Null, comparing
            // references, would not.
            Assert.True(target == null);
            Assert.Equal(1, play.Stats.numberOfJetsDestroyed);
        }
        using (var play = Missions.Flying(1))
        {
            var enemy = GameObject.Find("enemyJet_0Plane");
            enemy.transform.position = Player.TransformPoint(new Vector3(0, 0, 60));
            // The loop ends early once enemy converts to false, as it does when destroyed; at most
            // eight bursts from 60 units ahead.
            for (int i = 0; i < 8 && enemy; i++) play.Do("hold fireButton 30");
            Assert.True(enemy == null);
        }
        using (var play = Missions.Flying(1))
        {
            // The first listed enemy locked on, the second far off: the lock holds every frame.
            var enemy = GameObject.Find("enemyJet_0Plane");
            GameObject.Find("enemyJet_1Plane").transform.position = Player.TransformPoint(new Vector3(0, 0, -900));
            enemy.transform.position = Player.TransformPoint(new Vector3(0, 0, 150));
            play.Do("wait 3");
            var controls = Player.GetComponent<Controls>();
            // The lock is checked in each of four frames, stepping one frame after each check.
            for (int frame = 0; frame < 4; frame++, play.Do("frames 1"))
                Assert.Equal(enemy, controls.enemy_1);

            // A missile flying south gives up a target that falls behind it, just west of north.
            var missile = (Rigidbody)Object.Instantiate(controls.rightMissile, new Vector3(0, 150, 0), Quaternion.Euler(0, 185, 0));
            var behind = new GameObject("behind").transform;
            behind.position = new Vector3(-2, 150, 30);
            missile.GetComponent<MissileScript>().target = behind;
            // Two frames on, the missile has dropped its target.
            play.Do("frames 2");
            Assert.True(missile.GetComponent<MissileScript>().target == null);
        }
    }

    [Fact]
    public void HealthPackHealsWhenOwnedAndOffersThePurchaseWhenNot()
    {
        using var play = Missions.Flying(1);
        var controls = Player.GetComponent<Controls>();
        // From HP 40 one owned pack heals to 100 and uses the only pack.
        controls.HP = 40;
        play.Do("tap healthButton");
        Assert.Equal(100, controls.HP);
        Assert.Equal(0, play.Stats.NumberOfHealthPacksAvailable);
        Assert.Contains("[analytics] HealthPack Used on Level1", play.Trace);
        // With no packs left the tap pauses the game on the purchase popup;
        // dontShowThisAgainButton closes it and resumes.
        play.Do("tap healthButton");
        Assert.True(play.Shows("purchaseHealthPopup"));
        Assert.Equal(0, Time.timeScale);
        play.Do("tap purchaseButton");
        Assert.Contains("[store] healthpack: not paid", play.Trace);
        Assert.Equal(0, play.Stats.NumberOfHealthPacksAvailable);
        play.Do("tap dontShowThisAgainButton");
        Assert.False(play.Shows("purchaseHealthPopup"));
        Assert.Equal(1, Time.timeScale);
        // With no nukes the nuke button likewise pauses on a purchase popup, and cancel resumes.
        play.Do("tap nukeButton");
        Assert.True(play.Shows("purchaseNukePopup"));
        play.Do("tap purchaseCancel");
        Assert.False(play.Shows("purchaseNukePopup"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OwnedNukePlaysTheCinematicAndEndsTheLevel()
    {
        // Missions.Bought records the nuke purchase before the level starts, and keepSaves: true
        // keeps it.
        Missions.Bought("nuke");
        using var play = new Play(1, keepSaves: true);
        play.Do("tap calibrateButton", "tap skip", "tap nukeButton");
        Assert.Equal(0, play.Stats.NumberOfNukesAvailable);
        Assert.True(GameObject.Find("nuke") != null);
        // Eleven seconds after launch the level ends as accomplished, gameState 3.
        play.Do("wait 11");
        Assert.Equal(3, play.Stats.gameState);
        Assert.True(play.Shows("missionAccomplishedScreen"));
    }
}

public class PauseTests
{
    [Fact]
    public void PauseMenuChangesCameraAndControlsAppliedAndSavedOnResume()
    {
        using var play = Missions.Flying(1);
        play.Do("tap pauseButton");
        Assert.True(play.Stats.paused);
        Assert.Equal(0, play.Stats.gameState);
        Assert.Equal(0, Time.timeScale);
        Assert.True(play.Shows("resumeButton"));
        play.Do("tap orthogonalOn", "tap joystickOn", "tap musicOn");
        // Camera choices wait for resume: closeCam stays on until then, when the orthogonal choice
        // switches to farCam.
        Assert.True(play.Find<Camera>("closeCam").enabled);
        play.Do("tap resumeButton");
        Assert.Equal(1, play.Stats.gameState);
        Assert.Equal(1, Time.timeScale);
        Assert.True(play.Find<Camera>("farCam").enabled);
        Assert.False(play.Find<Camera>("closeCam").enabled);
        Assert.True(play.Stats.oldJoystick);
        // Resume also saved: camera 2 for orthogonal, control 3 for joystick, music off.
        GameStatistics.DestroyInstance();
        var saved = GameStatistics.GetInstance("test");
        Assert.Equal(2, saved.currentCamSettings);
        Assert.Equal(3, saved.currentControlSettings);
        Assert.False(saved.isMusicOn);
    }
}

public class EnemyTests
{
    [Fact]
    public void EnemyJetsFallToTwoMissilesAndCountAsKills()
    {
        using var play = Missions.Flying(1);
        // Two missile hits bring down an enemy jet, which counts both as a primary target and as a
        // jet; the targetDestroyed message clears within a second.
        Combat.ShootDown(play, "enemyJet_0Plane");
        Assert.Null(GameObject.Find("enemyJet_0Plane"));
        Assert.Equal(1, play.Stats.NumberOfPrimaryTargetsDestroyed);
        Assert.Equal(1, play.Stats.numberOfJetsDestroyed);
        Assert.Equal(2, play.Stats.numberOfMissilesHit_);
        Assert.True(play.Shows("targetDestroyed"));
        play.Do("wait 1");
        Assert.False(play.Shows("targetDestroyed"));
    }
}

public class EndOfMissionTests
{
    [Fact]
    public void AccomplishedMissionShowsTheScoreSavesItAndNextLevelLoadsTheNextScene()
    {
        using var play = Missions.Flying(1);
        // Signed in so that the score goes to the leaderboard.
        gameServicesManager.getInstance().authenticateUser();
        Combat.ShootDown(play, "enemyJet_0Plane");
        Combat.ShootDown(play, "enemyJet_1Plane");
        // Both level 1 targets down: within two frames the mission is accomplished.
        play.Do("frames 2");
        Assert.Equal(3, play.Stats.gameState);
        Assert.Equal("Mission Complete", play.Find<GUIText>("levelCompleteText").text);
        Assert.True(play.Shows("missionAccomplishedScreen") && play.Shows("nextLevel") && play.Shows("playAgain"));
        // Three seconds later the score is final: above 2000, shown, kept as high score and
        // reported.
        play.Do("wait 3");
        int score = play.Stats.endingScore;
        Assert.True(score > 2000);
        Assert.Equal(score.ToString(), play.Find<GUIText>("totalScore").text);
        Assert.Equal(score, play.Stats.GetHighScore());
        Assert.Contains($"[games] score {score} -> HIGH_SCORE_LEADERBOARD_ID", play.Trace);
        // Next level from Level1 loads Level2 and logs only the next level click.
        play.Do("tap nextLevel");
        Assert.Equal("Level2", Application.loadedLevelName);
        Assert.Contains("[analytics] NextLevelClicked on Level1", play.Trace);
        Assert.DoesNotContain("PlayAgainClicked", play.Trace);
    }

    [Fact]
    public void FailedMissionOffersRetryAndTheMainMenu()
    {
        using (var play = Missions.Flying(2))
        {
            play.Do("wait 3"); // a car is locked on first
            // After a crash the level is failed, gameState 4, with retry and main menu offered;
            // retry reloads Level2 at calibration, gameState -1.
            Missions.Crash(play);
            Assert.Equal(4, play.Stats.gameState);
            Assert.Equal("Mission Failed \n Your Dead!!!", play.Find<GUIText>("levelCompleteText").text);
            Assert.True(play.Shows("retry") && play.Shows("mainMenu"));
            play.Do("tap retry");
            Assert.Equal("Level2", Application.loadedLevelName);
            Assert.Equal(-1, play.Stats.gameState);
        }
        using (var play = Missions.Flying(2))
        {
            Missions.Crash(play);
            play.Do("tap mainMenu");
            Assert.Equal("MainMenu", Application.loadedLevelName);
        }
        using (var play = Missions.Flying(4))
        {
            Missions.Crash(play);
            // On level 4 the same retry comes from the keys: right, then b.
            play.Do("key right", "key b");
            Assert.Equal("Level4", Application.loadedLevelName);
            Assert.Equal(-1, play.Stats.gameState);
        }
    }

    [Fact]
    public void LevelFourEndsWithItsComicPages()
    {
        using var play = Missions.Flying(4);
        // Crossing level 4's border trigger sets level4BorderCrossed and fires an enemy missile;
        // two seconds later the comic book opens.
        var border = GameObject.Find("borderTrigger").transform;
        GameObject.FindGameObjectWithTag("PlayerPlane").transform.position = border.position;
        play.Do("frames 3");
        Assert.True(play.Stats.level4BorderCrossed);
        Assert.NotNull(GameObject.Find("EnemyMissile(Clone)"));
        play.Do("wait 2");
        Assert.True(play.Shows("comicBook"));
        // Three pages are turned, each with a tap on next and 1.1 seconds; joystick button 14 then
        // closes the comic onto the accomplished screen.
        for (int page = 0; page < 3; page++) play.Do("tap next", "wait 1.1");
        play.Do("key joystick 1 button 14");
        Assert.True(play.Shows("missionAccomplishedScreen"));
        Assert.False(play.Shows("comicBook"));
    }
}

public class HudTests
{
    [Fact]
    public void CountdownShowsTheTimeLeftAndTimeUpEndsTheMission()
    {
        using (var play = new Play(1))
        {
            // If 70 of the 80 seconds are left the text reads "Time  -  1:10"; seconds are not
            // padded, so 65 left would read 1:5, and secondsRemaining holds only the seconds part,
            // here 10.
            GameObject.Find("GameManager").GetComponent<Comunicator>().primarySeconds = 80;
            play.Do("tap calibrateButton", "tap skip", "wait 10");
            int left = 80 - (int)Time.timeSinceLevelLoad;
            Assert.Equal($"Time  -  {left / 60}:{left % 60}", play.Find<GUIText>("topRightMessage").text);
            Assert.Equal(left % 60, play.Stats.secondsRemaining);
        }
        using (var play = new Play(8))
        {
            // On level 8 time up fails the mission at once, sets launchScud and leaves a total
            // score of 0.
            GameObject.Find("GameManager").GetComponent<Comunicator>().primarySeconds = 5;
            play.Do("tap calibrateButton", "tap skip", "wait 6");
            Assert.True(play.Stats.launchScud);
            Assert.Equal(4, play.Stats.gameState);
            Assert.Equal("Mission Failed : Time's Up", play.Find<GUIText>("levelCompleteText").text);
            play.Do("wait 1");
            Assert.Equal("0", play.Find<GUIText>("totalScore").text);
        }
        using (var play = new Play(1))
        {
            // On level 1 time up first plays the scud launch: smoke, the launch camera, controls
            // hidden; the failure text follows within 170 seconds.
            GameObject.Find("GameManager").GetComponent<Comunicator>().primarySeconds = 5;
            play.Do("tap calibrateButton", "tap skip", "wait 6");
            Assert.True(GameObject.Find("scudSmoke") != null);
            Assert.True(play.Find<Camera>("endingCamScudLaunch").enabled);
            Assert.False(play.Stats.showControls);
            play.Do("wait 170");
            Assert.Equal("Mission Failed : Time's Up", play.Find<GUIText>("levelCompleteText").text);
        }
    }

    [Fact]
    public void RadarIndicatorsAndCameraShakeFollowTheFlight()
    {
        using var play = Missions.Flying(1);
        var player = GameObject.FindGameObjectWithTag("PlayerPlane").transform;
        // An enemy 100 units ahead draws exactly one blip_0 and the radar background, and shows
        // its indicator.
        GameObject.Find("enemyJet_0Plane").transform.position = player.position + new Vector3(0, 0, 100);
        play.Do("frames 1");
        Assert.Single(GUI.draws, d => d.StartsWith("texture blip_0"));
        Assert.Contains(GUI.draws, d => d.StartsWith("texture radarBG"));
        Assert.True(play.Shows("enemyJet_0Indicator"));
        // Pausing hides the indicators and disables the Radar.
        play.Do("tap pauseButton");
        Assert.False(play.Shows("enemyJet_0Indicator"));
        Assert.False(GameObject.Find("Radar").GetComponent<Radar>().enabled);
        play.Do("tap resumeButton");
        // Above and just behind the jet: ahead of the close camera, behind the cockpit one. The
        // marker stays in front of whichever camera is in use.
        play.Do("key 3");
        GameObject.Find("enemyJet_0Plane").transform.position = player.TransformPoint(new Vector3(0, 30, -5));
        play.Do("frames 1");
        Assert.True(play.Find<GUITexture>("enemyJet_0Indicator").transform.position.z > 0);
        play.Do("key 1");
        var cam = play.Find<Camera>("closeCam").transform;
        var rest = cam.localPosition;
        // Setting shakeCamera moves the close camera off its rest position within three frames.
        play.Stats.shakeCamera = true;
        play.Do("frames 3");
        Assert.NotEqual(rest, cam.localPosition);
    }
}

public class EnemyFireTests
{
    static Transform Player => GameObject.FindGameObjectWithTag("PlayerPlane").transform;

    [Fact]
    public void EnemyJetsAndTurretsHitTheJetAndAnEnemyMissileHitShakesIt()
    {
        using (var challenge = Missions.Flying(11))
        {
            // Twenty-five seconds in the challenge are enough for enemies to hit the jet.
            challenge.Do("wait 25");
            Assert.True(Player.GetComponent<Controls>().HP < 100);
        }
        using var play = Missions.Flying(1);
        // Sixty units south of turret_0 the jet takes hits within three seconds and a bullet mark
        // shows.
        Player.position = GameObject.Find("turret_0").transform.position + new Vector3(0, 0, -60);
        play.Do("wait 3");
        var controls = Player.GetComponent<Controls>();
        Assert.True(controls.HP < 100);
        Assert.True(play.Find<GUITexture>("bulletMark(Clone)").pixelInset.width > 0);
        var rig = GameObject.Find("closeCamRig").transform;
        var rest = rig.localPosition;
        int hp = controls.HP;
        // An enemy missile spawned on the jet takes at least 25 HP within two frames and shakes
        // closeCamRig.
        Object.Instantiate(GameObject.Find("enemyJet_0Plane").GetComponent<MovingEnemyScript_Test>().missile, Player.position, Quaternion.identity);
        play.Do("frames 2");
        Assert.True(controls.HP <= hp - 25);
        Assert.NotEqual(rest, rig.localPosition);
    }

    [Fact]
    public void EnemyJetsKnowWhenTheyAreChasedTurnAwayOncePerDelayAndFireAcrossTheSeam()
    {
        using (var play = Missions.Flying(1))
        {
            var jet = GameObject.Find("enemyJet_0Plane").GetComponent<MovingEnemyScript_Test>();
            // With a one second delay the jet changes course once between 1 and 1.5 seconds, and
            // chaseStartTime then holds.
            jet.chaseChangeTimeDelay = 1;
            play.Do("wait 1.5");
            float turned = jet.chaseStartTime;
            Assert.InRange(turned, 1, 1.5f);
            play.Do("frames 3");
            Assert.Equal(turned, jet.chaseStartTime);
            // Behind the jet, which heads just west of south, and just west of north of it: it is
            // chased, frame after frame.
            jet.transform.rotation = Quaternion.Euler(0, 182, 0);
            // Heading 182 and bearing 358 put the player 4 degrees off straight behind, across the
            // 0/360 wrap of the bearing.
            Player.position = jet.transform.position + Quaternion.Euler(0, 358, 0) * Vector3.forward * 40;
            for (int frame = 0; frame < 4; frame++)
            {
                play.Do("frames 1");
                Assert.Equal(jet.beingChasedDamping, jet.damping);
            }
        }
        using (var play = Missions.Flying(11))
        {
            // Nose a little down and east of north, the player a little above and west of it.
            var jet = GameObject.Find("enemyJet_1Plane").transform;
            jet.rotation = Quaternion.Euler(2, 2, 0);
            // Heading 2 and bearing 358 differ by 4 degrees across north, with pitch 2 down
            // against -2 up: within a second the jet fires a TurretBullet.
            Player.position = jet.position + Quaternion.Euler(-2, 358, 0) * Vector3.forward * 100;
            play.Do("wait 1");
            Assert.NotNull(GameObject.Find("TurretBullet(Clone)"));
        }
    }

    [Fact]
    public void IncomingMissileWarnsOnceAndItsWarningGoesWithThePlayer()
    {
        using var play = Missions.Flying(11);
        var prefab = GameObject.Find("enemyJet_0Plane").GetComponent<MovingEnemyScript_Test>().missile.GetComponent<EnemyMissileScript>();
        prefab.beep = null;
        var warning = prefab.incomingMessage;
        // The missile starts 60 units ahead of the jet, turned to face it.
        var missile = (Rigidbody)Object.Instantiate(prefab.rigidbody, Player.TransformPoint(new Vector3(0, 0, 60)), Player.rotation * Quaternion.Euler(0, 180, 0));
        missile.GetComponent<EnemyMissileScript>().target = Player;
        play.Do("frames 3");
        // Exactly one incoming warning clone shows after three frames; once the jet crashes it is
        // gone, while the prefab's own incomingMessage object stays active.
        Assert.Single(Engine.Visible<GUITexture>(), g => g.name == "incomingMessage(Clone)");
        Missions.Crash(play);
        Assert.False(play.Shows("incomingMessage(Clone)"));
        Assert.True(warning != null && warning.activeSelf);
    }

    [Fact]
    public void HelicoptersDamoclesAndTheHummerGoAboutTheirLevels()
    {
        using (var play = Missions.Flying(9))
        {
            // Level 9's helicopter is absent at first, appears within 40 seconds and stays within
            // 140 units of its station.
            Assert.Null(GameObject.Find("commanche_0"));
            play.Do("wait 40");
            var heli = GameObject.Find("commanche_0");
            Assert.NotNull(heli);
            var station = GameObject.Find("commanche_0Station").transform;
            Assert.True(Vector3.Distance(heli.transform.position, station.position) < 140);
            // The jet comes at the station from the south, where the helicopter fires.
            Player.position = station.position + new Vector3(0, -20, -150);
            // Within 25 seconds its fire lowers the jet's HP.
            play.Do("wait 25");
            Assert.True(Player.GetComponent<Controls>().HP < 100);
        }
        using (var play = Missions.Flying(5))
        {
            play.Do("wait 40");
            // By 40 seconds on level 5 the castle has taken damage.
            Assert.True(GameObject.Find("castle").GetComponent<CastleScript>().HP < 100);
            // Three missiles reach the helicopter in one step: it falls once.
            var heli = GameObject.Find("helicopter_0").transform;
            var missile = Player.GetComponent<Controls>().rightMissile;
            for (int i = 0; i < 3; i++) Object.Instantiate(missile, heli.position, Quaternion.identity);
            play.Do("frames 2");
            Assert.True(heli == null);
            // The helicopter counts as a single primary target though three missiles hit it.
            Assert.Equal(1, play.Stats.NumberOfPrimaryTargetsDestroyed);
        }
        using (var play = Missions.Flying(3))
        {
            play.Do("wait 21");
            // By 21 seconds on level 3 a scud missile is in the air; 20 more seconds without
            // stopping it fail the mission.
            Assert.NotNull(GameObject.Find("scudMissile(Clone)"));
            Assert.Equal("NORMAL", play.Find<GUIText>("altitudeMessage").text);
            play.Do("wait 20");
            Assert.Equal("Mission Failed \n Scuds reached their Target", play.Stats.missionFailMessage);
        }
        using (var play = Missions.Flying(7))
        {
            var hummer = GameObject.Find("Hummer").transform;
            play.Do("wait 8");
            // Level 7's Hummer moves past z 55 in 8 seconds, and turret_0 tracks it: in the
            // turret's space it lies ahead, off axis by less than 5 percent of the distance, about
            // 2.9 degrees.
            Assert.True(hummer.position.z > 55);
            var turret = GameObject.Find("turret_0").transform;
            var aim = turret.InverseTransformPoint(hummer.position);
            Assert.True(aim.z > 0 && Mathf.Abs(aim.x) < 0.05f * aim.z);
        }
    }
}

public class LevelScriptTests
{
    static Transform Player => GameObject.FindGameObjectWithTag("PlayerPlane").transform;

    [Fact]
    public void LevelThreeMustBeFlownLowAndItsTriggerFinishesIt()
    {
        using (var play = Missions.Flying(3))
        {
            // At height 2 the level fails at once with the spotted message.
            Player.position = new Vector3(0, 2, 0);
            play.Do("frames 2");
            Assert.Equal(4, play.Stats.gameState);
            Assert.Equal("Mission Failed \n Your Spotted", play.Stats.missionFailMessage);
        }
        using (var play = Missions.Flying(3))
        {
            var damocles = GameObject.Find("DAMOCLES").transform;
            int distance = (int)(damocles.position - Player.position).magnitude;
            // The distance indicator's number after the colon is within 2 of the real distance to
            // DAMOCLES.
            Assert.InRange(int.Parse(play.Find<GUIText>("distanceIndicator").text.Split(':')[1]), distance - 2, distance + 2);
            // Reaching level3Trigger raises DAMOCLES more than 3 units in 4 seconds and
            // accomplishes the mission.
            Player.position = GameObject.Find("level3Trigger").transform.position;
            play.Do("frames 2");
            float height = damocles.position.y;
            play.Do("wait 4");
            Assert.True(damocles.position.y > height + 3);
            Assert.Equal(3, play.Stats.gameState);
        }
    }

    [Fact]
    public void LevelEightLaunchesScudsAndFailsWhenOneHitsTheCity()
    {
        using var play = Missions.Flying(8);
        play.Do("wait 21");
        var scud = GameObject.Find("scud_0");
        Assert.NotNull(scud);
        // A scud moved onto the city fails the level within two frames.
        scud.transform.position = GameObject.Find("city").transform.position;
        play.Do("frames 2");
        Assert.Equal(4, play.Stats.gameState);
    }

    [Fact]
    public void ChallengeIntroFormationIsClearedBySkipAndWaterSplashesBelowTheJet()
    {
        using (var play = new Play(11))
        {
            // The challenge scene records level 0; calibrating starts its formation intro, and
            // skip clears formation jets and ships.
            Assert.Equal(0, play.Stats.level);
            play.Do("tap calibrateButton");
            Assert.NotNull(GameObject.Find("formationJet_1"));
            play.Do("tap skip", "frames 2");
            Assert.Null(GameObject.Find("formationJet_1"));
            Assert.Null(GameObject.Find("ship_1"));
        }
        using (var play = Missions.Flying(1))
        {
            // Flying at height 5 spawns a water splash.
            Player.position = new Vector3(0, 5, 0);
            play.Do("frames 2");
            Assert.NotNull(GameObject.Find("waterSplash"));
        }
    }

    [Fact]
    public void LevelTenPlaysItsEndingCutscene()
    {
        using var play = Missions.Flying(10);
        Assert.Null(GameObject.Find("PlayerDummy"));
        // Level 10's cutscene starts by 69 seconds with PlayerDummy and tempCam, and 2.5 seconds
        // later runs at timeScale 0.2.
        play.Do("wait 69");
        Assert.NotNull(GameObject.Find("PlayerDummy"));
        Assert.True(play.Find<Camera>("tempCam").enabled);
        play.Do("wait 2.5");
        Assert.Equal(0.2f, Time.timeScale, 3);
    }
}
