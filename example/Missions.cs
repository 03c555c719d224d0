// The mission scenes: the game manager (Comunicator, GUIManager, GameEndingManager, camera shake,
// HideEverything), the player jet with its controls, cameras, launchers and prefabs, the HUD,
// the enemies of the level with their indicators, and the level's own scripts.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Build;

public static partial class Scenes
{
    // Primary and secondary target counts per level (0 challenge, 13 survival).
    static readonly Dictionary<int, (int primary, int secondary)> targets = new Dictionary<int, (int, int)>
    {
        { 0, (30, 0) }, { 1, (2, 0) }, { 2, (2, 1) }, { 3, (1, 0) }, { 4, (1, 0) }, { 5, (3, 0) }, { 6, (1, 1) },
        { 7, (1, 0) }, { 8, (1, 0) }, { 9, (3, 0) }, { 10, (2, 0) }, { 13, (1000, 0) },
    };

    /// <summary>
    /// Builds one mission scene. Terrain, the game manager's components and the player come first.
    /// Then the manager's fields, cameras, GUI and radar are set. Enemies runs after these because
    /// it reads the far camera, the indicator holders and the stall target. Hiding comes last.
    /// </summary>
    public static void Mission(int level)
    {
        Services();
        // Level 3 is flown below the radar, under y 0: its ground lies deeper.
        float ground = level == 3 ? -60 : 0;
        // A 10-unit-thick box centred at ground - 5, so its top face lies at ground: y 0, or -60
        // on level 3.
        Body("Terrain", null, 0, ground - 5, 0, 1, "Terrain_Ground").GetComponent<BoxCollider>().size = new Vector3(6000, 10, 6000);
        var centerOfMap = Obj("centerOfMap", null, 0, 100, 0).transform;

        var manager = Obj("GameManager");
        var com = manager.AddComponent<Comunicator>();
        var gui = manager.AddComponent<GUIManager>();
        var gem = manager.AddComponent<GameEndingManager>();
        var shake = manager.AddComponent<CameraShakeScript>();
        shake.enabled = false;
        var hide = manager.AddComponent<HideEverything>();
        hide.enabled = false;

        // Placed 60 above ground. On level 3 it is 45 above -60, which gives y -15.
        var player = Player(level, centerOfMap);
        player.transform.position = new Vector3(0, ground + (level == 3 ? 45 : 60), 0);
        var controls = player.GetComponent<Controls>();

        com.level = level;
        // Survival runs 3600 s, every other level 300 s.
        com.primarySeconds = level == 13 ? 3600 : 300;
        com.secondarySeconds = 120;
        com.primaryBreifingTime = 10;
        com.secondaryBreifingTime = 5;
        (com.numberOfPrimaryTargets, com.numberOfSecondaryTargets) = targets[level];
        // By the table, only levels 2 and 6 have a secondary part.
        com.SecondaryLevelExists = com.numberOfSecondaryTargets > 0;
        com.topLeftMessageText = "Targets"; com.topRightMessageText = "Time"; com.bottomRightMessageText = "Destroy the targets";
        com.topLeftSecondMessageText = "Secondary"; com.secondaryRightMessageText = "Destroy the secondary targets";
        // The close camera hangs on a rig that the jet's own shake moves (an enemy missile hit),
        // while the game manager's shake moves the camera itself (the sound barrier).
        var rig = Obj("closeCamRig", player.transform, 0, 3, -10);
        player.GetComponent<CameraShakeScript>().camTransform = rig.transform;
        // Tagged MainCamera, so Camera.main finds this camera.
        com.closeCam = Cam("closeCam", rig.transform);
        com.closeCam.tag = "MainCamera";
        // The offset (0, 10, -30) matches the far-camera follow that Enemies adds.
        com.farCam = Cam("farCam", player.transform, 0, 10, -30);
        com.fpsCam = Cam("fpsCam", player.transform, 0, 0.5f, 1);
        foreach (var cam in new[] { com.closeCam, com.farCam }) Obj(cam.name + "Overlay", cam.transform);
        com.introCam = Cam("introCam", null, 0, 60, -60);
        com.introCam_2 = Cam("introCam_2", null, 0, 80, -80);
        // Built enabled but placed on inactive objects.
        com.endingCamScudLaunch = Cam("endingCamScudLaunch", null, 0, 40, -100, true);
        com.endingCamScudLaunch.gameObject.SetActive(false);
        com.nukeCam = Cam("nukeCam", null, 0, 200, -400, true);
        com.nukeCam.gameObject.SetActive(false);
        // Cast<Transform> lists only jetShell's direct children, which are the twelve models named
        // in Player. All of them start inactive.
        com.jets = controls.jetShell.transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
        foreach (var jet in com.jets) jet.SetActive(false);
        // These holders must exist before Enemies parents indicators under them.
        com.enemyIndicatorsPrimary = Obj("enemyIndicatorsPrimary");
        com.enemyIndicatorsSecondary = Obj("enemyIndicatorsSecondary");
        com.nuke = NukeCloud();
        com.skip = Gui("skip", 0.85f, 0.85f);

        gui.calibrateScreen = Gui("calibrateScreen", 0, 0, 1280, 720);
        gui.calibrationText = Gui("calibrationText", 0, 0.7f);
        gui.pauseButton = Gui("pauseButton", 0.95f, 0.92f);
        gui.targetDestroyed = Gui("targetDestroyed", 0.35f, 0.75f);
        // Levels 1, 2 and 5 use the scud sequence.
        gui.isScudSequence = level == 1 || level == 2 || level == 5;
        gui.scud = Body("scud", null, 0, 0, 300);
        gui.scudSmoke = Obj("scudSmoke", gui.scud.transform);
        gui.scudSmoke.SetActive(false);
        var pauseMenu = Obj("pauseMenu");
        foreach (var name in new[] { "pauseBackground", "resumeButton", "joystickOn", "tiltOn", "simulatorOn", "soundFxOn", "musicOn", "birdsEyeOn", "orthogonalOn", "firstPersonOn", "pointer" })
            typeof(GUIManager).GetField(name).SetValue(gui, Gui(name, 0, 0, 0, 0, pauseMenu.transform));
        Fill(gui);

        var results = Obj("resultScreen");
        // Every public GUITexture field except the two social buttons gets a child of
        // resultScreen, and so does every GUIText field. The social buttons are built outside it
        // and hidden separately.
        foreach (var f in typeof(GameEndingManager).GetFields())
            if (f.FieldType == typeof(GUITexture) && f.Name != "facebookButton" && f.Name != "googlePlus")
                f.SetValue(gem, Gui(f.Name, 0, 0, 0, 0, results.transform));
            else if (f.FieldType == typeof(GUIText)) f.SetValue(gem, Add<GUIText>(f.Name, results.transform));
        // Sets next's world position to viewport (0.85, 0.05).
        gem.next.transform.position = new Vector3(0.85f, 0.05f, 0);
        gem.facebookButton = Gui("facebookButton", 0, 0);
        gem.googlePlus = Gui("googlePlus", 0, 0);
        Fill(gem);
        var background = Gui("BackgroundFacebook", 0, 0, 1280, 720);
        background.enabled = false;

        com.levelCompleteText = Add<GUIText>("levelCompleteText", null, 0.4f, 0.5f);
        com.topLeftMessage = Add<GUIText>("topLeftMessage");
        com.topRightMessage = Add<GUIText>("topRightMessage");
        com.bottomRightMessage = Add<GUIText>("bottomRightMessage");
        // Fill runs only after the explicit fields are set, so they are kept.
        Fill(com);
        Fill(shake);

        var radar = Obj("Radar");
        var radarScript = radar.AddComponent<Radar>();
        // These match the tags of jets, helicopters and cars. Turrets are not listed.
        radarScript.tagFilter = new[] { "Enemy", "helicopter", "Tank" };
        radarScript.centerObject = player.transform;
        radarScript.maxDist = 500;
        Fill(radarScript);
        radar.AddComponent<DeactivateRadar>();

        Enemies(level, com, controls, player, centerOfMap, hide);

        Hide(com.introCam_2);
        foreach (var t in new Component[] { gui.pauseBackground, gui.resumeButton, gui.joystickOn, gui.tiltOn, gui.simulatorOn, gui.soundFxOn, gui.musicOn, gui.birdsEyeOn, gui.orthogonalOn, gui.firstPersonOn, gui.pointer, gui.targetDestroyed })
            t.gameObject.SetActive(false);
        // Deactivates every direct child of resultScreen whose name is not BackgroundFacebook.
        foreach (Transform t in results.transform) if (t.name != "BackgroundFacebook") t.gameObject.SetActive(false);
        Hide(gem.facebookButton, gem.googlePlus);
        Hide(controls.stallMessage, controls.outOfBoundsWarning, controls.purchaseButton, controls.purchaseCancel, controls.dontShowThisAgainButton,
            controls.purchaseHealthPopup, controls.purchaseNukePopup);
    }

