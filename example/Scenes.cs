// The host's scene list, built in code: 0 "MainMenu", 1-10 the campaign levels, 11 the challenge
// (level 0) and 12 survival (level 13). Each scene holds the objects that carry the game's
// scripts, placed and wired as the inspector would; the rest are blanks.
using System;
using UnityEngine;
using static Build;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.ClearScenes();
        Engine.AddScene("MainMenu", MainMenu);
        // Copying the loop counter into level gives each lambda its own value; a for loop shares
        // one i across iterations, so capturing i directly would make every campaign scene call
        // Mission(11), the value i holds once the loop ends.
        for (int i = 1; i <= 10; i++) { int level = i; Engine.AddScene("Level" + i, () => Mission(level)); }
        Engine.AddScene("Challenge", () => Mission(0));
        Engine.AddScene("Survival", () => Mission(13));
    }

    /// <summary>The plug-in objects that the scripts look up by name or instance.</summary>
    static void Services()
    {
        // Services must run before the menu wiring below, because the menu looks up FacebookObject
        // by name.
        Add<GoogleAnalytics>("GoogleAnalytics");
        Add<gameServicesInitializer>("gameServicesInitializer");
        Add<Moga_ControllerManager>("MogaControllerManager");
        var fb = Obj("FacebookObject");
        fb.AddComponent<FacebookIntegration>();
        var test = fb.AddComponent<testcode>();
        test.button = Gui("facebookLoginButton", 0.1f, 0.94f, 80, 36);
        test.button2 = Gui("facebookShareButton", 0.18f, 0.94f, 80, 36);
    }

    public static void MainMenu()
    {
        Services();
        // Only ChartboostInitializer has a by-name guard, so an object of that name already in the
        // scene is kept rather than doubled; the Services objects are added unguarded each time
        // MainMenu runs.
        if (GameObject.Find("ChartboostInitializer") == null) Add<ChartboostInitializer>("ChartboostInitializer");
        // The banner's list holds a single image, made as a child of the banner's own transform so
        // it moves and hides with it.
        var ads = Add<AddController>("adBanner", null, 0.3f, 0.02f);
        ads.list = new[] { Gui("adBannerImage", 0.3f, 0.02f, 400, 60, ads.transform).gameObject };

        var menu = Obj("MainMenu");
        var mm = menu.AddComponent<MainMenuGuiManager>();
        var ms = menu.AddComponent<MainMenuSettingsScript>();
        // The settings script starts disabled; only its fields are set up here.
        ms.enabled = false;
        // This lookup finds the object made in Services, so calling Services later would leave
        // FBObject null.
        mm.FBObject = GameObject.Find("FacebookObject");

        // The level strip starts at x 22.2, where Back puts it again.
        mm.menuCam = Cam("menuCam", null, 22.2f, 0, -10, true);
        // The MainCamera tag lets scripts that look up the main camera by tag find the menu
        // camera.
        mm.menuCam.tag = "MainCamera";
        ms.main = mm.menuCam;
        // The hangar rig hangs the camera off the pivot: the arm is tilted to 340 degrees about x,
        // and the camera sits 12 units back along the arm, so it swings with the pivot.
        var pivot = Body("pivot", null, 0, 0, 100);
        mm.pivot = pivot.transform;
        var arm = Obj("cameraArm", mm.pivot);
        arm.transform.localEulerAngles = new Vector3(340, 0, 0);
        mm.hangarCam = Cam("hangarCam", arm.transform, 0, 0, -12);
        mm.newJets = new GameObject[12];
        // All twelve jets are parented to the pivot; the loop near the end hides 1 to 11, leaving
        // newJet_0 as the one shown first.
        for (int i = 0; i < 12; i++) mm.newJets[i] = Body("newJet_" + i, mm.pivot);

        // The mode and level models: children 0-9 the campaign levels, 10-12 challenge, campaign, survival.
        var models = Obj("levelModels", null, 22.2f, 0, 0);
        mm.levelModels = models;
        mm.obj = models.transform;
        // Level models are spaced 2 apart from x -9 + 2 * i, so i 0 gives -9 and i 9 gives 9. Each
        // starts hidden, while the three mode models below stay active under a parent that is
        // hidden as a whole.
        for (int i = 0; i < 10; i++) Body("levelModel_" + (i + 1), models.transform, -9 + 2 * i, -2.5f, 0, 1.5f).SetActive(false);
        Body("challengeModel", models.transform, -4, -2.5f, 0, 1.5f);
        Body("campaignModel", models.transform, 0, -2.5f, 0, 1.5f);
        Body("survivalModel", models.transform, 4, -2.5f, 0, 1.5f);
        models.SetActive(false);
        mm.levelSelectionBackGround = Obj("levelSelectionBackGround");
        Obj("levelSelectionPlane", mm.levelSelectionBackGround.transform).AddComponent<MeshRenderer>();

        var tiles = Obj("levelObjects");
        mm.levelObjects = tiles;
        // Two rows of five tiles: the column is i % 5, so x runs 0.05, 0.22, 0.39, 0.56, 0.73;
        // levels 1-5 sit at y 0.72 and levels 6-10 at 0.55.
        for (int i = 0; i < 10; i++) Gui("level" + (i + 1), 0.05f + 0.17f * (i % 5), i < 5 ? 0.72f : 0.55f, 120, 100, tiles.transform);
        tiles.SetActive(false);

        mm.back = Gui("back", 0.85f, 0.88f);
        mm.likeUs = Gui("likeUs", 0.7f, 0.16f);
        mm.addsWillBeRemovedMessage = Gui("addsWillBeRemovedMessage", 0.25f, 0.82f);
        mm.healthButton = Gui("healthButton", 0.02f, 0.62f);
        mm.arrowLeft = Gui("arrowLeft", 0.3f, 0.45f);
        mm.arrowRight = Gui("arrowRight", 0.62f, 0.45f);
        mm.arrowUp = Gui("arrowUp", 0.46f, 0.75f);
        mm.arrowDown = Gui("arrowDown", 0.46f, 0.12f);
        mm.zoomIn = Gui("zoomIn", 0.92f, 0.5f);
        mm.zoomOut = Gui("zoomOut", 0.92f, 0.4f);
        mm.artilleryBackground = Gui("artilleryBackground", 0.2f, 0.2f);
        mm.artilleryPrices = Gui("artilleryPrices", 0.62f, 0.25f);
        mm.nukePurchaseButton = Gui("nukePurchaseButton", 0.25f, 0.62f);
        mm.missilePurchaseButton = Gui("missilePurchaseButton", 0.25f, 0.47f);
        mm.gunPurchaseButton = Gui("gunPurchaseButton", 0.25f, 0.32f);
        mm.healthBackground = Gui("healthBackground", 0.2f, 0.2f);
        mm.healthPackButton = Gui("healthPackButton", 0.25f, 0.62f);
        mm.healthBagButton = Gui("healthBagButton", 0.25f, 0.47f);
        mm.healthCartonButton = Gui("healthCartonButton", 0.25f, 0.32f);
        mm.rightNextJet = Gui("rightNextJet", 0.9f, 0.45f);
        mm.leftNextJet = Gui("leftNextJet", 0.05f, 0.45f);
        mm.statsScreen = Gui("statsScreen", 0.35f, 0.6f);
        mm.purchaseButtonJets = Gui("purchaseButtonJets", 0.42f, 0.1f);
        mm.yesJet = Gui("yesJet", 0.3f, 0.2f);
        mm.noJet = Gui("noJet", 0.55f, 0.2f);
        mm.migPack = Gui("migPack", 0.08f, 0.3f);
        mm.flankerPack = Gui("flankerPack", 0.08f, 0.3f);
        mm.jetNames = Add<GUIText>("jetNames", null, 0.4f, 0.9f);
        mm.mogaButton = Gui("mogaButton", 0.75f, 0.05f);
        mm.loadingScreen = Gui("loadingScreen", 0, 0);
        mm.loading = Gui("loading", 0.35f, 0.1f);
        mm.closeGameMenu = Obj("closeGameMenu");
        mm.closeGame = Gui("closeGame", 0.2f, 0.3f, 0, 0, mm.closeGameMenu.transform);
        mm.yes = Gui("yes", 0.3f, 0.35f, 0, 0, mm.closeGameMenu.transform);
        mm.no = Gui("no", 0.55f, 0.35f, 0, 0, mm.closeGameMenu.transform);
        for (int i = 1; i <= 3; i++)
        {
            // The fields are set by name through reflection, so MainMenuGuiManager needs public
            // fields gun_1..gun_3 and missile_1..missile_3; GetField gives null for a missing one,
            // and SetValue on it throws. Guns stack at y 0.34, 0.38, 0.42 and missiles at 0.49,
            // 0.53, 0.57.
            typeof(MainMenuGuiManager).GetField("gun_" + i).SetValue(mm, Gui("gun_" + i, 0.8f, 0.3f + 0.04f * i));
            typeof(MainMenuGuiManager).GetField("missile_" + i).SetValue(mm, Gui("missile_" + i, 0.8f, 0.45f + 0.04f * i));
        }
        Fill(mm);
        mm.mogaButton.enabled = false;
        // This runs after Fill(mm), since that is the first point where the field is read here.
        mm.mainMenuBackground.transform.position = new Vector3(0, 0, -1);

        // The settings panel, shown by the settings button.
        mm.guiGameObject = Obj("settingsPanel");
        // Each public GUITexture field of the settings script gets a texture named after the
        // field, under the settings panel; other field types are left for Fill(ms).
        foreach (var f in typeof(MainMenuSettingsScript).GetFields())
            if (f.FieldType == typeof(GUITexture)) f.SetValue(ms, Gui(f.Name, 0, 0, 0, 0, mm.guiGameObject.transform));
        Fill(ms);
        // The panel is hidden only after it has been filled, so everything under it starts hidden
        // along with it.
        mm.guiGameObject.SetActive(false);

        Hide(mm.instructionsScreen, mm.aboutUsScreen, mm.back, mm.addsWillBeRemovedMessage, mm.healthButton,
            mm.artilleryBackground, mm.artilleryPrices, mm.nukePurchaseButton, mm.missilePurchaseButton, mm.gunPurchaseButton,
            mm.healthBackground, mm.healthPackButton, mm.healthBagButton, mm.healthCartonButton,
            mm.stockButton, mm.camoflaugeButton, mm.stylizedButton, mm.stock_original, mm.stock_Red, mm.stock_Green, mm.stock_Blue,
            mm.camo_Desert, mm.camo_Forest, mm.camo_Sea, mm.camo_Snow, mm.style_Dark, mm.style_Death, mm.style_Scarlet, mm.purchaseButton,
            mm.gun_1, mm.gun_2, mm.gun_3, mm.missile_1, mm.missile_2, mm.missile_3, mm.arrowLeft, mm.arrowRight, mm.arrowUp, mm.arrowDown,
            mm.zoomIn, mm.zoomOut, mm.loadingScreen, mm.loading, mm.graphicsPopup, mm.overlay, mm.rightNextJet, mm.leftNextJet,
            mm.statsScreen, mm.purchaseButtonJets, mm.migPack, mm.flankerPack, mm.yesJet, mm.noJet, mm.jetNames, mm.loggedIn);
        mm.closeGameMenu.SetActive(false);
        // The loop starts at 1, so newJets[0] stays active.
        for (int i = 1; i < 12; i++) mm.newJets[i].SetActive(false);
    }
}
