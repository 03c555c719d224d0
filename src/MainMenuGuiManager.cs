/*
 * Runs the main menu scene. Start sizes every GUITexture as a fraction of the screen, and each
 * LateUpdate tests the first Moga_Input touch against the visible buttons. The integers menuState
 * and, inside the hangar, hangarState are the state all handlers share, so a tap acts only when
 * they match its button's screen. Root buttons open the level list, instructions, about, settings
 * and the hangar, whose artillery, health and jet screens buy through stats.PurchaseProduct; level
 * picks go through LoadLevel. MogaMenus repeats the taps for a controller using highlighted item
 * ids, and BackButtonPressedMainUI unwinds the open screen, saving settings or the chosen jet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuGuiManager : MonoBehaviour
{
	/// <summary>
	/// Shared game data from GameStatistics: purchase flags, upgrade levels, the saved jet id,
	/// sound settings and the controller status. Start loads it before any handler reads it.
	/// </summary>
	private GameStatistics stats;

    /// <summary>
    /// Holds the FacebookIntegration component that LateUpdate polls for login state on every frame
    /// while the facebook button's object is active.
    /// </summary>
    public GameObject FBObject;


    /// <summary>
    /// Found by object name in Start. When the object and its component are present, their
    /// player-one key codes and axis names are copied into the fields below.
    /// </summary>
    private Moga_ControllerManager mogaManagerScript;
    private GameObject mogaManagerObject;

    /// <summary>
    /// Controller bindings copied in Start from Moga_ControllerManager's player-one settings; they
    /// keep their defaults when that manager is not found.
    /// </summary>
    private KeyCode aButtonKeyCode, bButtonKeyCode, xButtonKeyCode, yButtonKeyCode, l1Button, r1Button;
    private string l2Axis, r2Axis;

    /// <summary>
    /// Jet index previewed on the jets screen. It starts at stats.slectedJetId and moves with the
    /// arrows, wrapping over newJets. It is written back to stats only when Back closes the jets
    /// screen and the jet is owned.
    /// </summary>
    private int jetId;
    /// <summary>
    /// Turntable for the jet models. The left and right arrows spin it about Y by one degree per
    /// frame, and its first child is the part that the up and down arrows tilt about X.
    /// </summary>
    public Transform pivot;

    public Camera menuCam;
    public Camera hangarCam;

    /// <summary>
    /// Camera that every rectangle hit test uses to turn viewport positions into pixels. It is
    /// menuCam except while the hangar is open, when it is hangarCam. The FOV keys in OnGUI also
    /// change it.
    /// </summary>
    private Camera currentCamera;
    public Transform JF_17;

    //Touch Detection
    private Vector2 StartPos;
    private Vector3 touchPosition;
    private Vector3 previousTouchPosition;

    int SwipeID = -1;
    private float minMovement = 20f;



    /// <summary>
    /// Its x position is put back to 22.2 when Back leaves the campaign list.
    /// </summary>
    public Transform obj;
    private Vector3 objectPosition;
    private bool moving;
    /// <summary>
    /// Level model under the touch when it began. TouchDetection compares it with end, the model
    /// under the touch when it lifted, and stores in endRacastCheck whether the two matched.
    /// </summary>
    private GameObject go;
    private GameObject end;
    private bool endRacastCheck;
    /// <summary>
    /// Point on a circle of radius 2, computed by CicularPath from horizontalSliderValue.
    /// </summary>
    float x;
    float y;
  
	//guiTextures...

	//Common
	public GUITexture arrowLeft;
	public GUITexture  arrowRight;
	public GUITexture  arrowUp;
    public GUITexture arrowDown;

	public GUITexture  zoomIn;
	public GUITexture zoomOut;

	public GUITexture mainMenuBackground;
	public GUITexture newGameButton;
	public GUITexture hangarButton;
	public GUITexture instructionsButton;
	public GUITexture aboutUsButton;

	public GUITexture instructionsScreen;
	public GUITexture aboutUsScreen;

	public GUITexture back;

	//CampaignLevelSelected
	public GameObject levelSelectionBackGround;
	public GameObject levelModels;

	/// <summary>
	/// Which screen is open: 0 root, 1 level list, 2 instructions, 3 about, 4 hangar, 5 campaign
	/// list, -2 settings. Every tap handler checks it before acting.
	/// </summary>
	private int menuState;
	/// <summary>
	/// Hangar panel while menuState is 4: 0 base view, 1 artillery, 3 health, 5 jets. restartHangar
	/// sets it to 0 and hides all panels, and then a panel method sets its own value.
	/// </summary>
	private int hangarState;

	//Hangar...
	public GUITexture addsWillBeRemovedMessage;


    //Health
    public GUITexture healthButton;
    public GUITexture artilleryBackground;
    public GUITexture artilleryPrices;
    public GUITexture nukePurchaseButton;

    public GUITexture healthBackground;
    public GUITexture healthPackButton;
    public GUITexture healthBagButton;
    public GUITexture healthCartonButton;

    public GUITexture stockButton;
    public GUITexture camoflaugeButton;
    public GUITexture stylizedButton;

    public GUITexture stock_original;
    public GUITexture stock_Red;
    public GUITexture stock_Green;
    public GUITexture stock_Blue;

    public GUITexture camo_Desert;
    public GUITexture camo_Forest;
    public GUITexture camo_Sea;
    public GUITexture camo_Snow;

    public GUITexture style_Dark;
    public GUITexture style_Death;
    public GUITexture style_Scarlet;

    public GUITexture purchaseButton;
    public GUITexture missilePurchaseButton;
    public GUITexture gunPurchaseButton;

    public float rotationValue;
    float deltaTouch;

    /// <summary>
    /// Euler angles of the pivot's first child, read at the top of each Hangar() call. The up and
    /// down tilt limits test its x, so OnGUI works from the value cached by the latest Hangar()
    /// call.
    /// </summary>
    private Vector3 hangarCamRotation;

    public Texture[] planeTextureList;
    public Material planeMaterial;

    public GUITexture gun_1;
    public GUITexture gun_2;
    public GUITexture gun_3;

    public GUITexture missile_1;
    public GUITexture missile_2;
    public GUITexture missile_3;

    /// <summary>
    /// Set when a missile or gun upgrade is clicked. The next Hangar() call redraws the upgrade
    /// icons through SetUpgradeLevels, which clears the flag.
    /// </summary>
    public bool resetUpgradePurchases = false;

    /// <summary>
    /// Value that CicularPath turns into a point. OnGUI adds the LookHorizontal axis to it only
    /// while it lies in [0.5, 359.5]. Once a step carries it outside that range, for example 359.4
    /// + 0.8 = 360.2, the test fails and the value stops moving.
    /// </summary>
    public float horizontalSliderValue = 90f;

	public GUITexture leaderBoard;
	public GUITexture achievement;

    public GUITexture mogaButton;

    /// <summary>
    /// Textures for the settings toggle: on while the controller status is set, off otherwise.
    /// </summary>
    public Texture mogaTextureOn, mogaTextureOff;

    public AudioClip musicFile;
	public AudioSource musicFileSource;

    /// <summary>
    /// Request whose outcome checkConniction waits on to set netConnected.
    /// </summary>
    private WWW www;

    //Sounds
    public AudioClip click;
    public AudioClip purchase;
    public AudioClip backSound;

    /// <summary>
    /// Created in Start. ToggleSoundFx sets all three to volume 1 or 0, and CallLateUpdateFunction
    /// reads backSoundSource's volume as the current on or off state.
    /// </summary>
    private AudioSource clickSource;
    private AudioSource purchaseSource;
    private AudioSource backSoundSource;

    /// <summary>
    /// Hangar item id while the controller drives the hangar, 0 otherwise. Together with
    /// mogaMenuState -2, it tells Back that the settings screen is the one closing.
    /// </summary>
    private int mogaHangarState;

    //Loading
    public GUITexture loadingScreen;
    public Texture loadingTexture_1;
    public Texture loadingTexture_2;
    public Texture loadingTexture_3;
    public GUITexture loading;

    //Settings
    public GUITexture settingsButton;
    /// <summary>
    /// Settings panel. While it is active, the root buttons, achievements and leaderboard ignore
    /// taps. Opening settings activates it, and Back deactivates it.
    /// </summary>
    public GameObject guiGameObject;

    /// <summary>
    /// Set by LoadLevel. Once true, CallLateUpdateFunction stops calling MogaMenus.
    /// </summary>
    public bool levelSelected;

    //Exit Menu
    public GUITexture closeGame;
    public GUITexture yes;
    public GUITexture no;
    public GameObject closeGameMenu;
    /// <summary>
    /// While true, LateUpdate runs ExitGameMenuFunction in place of the menu handlers, so no menu
    /// button reacts until the dialog is answered.
    /// </summary>
    public bool isExitMenuActive;

    //Social
    public GUITexture facebook;
    public GUITexture overlay;
    public GUITexture likeUs;
    public float currentTouchPosition;
    public GUIText loggedIn;
    private bool showLoggedIn;
    private float loggedInStart;
    /// <summary>
    /// Set by OnApplicationPause.
    /// </summary>
    private bool leftApp;
    private bool liked;

    public GUITexture googleServices;
    public GUITexture graphicsPopup;

    //Jets
    public GUITexture rightNextJet;
    public GUITexture leftNextJet;
    /// <summary>
    /// Jet models indexed by jet id; ShowSelectedJet activates one of them. The jets screen treats
    /// ids 0-3 as needing no purchase, 4-7 as the second pack and 8-11 as the third pack.
    /// </summary>
    public GameObject[] newJets;
    public GUITexture statsScreen;
    /// <summary>
    /// Stats image for each jet id, indexed by the same jetId as newJets when the arrows move.
    /// </summary>
    public Texture[] statsScreenTexture;
    public GUITexture purchaseButtonJets;
    public GUITexture migPack;
    public GUITexture flankerPack;
    public GUITexture yesJet;
    public GUITexture noJet;
    public GUIText jetNames;

    public GameObject levelObjects;
    public float tempx;

    /// <summary>
    /// Starts true and is set by checkConniction according to whether the request ended with an
    /// error.
    /// </summary>
    private bool netConnected = true;

    /// <summary>
    /// mogaMenuState is -1 on the root, the menuState of a submenu opened by controller, or -2 once
    /// settings open; Escape and Back read it. mogaMenuItemId is the highlighted item, and
    /// decreaseId is the item last grown, which shrinks when the highlight moves.
    /// </summary>
    private int mogaMenuState = -1;
    private int mogaMenuItemId = -1;
    private int decreaseId = -1;

	/// <summary>
	/// Runs before Start, logging the menu screen when a GoogleAnalytics instance exists.
	/// </summary>
	void Awake(){
		LogScreenToGoogle("ThunderRider MainMenu");
	}

	void Start ()
	{      
        // -1 is the NeverSleep value, so the screen stays on while the menu is open.
        Screen.sleepTimeout = -1;
        // Starts a request that checkConniction waits on as a coroutine, so Start is not blocked.
        www = new WWW("www.google.com");
        StartCoroutine(checkConniction());

        // Stats must be loaded before the checks below read the language, the controller status
        // and the selected jet.
        stats = GameStatistics.GetInstance ("MainMenuGuiManager");
        stats.loadValues ();
        stats.PurchaseStartupFunctions();

        // The menu opens through menuCam, and currentCamera follows it so that hit tests match the
        // visible camera.
        hangarCam.enabled = false;
        if (stats.playerLanguage == 1) { ChangeTexturesToRussian(); }
        menuCam.enabled = true;
        currentCamera = menuCam;

        // Three one-shot sources on this object for the back, purchase and click sounds. Their
        // volumes double as the sound-effects on/off state.
        backSoundSource = gameObject.AddComponent<AudioSource>();
        backSoundSource.clip = backSound;
        backSoundSource.volume = 1f;
        backSoundSource.loop = false;

        purchaseSource = gameObject.AddComponent<AudioSource>();
        purchaseSource.clip = purchase;
        purchaseSource.volume = 1f;
        purchaseSource.loop = false;

        clickSource = gameObject.AddComponent<AudioSource>();
        clickSource.clip = click;
        clickSource.volume = 1f;
        clickSource.loop = false;

		// Hidden at start; Back hides it again when it returns to the root.
		levelSelectionBackGround.GetComponentInChildren<MeshRenderer> ().enabled = false;


        // Sizes are screen fractions, so the layout scales with resolution. pixelInset starts at
        // 0,0, so each texture's lower-left corner sits at its transform position in viewport
        // units. On 1920x1080 the root buttons below come to about 434x395 pixels (1920/4.4239,
        // 1080/2.735).
        addsWillBeRemovedMessage.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.875f), (int)(Screen.height / 6.4f));

        mainMenuBackground.pixelInset = new Rect(0, 0, (int)(Screen.width / 1f), (int)(Screen.height / 1f));
        graphicsPopup.pixelInset = new Rect(0, 0, (int)(Screen.width / 1f), (int)(Screen.height / 1f));

        newGameButton.pixelInset = new Rect(0, 0, (Screen.width / 4.4239f), (Screen.height / 2.735f));
        newGameButton.transform.position = new Vector3(0.59f, 0.53f, 0.1f);

        hangarButton.pixelInset = new Rect(0, 0, (Screen.width / 4.4239f), (Screen.height / 2.735f));
        hangarButton.transform.position = new Vector3(0.59f, 0.08f, 0.1f);

        instructionsButton.pixelInset = new Rect(0, 0, (Screen.width / 4.4239f), (Screen.height / 2.735f));
        instructionsButton.transform.position = new Vector3(0.46f, 0.31f, 0.1f);

        aboutUsButton.pixelInset = new Rect(0, 0, (Screen.width / 4.4239f), (Screen.height / 2.735f));
        aboutUsButton.transform.position = new Vector3(0.73f, 0.31f, 0.1f); 

        instructionsScreen.pixelInset = new Rect(0, 0, (int)(Screen.width / 1f), (int)(Screen.height / 1f));
        aboutUsScreen.pixelInset = new Rect(0, 0, (int)(Screen.width / 1f), (int)(Screen.height / 1f));

        // Height is taken from the screen width, so the back button keeps its shape on any aspect
        // ratio: a screen 1920 wide gives 256x110.
        back.pixelInset = new Rect(0, 0, (Screen.width / 7.5f), (Screen.width / 17.45f));


        //Hangar
        healthButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 7.1641f),(Screen.height / 4.6829f));

        //Artillery 
        artilleryBackground.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.732f), (Screen.height / 1.813f));
        artilleryPrices.pixelInset = new Rect(0, 0, (int)(Screen.width / 2.823f), (Screen.height / 2.857f));
        nukePurchaseButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2f), (Screen.height / 10f));
        missilePurchaseButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2f), (Screen.height / 10f));
        gunPurchaseButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2f), (Screen.height / 10f));

        // The health and artillery panels are nearly the same size, about 58% of the width and 55%
        // of the height. restartHangar keeps only one of them visible at a time.
        healthBackground.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.73f), (Screen.height / 1.813f));
        healthPackButton.pixelInset = new Rect(0, 0, (Screen.width / 2f), (int)(Screen.height / 9.696f));
        healthBagButton.pixelInset = new Rect(0, 0, (Screen.width / 2f), (int)(Screen.height / 9.696f));
        healthCartonButton.pixelInset = new Rect(0, 0, (Screen.width / 2f), (int)(Screen.height / 9.696f));

        stockButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 5.68f), (Screen.height / 12.8f));
        camoflaugeButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 5.68f), (Screen.height / 12.8f));
        stylizedButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 5.68f), (Screen.height / 12.8f));

        stock_original.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), (Screen.height / 4.353f));
        stock_Red.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), (Screen.height / 4.353f));
        stock_Green.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), (Screen.height / 4.353f));
        stock_Blue.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), (Screen.height / 4.353f));

        camo_Desert.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), (Screen.height / 4.353f));
        camo_Forest.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), (Screen.height / 4.353f));
        camo_Sea.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), (Screen.height / 4.353f));
        camo_Snow.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), (Screen.height / 4.353f));

        style_Dark.pixelInset = new Rect(0, 0, (int)(Screen.width / 7.384f), (Screen.height / 4.353f));
        style_Death.pixelInset = new Rect(0, 0, (int)(Screen.width / 7.384f), (Screen.height / 4.353f));
        style_Scarlet.pixelInset = new Rect(0, 0, (int)(Screen.width / 7.384f), (Screen.height / 4.353f));

        purchaseButton.pixelInset = new Rect(0, 0, (Screen.width / 8.945f), (Screen.height / 19.595f));

        // On 1920x1080 the up and down arrows come to about 162x93 and the left and right arrows
        // to about 110x137. The jets-screen arrows reuse the left and right size.
        arrowDown.pixelInset = new Rect(0, 0, Screen.width / 11.851f, Screen.height / 11.636f);
        arrowUp.pixelInset = new Rect(0, 0, Screen.width / 11.851f, Screen.height / 11.636f);

        arrowLeft.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);
        arrowRight.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);
		rightNextJet.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);
		leftNextJet.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);

        zoomIn.pixelInset = new Rect(0, 0, Screen.width / 18.823f, Screen.height / 14.382f);
        zoomOut.pixelInset = new Rect(0, 0, Screen.width / 18.823f, Screen.height / 14.382f);

        // Upgrade icons are thin strips, 128x33.75 on 1920x1080, switched on by SetUpgradeLevels.
        gun_1.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);
        gun_2.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);
        gun_3.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);

        missile_1.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);
        missile_2.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);
        missile_3.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.height / 32f);

        // Achievement and leaderboard are stacked at the left edge. For GUITextures, z only sets
        // draw order and does not move them on screen.
        achievement.pixelInset = new Rect(0, 0, Screen.width / 7.68f, Screen.height / 4.923f);
		achievement.transform.position = new Vector3 (0.01f, 0.46f, 1f);

		leaderBoard.pixelInset = new Rect(0, 0, Screen.width / 7.68f, Screen.height / 4.923f);
		leaderBoard.transform.position = new Vector3 (0.01f, 0.23f, 1f);

        mogaButton.pixelInset = new Rect(0, 0, Screen.width /5.853f, Screen.height /12.549f);

        horizontalSliderValue = 90f;

        // The loading screen fills the display. LoadLevel picks its texture and shows it together
        // with the loading label.
        loadingScreen.pixelInset = new Rect(0, 0, (int)(Screen.width / 1f), (int)(Screen.height / 1f));
        loading.pixelInset = new Rect(0, 0, (int)(Screen.width / 3.6363f), (int)(Screen.height / 12.307f));

        settingsButton.pixelInset = new Rect(0, 0, Screen.width / 8.06722f, Screen.height / 7.2727f);
        settingsButton.transform.position = new Vector3(0.01f, 0.02f, 0f);
		
        // Exit dialog panel and its yes and no buttons, which ExitGameMenuFunction tests with
        // HitTest.
        closeGame.pixelInset = new Rect(0, 0, Screen.width/1.7328f, Screen.height/2.77f);
        yes.pixelInset = new Rect(0, 0, Screen.width / 5.962f, Screen.height / 13.06f);
        no.pixelInset = new Rect(0, 0, Screen.width / 5.962f, Screen.height / 13.06f);
        
        // Width/15 is used for both sides, which keeps these icons square.
        facebook.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.width / 15f);
        facebook.transform.position = new Vector3(0.84f, 0.02f, 0f);
        
        overlay.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

       
        likeUs.pixelInset = new Rect(0, 0, Screen.width / 7.4f, Screen.height / 17.78f);

		// Screen.width/48 is integer division, so the size is already truncated before RoundToInt:
		// a screen 1000 wide gives 20, not 20.8.
		loggedIn.fontSize = Mathf.RoundToInt(Screen.width/48);


		// Music loops at volume 0.2. ToggleMusic later uses 0.3 for on and 0 for off, so the first
		// toggle changes the level.
		musicFileSource = gameObject.AddComponent <AudioSource>();

		musicFileSource.loop = true;
		musicFileSource.clip = musicFile;
		musicFileSource.volume = 0.2f;
		musicFileSource.Play();

		googleServices.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.width / 15f);
		googleServices.transform.position = new Vector3(0.92f, 0.02f, 4f);


		//Jets
		statsScreen.pixelInset = new Rect(0,0, Screen.width/3.459f, Screen.height/3.282f);

		// The jets-screen purchase button and its confirm buttons share one size. The two pack
		// images below cover most of the screen (width/1.2, height/1.333).
		purchaseButtonJets.pixelInset = new Rect(0, 0, Screen.width/5.9627f, Screen.height/13.0612f);
		yesJet.pixelInset = new Rect(0, 0, Screen.width/5.9627f, Screen.height/13.0612f);
		noJet.pixelInset = new Rect(0, 0, Screen.width/5.9627f, Screen.height/13.0612f);
		migPack.pixelInset = new Rect(0,0,Screen.width/1.2f,Screen.height/1.333f);
		flankerPack.pixelInset = new Rect(0,0,Screen.width/1.2f,Screen.height/1.333f);

		// The jet name size also follows screen width: 1920/20 gives 96.
		jetNames.fontSize = Mathf.RoundToInt(Screen.width/20f);

        // Without this object or its component, the key code fields keep their defaults and the
        // controller is not registered.
        mogaManagerObject = GameObject.Find("MogaControllerManager");

        if (mogaManagerObject != null)
        {
            mogaManagerScript = mogaManagerObject.GetComponent<Moga_ControllerManager>();

            if (mogaManagerScript != null)
            {
                Moga_Input.RegisterMogaController();

                aButtonKeyCode = mogaManagerScript.p1ButtonA;
                bButtonKeyCode = mogaManagerScript.p1ButtonB;
                xButtonKeyCode = mogaManagerScript.p1ButtonX;
                yButtonKeyCode = mogaManagerScript.p1ButtonY;
                l1Button = mogaManagerScript.p1ButtonL1;
                r1Button = mogaManagerScript.p1ButtonR1;
                l2Axis = mogaManagerScript.p1AxisL2;
                r2Axis = mogaManagerScript.p1AxisR2;
            }
        }

        // The toggle texture shows the saved status, and then the status is cleared for this run.
        // MogaMenus therefore stays idle until the settings toggle turns it on again.
        if (stats.GetMogaStatus())
        {
            mogaButton.texture = mogaTextureOn;
        }

        stats.SetMogaStatus(false);

        googleServices.enabled = true;
        // The jets-screen preview starts from the saved jet.
        jetId = stats.slectedJetId;
	}

    /// <summary>
    /// Waits for the request started in Start. Any error, such as no network, leaves netConnected
    /// false, and a finish without error sets it true.
    /// </summary>
    IEnumerator checkConniction()
    {
        yield return www;

        if (www.error != null)
        {
            netConnected = false;
        }
        else
        {
            netConnected = true;
        }
    }
	
	// Update is called once per frame
	void Update ()
	{
    }

	void  LateUpdate ()
	{
        // The level list's own button handling runs here, apart from the exit dialog check, so it
        // also runs while that dialog is open.
        if (menuState == 1)
        {
            levelsTouchDetection();
        }

        // Polled on each frame that the facebook button's object is active; the null check covers
        // a missing reference.
        if (facebook != null && facebook.gameObject.activeSelf)
        {
            FBObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn();
        }

        // The exit dialog takes all other input: while it is up, none of the menu handlers, the
        // sound sync or the Escape handling run.
        if (isExitMenuActive)
        {
            ExitGameMenuFunction();
        }
        else
        {
            CallLateUpdateFunction();
        }
    }

    public void ExitGameMenuFunction()
    {
        // Acts only on a lifted touch. Yes quits the application after logging. No cancels any
        // pending quit and hides the dialog, so CallLateUpdateFunction runs again on the next
        // frame.
        if (Moga_Input.touchCount != 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (yes.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LogScreenToGoogle("MainMenu ThunderRider_Quit");
                    Application.Quit();
                }

                if (no.HitTest(Moga_Input.GetTouch(0).position))
                {
                    Application.CancelQuit();
                    closeGameMenu.SetActive(false);
                    isExitMenuActive = false;
                }
            }
        }
    }

    /// <summary>
    /// Runs once per frame while the exit dialog is closed. The steps run in this order: controller
    /// navigation, sound sync, Escape, model picks, then one tap test per button, each guarded by
    /// menuState. A handler that changes menuState therefore switches off the later root tests in
    /// the same frame and can switch on the back test at the end.
    /// </summary>
    public void CallLateUpdateFunction()
    {
        if (stats.GetMogaStatus() && !levelSelected)
        {
            MogaMenus();
        }

        // A volume of zero stands for muted. When the saved flag and the source volume disagree,
        // the toggle brings all three effect sources into line.
        if (stats.isSoundFxOn && backSoundSource.volume <= 0)
        {
            ToggleSoundFx(true);
        }
        else if (!stats.isSoundFxOn && backSoundSource.volume > 0)
        {
            ToggleSoundFx(false);
        }

        // Same check for music, read from musicFileSource's volume.
        if (stats.isMusicOn && musicFileSource.volume <= 0)
        {
            ToggleMusic(true);
        }
        else if (!stats.isMusicOn && musicFileSource.volume > 0)
        {
            ToggleMusic(false);
        }


        if (Moga_Input.GetKeyUp(KeyCode.Escape))
        {
            // Read before any back step below, because BackButtonPressedMainUI re-enables
            // newGameButton and would make every screen look like the root.
            bool rootShown = newGameButton.enabled;
            // With controller item 5, or with item 4 on the root, the key takes no back step.
            // Otherwise a back step happens only when mogaMenuState records a screen, which the
            // controller path and the settings tap set.
            if ((mogaMenuState == -1 && mogaMenuItemId == 4) || (mogaMenuItemId == 5))
            {

            }
            else if (mogaMenuState != -1)
            {
                BackButtonPressedMainUI();
            }

            // The exit dialog only opens when the main menu buttons were showing before this press,
            // that is, on the root screen.
            if (rootShown)
            {
                closeGameMenu.gameObject.SetActive(true);
                isExitMenuActive = true;
            }
        }

        // TouchDetection checks menuState itself, so calling both every frame is harmless on other
        // screens.
        TouchDetection();
        TouchDrag();

        //Moga Toggle in Settings..
        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // On the settings screen, a lifted tap on mogaButton flips the stored controller
                // status, swaps the texture to match and saves to file right away.
                if (menuState == -2)
                {
                    if (mogaButton.HitTest(Moga_Input.GetTouch(0).position))
                    {
                        if (stats.GetMogaStatus())
                        {
                            mogaButton.texture = mogaTextureOff;
                            stats.SetMogaStatus(false);
                            stats.SaveDataToFile();
                        }
                        else if (!stats.GetMogaStatus())
                        {
                            mogaButton.texture = mogaTextureOn;
                            stats.SetMogaStatus(true);
                            stats.SaveDataToFile();
                        }
                    }
                }
            }
        }
           

        // The root taps below are skipped while the settings panel is active, so its controls
        // cannot reach buttons drawn underneath it.
        if (guiGameObject != null && !guiGameObject.activeSelf)
        {
            //LeaderBoard..
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 0)
                    {
                        if (leaderBoard.HitTest(Moga_Input.GetTouch(0).position))
                        {
                            PressLeaderBoardButton();
                        }
                    }
                }
            }
        }

        if (guiGameObject != null && !guiGameObject.activeSelf)
        {
            //Achievements..
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 0)
                    {
                        if (achievement.HitTest(Moga_Input.GetTouch(0).position))
                        {
                            PressAchievementButton();
                        }
                    }
                }
            }
        }

        if (Moga_Input.touchCount > 0)
        {
            //Settings in the main menu bottom left corner...
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (menuState == 0)
                {
                    // Manual rectangle test: the touch must fall strictly inside the texture's
                    // pixel rect, whose corner is its viewport position converted to pixels. For a
                    // full-screen camera on 1920x1080, the settings corner (0.01, 0.02) maps to
                    // (19.2, 21.6) and the width is about 238, so x must lie between 19.2 and
                    // 257.2.
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(settingsButton.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(settingsButton.transform.position).x + settingsButton.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(settingsButton.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(settingsButton.transform.position).y + settingsButton.pixelInset.height)
                                {
                                    // Item -1 drops any controller highlight. This test has no
                                    // guiGameObject guard and relies on menuState 0 alone.
                                    mogaMenuState = -2;
                                    mogaMenuItemId = -1;
                                    SettingsButtonPressed();

                                    guiGameObject.SetActive(true);
                                    gameObject.GetComponent<MainMenuSettingsScript>().enabled = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        // Same rectangle test as settings. After OpenNewGameMenu sets menuState 1, the later tests
        // that need menuState 0 no longer pass in this frame.
        if (guiGameObject != null && !guiGameObject.activeSelf)
        {
            //NewGameButton..
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 0)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(newGameButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(newGameButton.transform.position).x + newGameButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(newGameButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(newGameButton.transform.position).y + newGameButton.pixelInset.height)
                                    {
                                        OpenNewGameMenu();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        //Login To Google
        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // googleServices is disabled on every screen but the root, so this test needs no
                // menuState check.
                if (googleServices.enabled)
                {
                    if (googleServices.HitTest(Moga_Input.GetTouch(0).position))
                    {
                        if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            LogScreenToGoogle("MainMenu Settings LoginToGoogleServicesClicked");
                            gameServicesManager.getInstance().authenticateUser();
                        }
                    } 
                }
            }
        }

        if (guiGameObject != null && !guiGameObject.activeSelf)
        {
            //InstructionButton..
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 0)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).x + instructionsButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).y + instructionsButton.pixelInset.height)
                                    {
                                        InstructionsButtonPressed();                                       
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }

        if (guiGameObject != null && !guiGameObject.activeSelf)
        {
            //AboutUsButton..
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 0)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).x + aboutUsButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).y + aboutUsButton.pixelInset.height)
                                    {
                                        AboutUsButtonPressed();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        if (guiGameObject != null && !guiGameObject.activeSelf)
        {
            //HangarButton..
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 0)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(hangarButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(hangarButton.transform.position).x + hangarButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(hangarButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(hangarButton.transform.position).y + hangarButton.pixelInset.height)
                                    {
                                        HangarButtonPressed();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        //BackButton..
        if (Moga_Input.touchCount > 0)
        {
            // Any screen other than the root answers the back button. This test runs after the
            // root tests, so it also sees a menuState changed by a tap handled above in the same
            // frame.
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (menuState != 0)
                {
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(back.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(back.transform.position).x + back.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(back.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(back.transform.position).y + back.pixelInset.height)
                                {
                                    BackButtonPressedMainUI();
                                }
                            }
                        }
                    }
                }
            }
        }

        // Hangar input runs last, and only while the hangar screen is open.
        if (menuState == 4)
        {
            Hangar();
        }
	}

    /// <summary>
    /// Runs every frame on the hangar screen. It refreshes the upgrade icons if a purchase flagged
    /// them, caches the tilt angle, then tests the held arrows and the panel buttons of the current
    /// hangarState.
    /// </summary>
    void Hangar()
    {
        // Kept off each frame so the settings toggle never shows over the hangar.
        mogaButton.enabled = false;
        if (resetUpgradePurchases)
        {
            SetUpgradeLevels();
        }

        hangarCamRotation = pivot.GetChild(0).eulerAngles;

        if (hangarState == 0)
        {
            healthButton.gameObject.SetActive(true);
            // The rotation arrows appear only when the saved jet is 0 and the base view is open;
            // other jets show the health button alone.
            if (stats.slectedJetId == 0)
            {
                ToggleRotationButtons(true);
            }
        }

        //Adds Removed Message in Hangar...
        if (hangarState == 0 && menuState == 4)
        {
            addsWillBeRemovedMessage.gameObject.SetActive(true);
        }
        else
        {
            addsWillBeRemovedMessage.gameObject.SetActive(false);
        }

        if (Moga_Input.touchCount > 0)
        {
            // Arrows act on a held, unmoving touch, so the model turns one degree on every frame
            // the finger stays still: about 60 degrees a second at 60 frames per second.
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                if (menuState == 4)
                {
                    //Rotate Left...
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).x + arrowLeft.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).y + arrowLeft.pixelInset.height)
                                {
                                    pivot.transform.Rotate(new Vector3(0, 1, 0));
                                }
                            }
                        }
                    }
                }
            }
        }

        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                if (menuState == 4)
                {
                    //Rotate Right...
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowRight.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowRight.transform.position).x + arrowRight.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowRight.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowRight.transform.position).y + arrowRight.pixelInset.height)
                                {
                                    pivot.transform.Rotate(new Vector3(0, -1, 0));
                                }
                            }
                        }
                    }
                }
            }
        }

        if (Moga_Input.touchCount > 0)
        {

            if (Moga_Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                if (menuState == 4)
                {
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowUp.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowUp.transform.position).x + arrowUp.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowUp.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowUp.transform.position).y + arrowUp.pixelInset.height)
                                {
                                    UpArrowPressed();
                                }
                            }
                        }
                    }
                }
            }
        }

        if (Moga_Input.touchCount > 0)
        {

            if (Moga_Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                if (menuState == 4)
                {
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowDown.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowDown.transform.position).x + arrowDown.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowDown.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowDown.transform.position).y + arrowDown.pixelInset.height)
                                {
                                    DownArrowPressed();
                                }
                            }
                        }
                    }
                }
            }
        }

        // Key 1 opens the artillery panel with only the nuke button. The path through
        // ArtilleryButtonPressed also shows the missile and gun buttons and the upgrade icons.
        if (Moga_Input.GetKeyUp("1"))
        {
            restartHangar();
            hangarState = 1;
            artilleryBackground.gameObject.SetActive(true);
            artilleryPrices.gameObject.SetActive(true);
            nukePurchaseButton.gameObject.SetActive(true);
        }

		//Health_Hangar_Menu					
        if (Moga_Input.touchCount > 0)
        {
            // The health panel opens on Began rather than Ended, and the tap is ignored on the
            // jets screen, where the health button is hidden.
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (menuState == 4)
                {
                    if (hangarState != 5)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthButton.transform.position).x + healthButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthButton.transform.position).y + healthButton.pixelInset.height)
                                    {
                                        HealthButtonPressed();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Health purchases: each lifted tap on a button plays the purchase sound, logs the click
        // and asks stats to buy the matching product. What happens to the purchase is left to
        // GameStatistics.
        if (hangarState == 3)
        {
            //healthPackButton...
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).x + healthPackButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).y + healthPackButton.pixelInset.height)
                                    {
                                        purchaseSource.Play();
                                        LogScreenToGoogle("PurchaseClicked HealthPack");
                                        stats.PurchaseProduct("healthpack");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //healthBagButton...
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).x + healthBagButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).y + healthBagButton.pixelInset.height)
                                    {
                                        purchaseSource.Play();
                                        LogScreenToGoogle("PurchaseClicked HealthBag");
                                        stats.PurchaseProduct("healthbag");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //healthCartonButton...
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).x + healthCartonButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).y + healthCartonButton.pixelInset.height)
                                    {
                                        purchaseSource.Play();
                                        LogScreenToGoogle("PurchaseClicked HealthCarton");
                                        stats.PurchaseProduct("healthcarton");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        if (hangarState == 1)
        {
            //nukeProductButton
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).x + nukePurchaseButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).y + nukePurchaseButton.pixelInset.height)
                                    {
                                        purchaseSource.Play();
                                        LogScreenToGoogle("PurchaseClicked Nuke");
                                        stats.PurchaseProduct("nuke");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //missileProductButton...
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 4)
                    {
                        // Missile upgrades are bought one level at a time: level 0 buys missile_1,
                        // level 1 buys missile_2 and level 2 buys missile_3. At level 3 the tap
                        // only plays the sound and flags an icon refresh.
                        if (missilePurchaseButton.HitTest(Moga_Input.GetTouch(0).position, currentCamera))
                        {
                            purchaseSource.Play();
                            resetUpgradePurchases = true;

                            if (stats.missileUpgradeLevel == 0)
                            {
                                LogScreenToGoogle("PurchaseClicked Missile_Level_1");
                                stats.PurchaseProduct("missile_1");
                            }
                            else if (stats.missileUpgradeLevel == 1)
                            {
                                LogScreenToGoogle("PurchaseClicked Missile_Level_2");
                                stats.PurchaseProduct("missile_2");
                            }
                            else if (stats.missileUpgradeLevel == 2)
                            {
                                LogScreenToGoogle("PurchaseClicked Missile_Level_3");
                                stats.PurchaseProduct("missile_3");
                            }
                        }
                    }
                }
            }

            //GunProductButton...
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (menuState == 4)
                    {
                        // Gun upgrades start at machinegun_2 from level 1. At any other level the
                        // tap plays the sound and flags the refresh but buys nothing.
                        if (gunPurchaseButton.HitTest(Moga_Input.GetTouch(0).position, currentCamera))
                        {
                            purchaseSource.Play();
                            resetUpgradePurchases = true;

                            if (stats.gunUpdgradeLevel == 1)
                            {
                                LogScreenToGoogle("PurchaseClicked MachineGun_Level_2");
                                stats.PurchaseProduct("machinegun_2");
                            }
                            else if (stats.gunUpdgradeLevel == 2)
                            {
                                LogScreenToGoogle("PurchaseClicked MachineGun_Level_3");
                                stats.PurchaseProduct("machinegun_3");
                            }
                        }
                    }
                }
            }
        }

        // Jets screen: the arrows are ignored while the buy dialog is open. Each hit test runs for
        // any touch phase, but only a lifted touch moves the preview.
        if (hangarState == 5)
        {
            //Next Jet in Jets Screen..
            if (Moga_Input.touchCount > 0 && !yesJet.gameObject.activeSelf)
            {
                if (rightNextJet.HitTest(Moga_Input.GetTouch(0).position))
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        // Wraps at the end: with 12 jets, 11 becomes 12 and then 0. The purchase
                        // button then shows only for a pack jet whose pack is not yet owned.
                        jetId++;

                        if (jetId == newJets.Length)
                        {
                            jetId = 0;
                        }

                        statsScreen.texture = statsScreenTexture[jetId];

                        if (jetId >= 0 && jetId <= 3)
                        {
                            purchaseButtonJets.gameObject.SetActive(false);
                        }
                        else if (jetId >= 4 && jetId <= 7)
                        {
                            if (!stats.isJetPack_2_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                            }
                        }
                        else if (jetId >= 8 && jetId <= 11)
                        {
                            if (!stats.isJetPack_3_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                            }
                        }
                        
                        ShowSelectedJet(jetId);

                    }
                }

                if (leftNextJet.HitTest(Moga_Input.GetTouch(0).position))
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        // Wraps from -1 to the last jet. The pack checks are the same as for the
                        // right arrow; here the stats image is set after them, which gives the
                        // same result.
                        jetId--;

                        if (jetId < 0)
                        {
                            jetId = newJets.Length - 1;
                        }

                        if (jetId >= 0 && jetId <= 3)
                        {
                            purchaseButtonJets.gameObject.SetActive(false);
                        }
                        else if (jetId >= 4 && jetId <= 7)
                        {
                            if (!stats.isJetPack_2_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                            }
                        }
                        else if (jetId >= 8 && jetId <= 11)
                        {
                            if (!stats.isJetPack_3_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                            }
                        }

                        statsScreen.texture = statsScreenTexture[jetId];
                        ShowSelectedJet(jetId);
                    }
                }
            }

            // Purchase flow: the purchase button opens the matching pack image with yes and no.
            // Yes buys the pack and closes the dialog, and no just closes it. These checks run in
            // order within the frame, so yes and no see a dialog that the purchase button has just
            // opened.
            if (Moga_Input.touchCount > 0)
            {
                if (purchaseButtonJets.gameObject.activeSelf)
                {
                    if (purchaseButtonJets.HitTest(Moga_Input.GetTouch(0).position))
                    {
                        if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            if (jetId >= 4 && jetId <= 7)
                            {
                                migPack.gameObject.SetActive(true);
                                yesJet.gameObject.SetActive(true);
                                noJet.gameObject.SetActive(true);
                            }
                            else if (jetId >= 8 && jetId <= 11)
                            {
                                flankerPack.gameObject.SetActive(true);
                                yesJet.gameObject.SetActive(true);
                                noJet.gameObject.SetActive(true);
                            }
                        }
                    }
                }

                if (yesJet.gameObject.activeSelf)
                {
                    if (yesJet.HitTest(Moga_Input.GetTouch(0).position))
                    {
                        if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            if (jetId >= 4 && jetId <= 7)
                            {
                                // The purchase result is not waited on here. Ownership is read
                                // again from the stats pack flags the next time an arrow press or
                                // Back checks it.
                                stats.PurchaseProduct("mig_pack_1");
                                migPack.gameObject.SetActive(false);
                                flankerPack.gameObject.SetActive(false);
                                yesJet.gameObject.SetActive(false);
                                noJet.gameObject.SetActive(false);
                                LogScreenToGoogle("MainMenu_Purchase_MigPack");
                            }
                            else if (jetId >= 8 && jetId <= 11)
                            {
                                stats.PurchaseProduct("flanker_pack_1");
                                migPack.gameObject.SetActive(false);
                                flankerPack.gameObject.SetActive(false);
                                yesJet.gameObject.SetActive(false);
                                noJet.gameObject.SetActive(false);
                                LogScreenToGoogle("MainMenu_Purchase_FlankerPack");
                            }
                        }
                    }
                }

                if (noJet.gameObject.activeSelf)
                {
                    if (noJet.HitTest(Moga_Input.GetTouch(0).position))
                    {
                        if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            migPack.gameObject.SetActive(false);
                            flankerPack.gameObject.SetActive(false);
                            yesJet.gameObject.SetActive(false);
                            noJet.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }


	}



    /// <summary>
    /// Shows or hides all four tilt and spin arrows together.
    /// </summary>
    void ToggleRotationButtons(bool state)
    {
        arrowUp.gameObject.SetActive(state);
        arrowRight.gameObject.SetActive(state);
        arrowLeft.gameObject.SetActive(state);
        arrowDown.gameObject.SetActive(state);
    }

    /// <summary>
    /// Full hangar reset used when leaving to the root. It also hides the health button, which
    /// restartHangar leaves as it is.
    /// </summary>
    void resetHangar()
    {
        hangarState = 0;
        healthButton.gameObject.SetActive(false);
        restartHangar();
    }

    /// <summary>
    /// Returns the hangar to its base view: state 0, every panel and purchase button hidden, and
    /// the upgrade icons cleared. Panel methods call it first, then set their own state and show
    /// their controls.
    /// </summary>
    void restartHangar()
    {
        hangarState = 0;

        artilleryBackground.gameObject.SetActive(false);
        artilleryPrices.gameObject.SetActive(false);

        nukePurchaseButton.gameObject.SetActive(false);
        missilePurchaseButton.gameObject.SetActive(false);
        gunPurchaseButton.gameObject.SetActive(false);
        gunPurchaseButton.gameObject.SetActive(false);
        missilePurchaseButton.gameObject.SetActive(false);

        healthBackground.gameObject.SetActive(false);
        healthPackButton.gameObject.SetActive(false);
        healthBagButton.gameObject.SetActive(false);
        healthCartonButton.gameObject.SetActive(false);

        stockButton.gameObject.SetActive(false);
        camoflaugeButton.gameObject.SetActive(false);
        stylizedButton.gameObject.SetActive(false);

        ResetUpgradeLevel();
        restartSkins();
    }

    void restartSkins()
    {
        
    }

    void TouchDrag()
    {
        if (menuState == 1)
        {
         }
    }

    /// <summary>
    /// Picks a level model while the level or campaign list is open: a touch that begins and ends
    /// on the same child of levelModels, as a ray from the current camera sees it. Child i calls
    /// LoadLevel(i + 1), so children 10-12 give challenge, the campaign list and survival.
    /// </summary>
    void TouchDetection()
    {
        if ((menuState == 1 || menuState == 5) && Moga_Input.touchCount > 0)
        {
            RaycastHit hit;
            GameObject touched = null;
            // Only a hit on a direct child of levelModels counts. A hit on anything else, or on
            // nothing, leaves touched null.
            if (Physics.Raycast(currentCamera.ScreenPointToRay(Moga_Input.GetTouch(0).position), out hit)
                && hit.transform.parent == levelModels.transform)
            {
                touched = hit.transform.gameObject;
            }
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Began)
            {
                go = touched;
            }
            else if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                end = touched;
                // A pick needs both ends of the touch on the same model: starting on one level and
                // lifting on another loads nothing. go is cleared so that the next touch starts
                // fresh.
                endRacastCheck = go != null && end == go;
                go = null;
                // The loop index matches the child index, so child 2 loads level id 3.
                for (int i = 0; endRacastCheck && i < levelModels.transform.childCount; i++)
                {
                    if (levelModels.transform.GetChild(i).gameObject == end)
                    {
                        LoadLevel(i + 1);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event, so the controller zoom and
    /// tilt here may apply more than once within a single frame.
    /// </summary>
    void OnGUI()
    {
        if (menuState == 4)
        {
            // Button 11 narrows the field of view to 40 and button 10 restores it to 60 on
            // currentCamera, which in the hangar is hangarCam.
            if (Moga_Input.GetKeyUp(KeyCode.Joystick1Button11))
            {
                currentCamera.fieldOfView = 40;
            }
            else if (Moga_Input.GetKeyUp(KeyCode.Joystick1Button10))
            {
                currentCamera.fieldOfView = 60;
            }

            // Right-stick tilt and spin are read only on Android.
            if (Application.platform == RuntimePlatform.Android)
            {
                if ((Moga_Input.GetAxis("LookVertical")) != 0)
                {
                    if ((Moga_Input.GetAxis("LookVertical")) > 0)
                    {
                        UpArrowPressed();
                    }
                    else if ((Moga_Input.GetAxis("LookVertical")) < 0)
                    {
                        DownArrowPressed();
                    }
                }

                if ((Moga_Input.GetAxis("LookHorizontal")) != 0 && horizontalSliderValue >= 0.5f && horizontalSliderValue <= 359.5f)
                {
                    horizontalSliderValue += Moga_Input.GetAxis("LookHorizontal");
                }
            }
        }
    }

    //**************************MainMenu Buttons...
    void CicularPath()
    {
        // x and y lie on a circle of radius 2. Mathf.Cos and Mathf.Sin read the value in radians,
        // so the default of 90 gives x of about -0.90 and y of about 1.79.
        x = Mathf.Cos(horizontalSliderValue) * 2;
        y = Mathf.Sin(horizontalSliderValue) * 2;
    }

    void setPlaneTexture(int id)
    {
    }

    /// <summary>
    /// Shows the first n gun and missile icons for upgrade level n, so level 2 shows icons 1 and 2.
    /// It only turns icons on; ResetUpgradeLevel turns them off. Clearing the flag ends the refresh
    /// that Hangar requested.
    /// </summary>
    void SetUpgradeLevels()
    {
        if (stats.gunUpdgradeLevel == 1)
        {
            gun_1.gameObject.SetActive(true);
        }
        else if (stats.gunUpdgradeLevel == 2)
        {
            gun_1.gameObject.SetActive(true);
            gun_2.gameObject.SetActive(true);
        }
        else if (stats.gunUpdgradeLevel == 3)
        {
            gun_1.gameObject.SetActive(true);
            gun_2.gameObject.SetActive(true);
            gun_3.gameObject.SetActive(true);
        }

        if (stats.missileUpgradeLevel == 1)
        {
            missile_1.gameObject.SetActive(true);
        }
        else if (stats.missileUpgradeLevel == 2)
        {
            missile_1.gameObject.SetActive(true);
            missile_2.gameObject.SetActive(true);
        }
        else if (stats.missileUpgradeLevel == 3)
        {
            missile_1.gameObject.SetActive(true);
            missile_2.gameObject.SetActive(true);
            missile_3.gameObject.SetActive(true);
        }

        resetUpgradePurchases = false;

    }

    /// <summary>
    /// Hides all six upgrade icons. restartHangar calls it so that each new panel starts without
    /// them.
    /// </summary>
    void ResetUpgradeLevel()
    {
        gun_1.gameObject.SetActive(false);
        gun_2.gameObject.SetActive(false);
        gun_3.gameObject.SetActive(false);

        missile_1.gameObject.SetActive(false);
        missile_2.gameObject.SetActive(false);
        missile_3.gameObject.SetActive(false);
    }

    public void ChangeSkin()
    {
    }

    /// <summary>
    /// Widens a highlighted texture by 20 pixels, leaving its height and inset origin untouched.
    /// DecreaseSizePixel undoes the change, so the two calls must stay paired or the widths drift
    /// by 20 each time.
    /// </summary>
    void IncreaseSize(GUITexture obj)
    {
        obj.pixelInset = new Rect(0, 0, obj.pixelInset.width + 20, obj.pixelInset.height);
    }

    /// <summary>
    /// Shrinks the texture that belongs to the previously highlighted item id. Ids -1, 20, 21 and
    /// any unknown id change nothing, matching IncreaseSize, which grows nothing for them.
    /// </summary>
    void DecreaseSize(int id)
    {
        switch (id)
        {
            case 0:
            {
                DecreaseSizePixel(newGameButton);
				break;
            }

            case 1:
                {
                DecreaseSizePixel(instructionsButton);
				break;
				}

            case 2:
            {
                DecreaseSizePixel(hangarButton);
				break;
                }

            case 3:
            {
                DecreaseSizePixel(aboutUsButton);
				break;
                }

            case 4:
            {
                DecreaseSizePixel(settingsButton);
				break;
                }

			case 5:
			{
					DecreaseSizePixel(achievement);			
				break;
					}

            case 20:
            {             
				break;
                }

            case 21:
            {                
				break;
                }

            case 22:
            {
                DecreaseSizePixel(healthButton);
				break;
                }


        }
    }

    /// <summary>
    /// Takes 20 pixels off the width, reversing IncreaseSize.
    /// </summary>
    void DecreaseSizePixel(GUITexture obj)
    {
        obj.pixelInset = new Rect(0, 0, obj.pixelInset.width - 20, obj.pixelInset.height);
    }

    /// <summary>
    /// Controller navigation of the root menu (items 0 new game, 1 instructions, 2 hangar,
    /// 3 about us, 4 settings, 5 achievements) and of the hangar (20 artillery, 21 jets,
    /// 22 health): right and left move, the highlighted item is grown, and B presses it as a tap
    /// would. The settings screen navigates itself.
    /// </summary>
    void MogaMenus()
    {
        // Only the root and the hangar are navigated. On any other screen the method returns
        // before reading a key.
        int firstItem, lastItem;
        if (menuState == 0)
        {
            firstItem = 0;
            lastItem = 5;
            // On the root, mogaMenuState is reset to -1 every frame, which clears any submenu
            // recorded earlier.
            mogaMenuState = -1;
            mogaHangarState = 0;
        }
        else if (menuState == 4)
        {
            firstItem = 20;
            lastItem = 22;
        }
        else
        {
            return;
        }

        // Snaps the highlight into range when the screen changes: entering the hangar with item 2
        // highlighted moves it to 20.
        if (mogaMenuItemId < firstItem || mogaMenuItemId > lastItem)
        {
            mogaMenuItemId = firstItem;
        }
        if (Moga_Input.GetKeyUp("right") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button5))
        {
            // Right from the last item wraps to the first: 5 goes to 0 on the root, and 22 goes to
            // 20 in the hangar. Left wraps the other way.
            mogaMenuItemId = mogaMenuItemId >= lastItem ? firstItem : mogaMenuItemId + 1;
        }
        if (Moga_Input.GetKeyUp("left") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button4))
        {
            mogaMenuItemId = mogaMenuItemId <= firstItem ? lastItem : mogaMenuItemId - 1;
        }
        if (menuState == 4)
        {
            mogaHangarState = mogaMenuItemId;
        }

        // The highlight is resized only when the item changes. The old item shrinks by 20, the new
        // one grows by 20, and decreaseId remembers the new one for next time.
        if (mogaMenuItemId != decreaseId)
        {
            DecreaseSize(decreaseId);
            switch (mogaMenuItemId)
            {
                case 0: IncreaseSize(newGameButton); break;
                case 1: IncreaseSize(instructionsButton); break;
                case 2: IncreaseSize(hangarButton); break;
                case 3: IncreaseSize(aboutUsButton); break;
                case 4: IncreaseSize(settingsButton); break;
                case 5: IncreaseSize(achievement); break;
                case 22: IncreaseSize(healthButton); break;
            }
            decreaseId = mogaMenuItemId;
        }

        // B acts on the highlighted item exactly as a tap on that item would.
        if (Moga_Input.GetKeyUp("b") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button14))
        {
            switch (mogaMenuItemId)
            {
                case 0: OpenNewGameMenu(); break;
                case 1: InstructionsButtonPressed(); break;
                case 2: HangarButtonPressed(); break;
                case 3: AboutUsButtonPressed(); break;
                case 4:
                    // As the settings tap: mogaMenuState -2 makes the back press save the settings.
                    mogaMenuState = -2;
                    SettingsButtonPressed();
                    guiGameObject.SetActive(true);
                    gameObject.GetComponent<MainMenuSettingsScript>().enabled = true;
                    break;
                case 5: PressAchievementButton(); break;
                case 20: ArtilleryButtonPressed(); break;
                case 21: JetsButtonPressed(); break;
                case 22: HealthButtonPressed(); break;
            }
            // A screen opened from the root is a submenu that Escape steps back from.
            if (menuState > 0)
            {
                mogaMenuState = menuState;
            }
        }
    }


    //***************Main Menu Button Functionality..
    //'newGameButton',  'hangarButton','instructionsButton','aboutUsButton','settingsButton'...

    void OpenNewGameMenu() //newGameButton
    {
        // Opens the level list: it hides the root buttons and social icons, shows the level
        // objects and models through menuCam, and turns off the hangar camera and the jet pivot.
        LogScreenToGoogle("MainMenu NewGame Screen");

        facebook.gameObject.SetActive(false);
        loggedIn.gameObject.SetActive(false);

        levelObjects.SetActive(true);

        aboutUsButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        newGameButton.enabled = false;
        googleServices.enabled = false;
        likeUs.gameObject.SetActive(false);
        leaderBoard.enabled = false;
        achievement.enabled = false;
        settingsButton.enabled = false;

        levelModels.SetActive(true);
        menuCam.enabled = true;
        currentCamera = menuCam;

        hangarCam.enabled = false;
        mogaButton.enabled = false;
		// The pivot's renderer is hidden in the level list; HangarButtonPressed turns it back on.
		pivot.renderer.enabled = false;

        clickSource.Play();
        // menuState 1 makes LateUpdate run levelsTouchDetection and lets TouchDetection accept
        // model picks.
        menuState = 1; 

		back.gameObject.SetActive(true);
    }

    /// <summary>
    /// Steps back one level. On the jets screen it closes the buy dialog if that is open, otherwise
    /// it closes the jets screen. From the campaign list it returns to the mode list, and from any
    /// other screen it restores the root. Every path ends by showing the saved jet's model.
    /// </summary>
    void BackButtonPressedMainUI()
    {
        if (hangarState == 5)
        {
            if (yesJet.gameObject.activeSelf == true)
            {
                yesJet.gameObject.SetActive(false);
                noJet.gameObject.SetActive(false);
                migPack.gameObject.SetActive(false);
                flankerPack.gameObject.SetActive(false);

            }
            else
            {
                // Closing the jets screen: ids 0-3 are always saved as the selected jet, and pack
                // jets only when their pack is owned. An unowned preview leaves the saved id
                // unchanged, and the name and model below fall back to it.
                statsScreen.gameObject.SetActive(false);
                rightNextJet.gameObject.SetActive(false);
                leftNextJet.gameObject.SetActive(false);
                purchaseButtonJets.gameObject.SetActive(false);
                jetNames.gameObject.SetActive(false);

                //Save Data Here..
                if (jetId >= 0 && jetId <= 3)
                {
                    stats.slectedJetId = jetId;
                    stats.SaveDataToObjectPartIII();
                    stats.SaveDataToFileSaveGamePartIII();
                }
                else if (jetId >= 4 && jetId <= 7)
                {
                    if (stats.isJetPack_2_Purchased)
                    {
                        stats.slectedJetId = jetId;
                        stats.SaveDataToObjectPartIII();
                        stats.SaveDataToFileSaveGamePartIII();
                    }
                }
                else if (jetId >= 8 && jetId <= 11)
                {
                    if (stats.isJetPack_3_Purchased)
                    {
                        stats.slectedJetId = jetId;
                        stats.SaveDataToObjectPartIII();
                        stats.SaveDataToFileSaveGamePartIII();
                    }
                }
                // restartHangar leaves menuState at 4, so the hangar's base view comes back.
                SelectJetName(stats.slectedJetId);
                restartHangar();
            } 
        }
        else if (menuState != 5)
        {
            // Restores every root button and social icon that HideRootMenu or
            // SettingsButtonPressed turned off. mogaButton stays off because it belongs to the
            // settings screen.
            facebook.gameObject.SetActive(true);
            likeUs.gameObject.SetActive(true);
            mainMenuBackground.enabled = true;
            aboutUsButton.enabled = true;
            hangarButton.enabled = true;
            instructionsButton.enabled = true;
            newGameButton.enabled = true;
            googleServices.enabled = true;
            leaderBoard.enabled = true;
            achievement.enabled = true;
            mogaButton.enabled = false;
            settingsButton.enabled = true;

            levelObjects.SetActive(false);

            aboutUsScreen.gameObject.SetActive(false);
            instructionsScreen.gameObject.SetActive(false);
            addsWillBeRemovedMessage.gameObject.SetActive(false);

            ToggleRotationButtons(false);

            levelModels.SetActive(false);
            levelSelectionBackGround.GetComponentInChildren<MeshRenderer>().enabled = false;
            menuState = 0;
            resetHangar();
            // Settings are stored and saved only when the screen being left is settings, recorded
            // as mogaMenuState -2 with no hangar item. Their panel and script are then turned off.
            if (mogaHangarState == 0 && mogaMenuState == -2)
            {
                stats.StorePauseMenuSettings();
                stats.SaveDataToFile();
                guiGameObject.SetActive(false);
                gameObject.GetComponent<MainMenuSettingsScript>().enabled = false;
            }

            backSoundSource.Play();
            back.gameObject.SetActive(false);
        }
        else
        {
            // Leaving the campaign list restores the three mode models (children 10-12), hides the
            // ten level models and returns to menuState 1. CampaignButtonPressed does the reverse.
            levelModels.transform.GetChild(10).gameObject.SetActive(true);
            levelModels.transform.GetChild(11).gameObject.SetActive(true);
            levelModels.transform.GetChild(12).gameObject.SetActive(true);

            for (int i = 0; i < 10; i++)
            {
                levelModels.transform.GetChild(i).gameObject.SetActive(false);
            }

            obj.transform.position = new Vector3(22.2f, obj.transform.position.y, obj.transform.position.z);
            menuState = 1;
        }

        // Puts back the saved jet's model, replacing any unowned jet left over from a preview.
        ShowSelectedJet(stats.slectedJetId);
    }

    void InstructionsButtonPressed() //instructionsButton
    {
        // Opens the instructions screen over the hidden root; only the back button acts there.
        LogScreenToGoogle("MainMenu Instructions Screen");

        HideRootMenu();

        clickSource.Play();
        instructionsScreen.gameObject.SetActive(true);
        menuState = 2;

		back.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the social and root buttons when a screen opens over the root; Back shows them again.
    /// </summary>
    void HideRootMenu()
    {
        facebook.gameObject.SetActive(false);
        loggedIn.gameObject.SetActive(false);

        mainMenuBackground.enabled = false;
        aboutUsButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        mogaButton.enabled = false;
        likeUs.gameObject.SetActive(false);
        newGameButton.enabled = false;
        googleServices.enabled = false;
        settingsButton.enabled = false;
        leaderBoard.enabled = false;
        achievement.enabled = false;
    }

    void AboutUsButtonPressed() //aboutUsButton...
    {
        LogScreenToGoogle("MainMenu AboutUs Screen");
        HideRootMenu();
        clickSource.Play();
        aboutUsScreen.gameObject.SetActive(true);
        // menuState 3 is the about-us screen; only back is active there.
        menuState = 3;
        back.gameObject.SetActive(true);
    }

    void HangarButtonPressed() //HangarButton
    {
        LogScreenToGoogle("MainMenu Hangar Screen");
        HideRootMenu();
        // The hangar is seen through the hangar camera, with the selected jet on the pivot.
        menuCam.enabled = false;
        hangarCam.enabled = true;
        currentCamera = hangarCam;
        pivot.renderer.enabled = true;
        ShowSelectedJet(stats.slectedJetId);
        clickSource.Play();
        // menuState 4 runs Hangar() each frame; hangarState 0 is its base view.
        menuState = 4;
        hangarState = 0;
        back.gameObject.SetActive(true);
    }

    void ArtilleryButtonPressed()
    {
        // Opens the artillery panel with the nuke, missile and gun purchase buttons and the icons
        // for the current upgrade levels.
        LogScreenToGoogle("MainMenu Hangar ArtilleryButtonClicked");
        restartHangar();
        hangarState = 1;
        artilleryBackground.gameObject.SetActive(true);
        artilleryPrices.gameObject.SetActive(true);
        nukePurchaseButton.gameObject.SetActive(true);
        missilePurchaseButton.gameObject.SetActive(true);
        gunPurchaseButton.gameObject.SetActive(true);
        SetUpgradeLevels();
        clickSource.Play();
    }

    void SkinsButtonPressed()
    {
    }

    void HealthButtonPressed()
    {
        // Opens the health panel, whose three buttons Hangar tests for purchases.
        LogScreenToGoogle("MainMenu Hangar HealthButtonPressed");
        restartHangar();
        hangarState = 3;
        healthBackground.gameObject.SetActive(true);
        healthPackButton.gameObject.SetActive(true);
        healthBagButton.gameObject.SetActive(true);
        healthCartonButton.gameObject.SetActive(true);
        clickSource.Play();
    }

    void StockButtonPressed()
    {
    }

    void StylizedButtonPressed()
    {
    }

    void CamouflageButtonPressed()
    {
    }

    void LoadLevel(int id)
    {
        // Maps a pick id to an action: ids 1-10 load scenes 1-10, ids 0 and 11 load scene 11, and
        // id 13 loads scene 12. Id 12 opens the campaign list without loading a scene, which is
        // why it alone skips the loading screen.
        clickSource.Play();

        // Random.Range with ints excludes the upper bound, so masker is 1, 2 or 3 and one of the
        // three loading images is always chosen.
        int masker = UnityEngine.Random.Range(1, 4);

        switch (masker)
        {
            case 1:
                {
                    loadingScreen.texture = loadingTexture_1;
                    break;
                }
            case 2:
                {
                    loadingScreen.texture = loadingTexture_2;
                    break;
                }
            case 3:
                {
                    loadingScreen.texture = loadingTexture_3;
                    break;
                }
        }

        if (id != 12)
        {
            loadingScreen.gameObject.SetActive(true);
            loading.gameObject.SetActive(true);
        }

        switch (id)
        {
            case 1:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_Level1");
                    Application.LoadLevel(1);
                    break;
                }

            case 2:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_Level2");
                    Application.LoadLevel(2);
                    break;
                }

            case 3:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_Level3");
                    Application.LoadLevel(3);
                    break;
                }

            case 4:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_Level4");
                    Application.LoadLevel(4);
                    break;
                }

            case 5:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_Level5");
                    Application.LoadLevel(5);
                    break;
                }

            case 6:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_Level6");
                    Application.LoadLevel(6);
                    break;
                }

            case 7:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_Level7");
                    Application.LoadLevel(7);
                    break;
                }

            case 8:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_Level8");
                    Application.LoadLevel(8);
                    break;
                }

            case 9:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_Level9");
                    Application.LoadLevel(9);
                    break;
                }

            case 10:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_Level10");
                    Application.LoadLevel(10);
                    break;
                }

            case 0:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_ChallengeMode");
                    Application.LoadLevel(11);
                    break;
                }

            case 11:
                {
                    LogScreenToGoogle("MainMenu LoadLevel_ChallengeMode");
                    Application.LoadLevel(11);
                    break;
                }

            case 12:
                {
                    LogScreenToGoogle("MainMenu CampaignButtonPressed");

                    CampaignButtonPressed();
                    break;
                }

            case 13: ///Survival Mode..
                {
                    LogScreenToGoogle("MainMenu LoadLevel_SurvivalMode");
                    Application.LoadLevel(12);
                    break;
                }
        }

        // Set for every id, including 12, so after any pick the controller navigation stops for
        // the rest of this scene.
        levelSelected = true;
    }

    /// <summary>
    /// Shows the achievements when the user is signed in to game services, otherwise starts
    /// sign-in. After signing in, the user has to tap again to see them.
    /// </summary>
    void PressAchievementButton()
    {
        LogScreenToGoogle("MainMenu AchievementsButtonClicked");

        if (gameServicesManager.getInstance().isUserLoggedIn())
        {
            gameServicesManager.getInstance().showAchievementsUI();
        }
        else
        {
            gameServicesManager.getInstance().authenticateUser();
        }
    }

    /// <summary>
    /// Same sign-in check as the achievements button, for the leaderboard.
    /// </summary>
    void PressLeaderBoardButton()
    {
        LogScreenToGoogle("MainMenu LeaderBoardButtonClicked");

        if (gameServicesManager.getInstance().isUserLoggedIn())
        {
            gameServicesManager.getInstance().showLeaderBoardUI();
        }
        else
        {
            gameServicesManager.getInstance().authenticateUser();
        }
    }

	/// <summary>
	/// Tilts the jet's first child up by one degree while its cached x angle is strictly between
	/// 300 and 359. From 320 it goes to 319, then 318, and stops at 300.
	/// </summary>
	void UpArrowPressed(){
		if (hangarCamRotation.x > 300 && hangarCamRotation.x < 359) {
			pivot.GetChild(0).transform.Rotate (new Vector3 (-1, 0, 0));
		}
	}

	/// <summary>
	/// Tilts down by one degree while the cached x angle is below 350, so starting from 340 it
	/// stops at 350.
	/// </summary>
	void DownArrowPressed(){
		if (hangarCamRotation.x < 350) {
			pivot.GetChild(0).transform.Rotate (new Vector3 (1, 0, 0));
		}
	}

	/// <summary>
	/// Opens settings like HideRootMenu but leaves the facebook and loggedIn objects as they are
	/// and shows mogaButton, the controller toggle tested in CallLateUpdateFunction. Callers also
	/// activate guiGameObject and the settings script.
	/// </summary>
	void SettingsButtonPressed(){
		LogScreenToGoogle("MainMenu SettingsButtonPressed");
		mainMenuBackground.enabled = false;
		aboutUsButton.enabled = false;
		hangarButton.enabled = false;
		instructionsButton.enabled = false;
        mogaButton.enabled = true;
		newGameButton.enabled = false;
		googleServices.enabled = false;
		likeUs.gameObject.SetActive(false);
        settingsButton.enabled = false;
        leaderBoard.enabled = false;
        achievement.enabled = false;


        clickSource.Play();
		menuState = -2;

		back.gameObject.SetActive(true);
	}

    /// <summary>
    /// On sets the volume to 0.3 and off sets it to 0. CallLateUpdateFunction treats any volume
    /// above 0 as on.
    /// </summary>
    void ToggleMusic(bool value)
    {
        if (value)
        {
            musicFileSource.volume = 0.3f;
        }
        else
        {
            musicFileSource.volume = 0f;
        }
    }

    /// <summary>
    /// Sets all three effect sources together, so their volumes always agree with backSoundSource,
    /// the one that gets checked.
    /// </summary>
    void ToggleSoundFx(bool value)
    {
        if (value)
        {
            backSoundSource.volume = 1f;
            clickSource.volume = 1f;
            purchaseSource.volume = 1f;
        }
        else
        {
            backSoundSource.volume = 0f;
            clickSource.volume = 0f;
            purchaseSource.volume = 0f;
        }
    }

    /// <summary>
    /// Logs the pause and sets leftApp.
    /// </summary>
    void OnApplicationPause()
    {
        LogScreenToGoogle("MainMenu ApplicationPausedForSomeReason");
        leftApp = true;
    }

    void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Sends a screen name to analytics when a GoogleAnalytics instance exists; otherwise the
    /// message is dropped, so callers need no check of their own.
    /// </summary>
    public void LogScreenToGoogle(string message)
    {
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen(message);
        }
    }

    public void ChangeTexturesToRussian()
    {
    }

    /// <summary>
    /// Switches the model list from the three modes (children 10-12) to the ten campaign levels
    /// (children 0-9). menuState 5 keeps TouchDetection active for level picks, and Back reverses
    /// the swap.
    /// </summary>
    public void CampaignButtonPressed()
    {
        levelModels.transform.GetChild(10).gameObject.SetActive(false);
        levelModels.transform.GetChild(11).gameObject.SetActive(false);
        levelModels.transform.GetChild(12).gameObject.SetActive(false);

        for (int i = 0; i < 10; i++)
        {
            levelModels.transform.GetChild(i).gameObject.SetActive(true);
        }

        menuState = 5;
    }

    /// <summary>
    /// Opens the jets screen: it hides the health button, shows the arrows and the stats image, and
    /// names the saved jet. jetId keeps whatever value it last had.
    /// </summary>
    public void JetsButtonPressed()
    {
        LogScreenToGoogle("MainMenu_Jets_ButtonPressed");
        restartHangar();
        hangarState = 5;
        healthButton.gameObject.SetActive(false);

        rightNextJet.gameObject.SetActive(true);
        leftNextJet.gameObject.SetActive(true);
        statsScreen.gameObject.SetActive(true);

        SelectJetName(stats.slectedJetId);
        jetNames.gameObject.SetActive(true);

    }

    /// <summary>
    /// Activates only the model whose index equals id. An id outside 0 to Length-1 hides every
    /// model.
    /// </summary>
    public void ShowSelectedJet(int id)
    {
        for (int i = 0; i < newJets.Length; i++)
        {
            newJets[i].SetActive(i == id);
        }
    }

    /// <summary>
    /// Sets the display text for ids 0-11; any other id leaves the previous text in place.
    /// </summary>
    public void SelectJetName(int id)
    {
        switch (id)
        {
            case 0:
            {
                jetNames.text = "JF-17 Thunder";
                break;
            }

            case 1:
                {
                    jetNames.text = "Euro-Fighter";
                    break;
                }

            case 2:
                {
                    jetNames.text = "F22-Raptor";
                    break;
                }

            case 3:
                {
                    jetNames.text = "Su-47";
                    break;
                }

            case 4:
                {
                    jetNames.text = "Mig-27";
                    break;
                }

            case 5:
                {
                    jetNames.text = "Mig-29";
                    break;
                }

            case 6:
                {
                    jetNames.text = "Mig-31";
                    break;
                }

            case 7:
                {
                    jetNames.text = "Mig-21";
                    break;
                }

            case 8:
                {
                    jetNames.text = "Su-27";
                    break;
                }

            case 9:
                {
                    jetNames.text = "Su-34";
                    break;
                }

            case 10:
                {
                    jetNames.text = "Su-35";
                    break;
                }

            case 11:
                {
                    jetNames.text = "Su-39";
                    break;
                }
        }
    }

    /// <summary>
    /// Handles taps on the level list buttons: the first of levelObjects' children 0-9 whose
    /// texture contains a lifted touch loads level child index + 1. It runs alongside
    /// TouchDetection's model picks in menuState 1.
    /// </summary>
    public void levelsTouchDetection()
    {
        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (levelObjects.transform.GetChild(0).guiTexture.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LoadLevel(1);
                }
                else if (levelObjects.transform.GetChild(1).guiTexture.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LoadLevel(2);
                }
                else if (levelObjects.transform.GetChild(2).guiTexture.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LoadLevel(3);
                }
                else if (levelObjects.transform.GetChild(3).guiTexture.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LoadLevel(4);
                }
                else if (levelObjects.transform.GetChild(4).guiTexture.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LoadLevel(5);
                }
                else if (levelObjects.transform.GetChild(5).guiTexture.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LoadLevel(6);
                }
                else if (levelObjects.transform.GetChild(6).guiTexture.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LoadLevel(7);
                }
                else if (levelObjects.transform.GetChild(7).guiTexture.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LoadLevel(8);
                }
                else if (levelObjects.transform.GetChild(8).guiTexture.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LoadLevel(9);
                }
                else if (levelObjects.transform.GetChild(9).guiTexture.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LoadLevel(10);
                }
            }
        }
    }
}