    /// <summary>
    /// Builds the player jet: kinematic root, controls, launchers, guns, prefabs and HUD. Mission
    /// later moves it to its start height.
    /// </summary>
    static GameObject Player(int level, Transform centerOfMap)
    {
        var jet = Obj("PlayerPlane", null, 0, 60, 0);
        jet.tag = "PlayerPlane";
        var body = jet.AddComponent<Rigidbody>();
        body.useGravity = false; body.isKinematic = true;
        jet.AddComponent<BoxCollider>().size = new Vector3(3, 1, 4);
        jet.AddComponent<AudioListener>();
        jet.AddComponent<SmoothLookAt>().enabled = false;
        var c = jet.AddComponent<Controls>();
        jet.AddComponent<CameraShakeScript>();
        // Empty until Enemies replaces it with the level's indicators.
        jet.AddComponent<ChooseTarget>().enemyList = new GameObject[0];

        c.jetShellOuter = Obj("jetShellOuter", jet.transform);
        c.jetShell = Obj("jetShell", c.jetShellOuter.transform);
        c.jetShell.AddComponent<Animation>();
        c.jetShell.AddComponent<MeshRenderer>();
        foreach (var name in new[] { "JF-17", "EuroFighter", "F22-Raptor", "Su-47", "Mig-27", "Mig-29", "Mig-31", "Mig-21", "Su-27", "Su-34", "Su_35", "Su-39" })
            Obj(name, c.jetShell.transform);

        // Pairs at x ±1.5, ±2 and ±2.5, each set into the Controls field with the same name.
        foreach (var (name, x) in new[] { ("rightLauncher", 1.5f), ("leftLauncher", -1.5f), ("rightLauncher_2", 2f), ("leftLauncher_2", -2f), ("rightLauncher_3", 2.5f), ("leftLauncher_3", -2.5f) })
        {
            var launcher = Obj(name, jet.transform, x, -0.5f, 3);
            launcher.AddComponent<MeshRenderer>();
            typeof(Controls).GetField(name).SetValue(c, launcher);
        }
        for (int i = 0; i < 5; i++)
            typeof(Controls).GetField(i == 0 ? "launcher" : "launcher_" + i).SetValue(c, Obj("gun_" + i, jet.transform, -1 + 0.5f * i, 0, 3));
        c.crosshairPosition = Obj("crosshairPosition", jet.transform, 0, 0, 60);
        // Not a child of the jet, so it stays at world (0, -10, 0).
        c.stallTarget = Obj("stallTarget", null, 0, -10, 0).transform;
        // The stall turns the nose toward the point under the jet, as slowly as the code's own reset sets.
        var stall = jet.GetComponent<SmoothLookAt>();
        stall.target = c.stallTarget; stall.damping = 0.1f;
        // A jet not named in SetJetAttributes keeps these: missiles that turn and reach a lock-on's
        // 400 units, guns that reach.
        c.damp = 5; c.missileSpeed = 45; c.bulletSpeed = 100;
        c.centerOfMap = centerOfMap;
        c.afterBurner = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // i = 0 and 1 give x 0.3 and -0.3, 2 behind the centre.
            c.afterBurner[i] = Obj("afterBurner_" + i, jet.transform, 0.3f - 0.6f * i, 0, -2);
            c.afterBurner[i].AddComponent<MeshRenderer>();
            c.afterBurner[i].AddComponent<MoveTexture>();
        }

        var missile = Body("PlayerMissile", null, 0, 0, 0, 0.5f, "Plane_Missile");
        missile.AddComponent<ParticleRenderer>();
        var ms = missile.AddComponent<MissileScript>();
        var mrb = missile.AddComponent<Rigidbody>(); mrb.useGravity = false;
        // The back arrow faces backward: a target that falls behind it is given up.
        Obj("backArrow", missile.transform, 0, 0, -1).transform.localEulerAngles = new Vector3(0, 180, 0);
        Obj("locator", missile.transform);
        ms.destroyAfterSeconds = 8; ms.damping = 3; ms.explosionPitch = 1;
        ms.explosion = Explosion("MissileExplosion");
        Fill(ms);
        // Both sides share the one missile prefab.
        c.rightMissile = c.leftMissile = Prefab(mrb);

        var bullet = Body("PlayerBullet", null, 0, 0, 0, 0.2f, "Plane_Bullet");
        var brb = bullet.AddComponent<Rigidbody>(); brb.useGravity = false;
        var bp = bullet.AddComponent<Bullet_Plane>();
        bp.destroyAfterSeconds = 1;
        bp.sparks = Prefab(Obj("sparks"));
        bp.sparks.AddComponent<DestroySparks>().destroyTime = 0.5f;
        bp.waterSplash = Prefab(Obj("waterSplashPrefab"));
        c.bullet = Prefab(brb);

        // The bullet and missile marks are prefabs of GUI textures made by Mark.
        c.deathParticle = Prefab(Add<ParticleSystem>("playerExplosion"));
        c.bulletMark = Prefab(Mark("bulletMark", false).transform);
        c.missileMark = Prefab(Mark("missileMark", true).transform);

        c.moveJoystick = Gui("moveJoystick", 0.05f, 0.08f, 128, 128).gameObject.AddComponent<Joystick>();
        c.joystickBackground = Gui("joystickBackground", 0.03f, 0.05f);
        c.fireButton = Gui("fireButton", 0.85f, 0.05f);
        c.missileButton = Gui("missileButton", 0.85f, 0.3f);
        c.nukeButton = Gui("nukeButton", 0.58f, 0.05f);
        c.healthBar = Gui("healthBar", 0.02f, 0.45f);
        c.healthBarBackground = Gui("healthBarBackground", 0.02f, 0.45f);
        c.stallMessage = Gui("stallMessage", 0.43f, 0.6f);
        c.outOfBoundsWarning = Gui("outOfBoundsWarning", 0.37f, 0.4f);
        c.purchaseHealthPopup = Gui("purchaseHealthPopup", 0.23f, 0.3f);
        c.purchaseNukePopup = Gui("purchaseNukePopup", 0.23f, 0.3f);
        c.purchaseButton = Gui("purchaseButton", 0.3f, 0.33f);
        c.purchaseCancel = Gui("purchaseCancel", 0.55f, 0.33f);
        c.dontShowThisAgainButton = Gui("dontShowThisAgainButton", 0.42f, 0.45f);
        c.healthCountText = Add<GUIText>("healthCountText");
        // Fill creates damageSmoke and soundBarrier, so the next two lines must follow it.
        Fill(c);
        c.damageSmoke.SetActive(false);
        c.soundBarrier.SetActive(false);
        return jet;
    }

    /// <summary>
    /// A GUI texture at viewport (0, 0) whose BulletMark uses fadeTime 2 and decreaseConstant 0.02.
    /// </summary>
    static GUITexture Mark(string name, bool missile)
    {
        var mark = Gui(name, 0, 0);
        var script = mark.gameObject.AddComponent<BulletMark>();
        script.isMissile = missile; script.isRandomeSize = true; script.fadeTime = 2; script.decreaseConstant = 0.02f;
        return mark;
    }

    /// <summary>
    /// An empty object with SmoothLookAt and a DestroySparks time of 2, made into a prefab.
    /// </summary>
    static GameObject Explosion(string name)
    {
        var explosion = Obj(name);
        explosion.AddComponent<SmoothLookAt>();
        explosion.AddComponent<DestroySparks>().destroyTime = 2;
        return Prefab(explosion);
    }

    static GameObject NukeCloud()
    {
        // Placed at z 300 and left inactive after Fill.
        var nuke = Obj("nuke", null, 0, 0, 300);
        var script = nuke.AddComponent<Nuke>();
        script.DelayTime = 1;
        Fill(script);
        nuke.SetActive(false);
        return nuke;
    }
}
