/*
 * Flies the player's jet: each frame it reads touch, tilt, on-screen joystick, keyboard and
 * Moga_Input controller input, turns the transform, moves it forward by speed, and fires bullets
 * and missiles from launcher objects. Start sizes the GUITexture widgets from the screen size and
 * adds the AudioSources that later methods play, so it has to run before Update. Update picks one
 * steering method from flags on the shared GameStatistics object and then calls FlyPlane for
 * forward motion. LateUpdate handles stalls, out-of-bounds steering, crosshair placement and
 * launcher reloads. OnCollisionEnter lowers HP and writes damage, hp and death state back to that
 * same shared object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds two kinds of data: tuning values set in the Inspector or by SetJetAttributes, and
/// per-frame state shared by the steering, firing and GUI methods. stats is fetched in Start, and
/// the other methods read it from then on.
/// </summary>
public class Controls : MonoBehaviour {
	
	
	private float tempSpeed;
	
	/// <summary>
	/// Hit points, starting at 100. A collision subtracts 5 or 25 or sets it to 0, and a health
	/// pack restores 100. OnCollisionEnter copies the value to stats.hp at its end.
	/// </summary>
	public int HP = 100;
	public GameObject enemy_1;
	public float rotateSpeed = 25.0f;
	public float speed = 5.0f;
	public float speedConstant = 1.0f;
	/// <summary>
	/// Passed to each fired missile's MissileScript.damping. SetJetAttributes overwrites it for the
	/// named jets.
	/// </summary>
	public float damp;
	/// <summary>
	/// Last pitch pose direction of the model animation: 1 after "up" was posed, 2 after "down",
	/// and 0 until tilt.x first becomes nonzero. Update uses it to keep posing that clip while the
	/// old joystick is centred.
	/// </summary>
	private int lastRotationUpDown;
	/// <summary>
	/// Same idea for roll: 1 after "leftRotation" was posed, 2 after "rightRotation".
	/// </summary>
	private int lastROtationLeftRight;
	/// <summary>
	/// Integer Euler angles sampled after steering. The bank-limiting checks read rotationz before
	/// the current frame samples it again, so those checks see the previous frame's roll.
	/// </summary>
	private int rotationx;
	private int rotationy;
	private int rotationz;
	private float positionx;
	private float positiony;
	private float positionz;
	/// <summary>
	/// Steering input shared across methods. x is pitch and y is roll/yaw. Whichever Fly method ran
	/// last writes it, and Update reads it on the next frame to pose the model animations.
	/// </summary>
	public Vector3 tilt = Vector3.zero;
	private float uplift;
	
	public AudioClip jetExplosionSound;
	private AudioSource jetExplosionSoundSource;
	
	/// <summary>
	/// Seconds after a launcher fires before its renderer is shown again. A launcher can fire only
	/// while its renderer is enabled, so this acts as the per-launcher reload time.
	/// </summary>
	public float fireDelay = 5.0f;
	public float missileSpeed = 10.0f;
	/// <summary>
	/// Minimum seconds between two bullets. With 0.2, FireBullet spawns at most five per second
	/// however often it is called.
	/// </summary>
	public float bulletFireDelay = 0.2f;       
	public float bulletSpeed = 15.0f;
	/// <summary>
	/// Health-bar pixels removed by one turret bullet. Start computes it; an enemy missile removes
	/// five times this amount.
	/// </summary>
	public float bulletDecrement = 0.0f;
	
	public Joystick moveJoystick;
	public GUITexture joystickBackground;
	
	/// <summary>
	/// Altitude band for stalls. Climbing above stallStart starts a stall, and it ends only after
	/// falling below stallEnd. With 300 and 200, the state does not change anywhere between those
	/// heights.
	/// </summary>
	public int stallStart = 300;
	public int stallEnd = 200;
	
	/// <summary>
	/// Half-width of the square play area on both x and z. Leaving it makes OutOfBounds turn the
	/// plane toward centerOfMap for 4 seconds.
	/// </summary>
	public int outerLimit = 2500;
	
	private float transAmount;
	private float rotateAmount;
	private float rotateAmountX;
	private float rotateAmountY;
	
	/// <summary>
	/// Time.time of the last shot from each of the six launchers. LateUpdate adds fireDelay to each
	/// one to decide when that launcher's renderer reappears.
	/// </summary>
	private float rightMissileShotTime;
	private float rightMissileShotTime_2;
	private float rightMissileShotTime_3;
	private float leftMissileShotTime;
	private float leftMissileShotTime_2;
	private float leftMissileShotTime_3;
	
	public Rigidbody rightMissile;
	public Rigidbody leftMissile;
	public GameObject rightLauncher;
	public GameObject rightLauncher_2;
	public GameObject rightLauncher_3;
	public GameObject leftLauncher;
	public GameObject leftLauncher_2;
	public GameObject leftLauncher_3;
	public GUITexture missileButton;
	
	/// <summary>
	/// Five muzzle points. FireBullet picks one of them at random for each shot.
	/// </summary>
	public GameObject launcher;
	public GameObject launcher_1;
	public GameObject launcher_2;
	public GameObject launcher_3;
	public GameObject launcher_4;
	
	public Rigidbody bullet;
	private int rand;
	private float bulletShotTime;
	public GUITexture fireButton;
	
	public GUITexture healthBarBackground;
	public GUITexture healthBar;
	public GUITexture crosshair;
	public ParticleSystem deathParticle;
	
	public GameObject speedParticles;
		
	/// <summary>
	/// Shared game state object. Almost every method reads its mode flags, level, game state or
	/// pause state.
	/// </summary>
	private GameStatistics stats;
	
	/// <summary>
	/// World-space point that LateUpdate projects to the screen each frame to place the crosshair.
	/// </summary>
	public GameObject crosshairPosition;
	private Vector3 crossPosition;
	private Vector3 planePosition;
	
	/// <summary>
	/// True between the stall start and stall end that LateUpdate detects. While true,
	/// stats.movePlane is false and FlyPlane bleeds off speed.
	/// </summary>
	private bool isStalling = false;
	public Transform stallTarget;
	public Transform centerOfMap;
	
	/// <summary>
	/// Set when the plane leaves the play area. inBoundsCorrectionTime records when, so OutOfBounds
	/// can end the correction 4 seconds later.
	/// </summary>
	private bool isOutOfBounds = false;
	private float inBoundsCorrectionTime;
	
	public GUITexture stallMessage;
	public GUITexture healthButton;
	public GUITexture healthCountCircle;
	public GUIText healthCountText;
	
	/// <summary>
	/// Tracks whether the looping bullet sound is on, so PlayBulletSound and StopBulletSound run
	/// only when the state actually changes.
	/// </summary>
	private bool isPlayingBulletSound;
	private bool isPlayingMissileLaunchSound;
	public GUISkin skin;
	
	/// <summary>
	/// Records whether showGUI or hideGUI ran last. Update calls one of them only when
	/// stats.showControls differs from this.
	/// </summary>
	private bool controlsActive;
	
	public Transform bulletMark;
	public Transform missileMark;

	public AudioClip bulletSound;
	private AudioSource bulletSoundSource;
	
	public GUITexture outOfBoundsWarning;
	
		
	private Moga_ControllerManager mogaManagerScript;
	private GameObject mogaManagerObject;
	
	/// <summary>
	/// Copied from the controller manager in Start. They keep their default KeyCode when no manager
	/// is found.
	/// </summary>
	private KeyCode aButtonKeyCode;
	private KeyCode bButtonKeyCode;
	private KeyCode xButtonKeyCode;
	private KeyCode yButtonKeyCode;
	
	private KeyCode l1Button;
	private KeyCode r1Button;
	
	/// <summary>
	/// Axis names for the analogue triggers. They stay null when no controller manager is found.
	/// </summary>
	private string l2Axis;
	private string r2Axis;
	
	public Transform rudder;
	public Transform rightFrontWingBrake;
	public Transform lefttFrontWingBrake;
	
	public GUITexture nukeButton;
	
	public GUITexture purchaseButton;
	public GUITexture purchaseCancel;
	public GUITexture dontShowThisAgainButton;
	public GUITexture purchaseHealthPopup;
	public GUITexture purchaseNukePopup;
	/// <summary>
	/// 1 while the health-pack offer is open, 2 for the nuke offer. Update's purchase and dismiss
	/// touches branch on it.
	/// </summary>
	private int purchaseId;
	
	/// <summary>
	/// Cleared by the dismiss button so the matching offer does not open again while this component
	/// exists.
	/// </summary>
	private bool showHealthPopup = true;
	private bool showNukePopup = true;
	
	public Material afterburn;
	
	public GameObject[] afterBurner;
	
	/// <summary>
	/// Speed bounds used by the right-stick throttle in FlyWithMoga. SetJetAttributes can override
	/// maxSpeed.
	/// </summary>
	public float maxSpeed = 40.0f;
	public float minSpeed = 4.0f;
	
	public GUITexture calibrateButtonRuntime;
	
	public AudioClip jetSound;
	public AudioSource jetSoundSource;
	
	public GameObject soundBarrier;
	public AudioClip soundBarrierSound;
	public AudioSource soundBarrierSoundSource;
	/// <summary>
	/// Time the sound barrier effect started, whether it is currently showing, and the earliest
	/// time it may start again.
	/// </summary>
	private float soundBarrierTime;
	private bool soundBarrierActive;
	private float lastSoundBarrier;
	
	/// <summary>
	/// Value held by the OnGUI speed slider. Without a controller, speed eases toward it.
	/// </summary>
	private float sliderValue;
	/// <summary>
	/// Device pitch in degrees, 0 to 360, relative to stats.calibrationDegree. calculateJetTilt
	/// writes it inside FlyPlane, which runs after the steering methods, so the tilt modes read the
	/// previous frame's value.
	/// </summary>
	private float degrees;
	
	public AudioClip impactSound;
	public AudioSource impactSoundSource;
	public AudioClip missileHitSound;
	private AudioSource missileHitSource;
	
	public GameObject damageSmoke;
	
	/// <summary>
	/// While true, LateUpdate does not widen the camera field of view back toward 60.
	/// </summary>
	private bool isFiring;
	
	/// <summary>
	/// Degrees rolled so far in the current evasion roll. The roll finishes when this reaches 720.
	/// </summary>
	private float evasionRotationValue;
	
	private bool rotateJet;
	
	public GameObject jetShell;
	public GameObject jetShellOuter;
	/// <summary>
	/// While true, Update eases jetShellOuter back toward its local origin after an evasion roll.
	/// </summary>
	public bool reLocateJet;
	
	/// <summary>
	/// Set by a horizontal swipe in TouchDrag. While either flag is set, Update advances the roll
	/// by one step each frame and TouchDrag ignores new swipes.
	/// </summary>
	private bool rotateJetLeft;
	private bool rotateJetRight;
	
	/// <summary>
	/// Static, so it is shared by every instance. Update copies the jet's yaw into it at the end of
	/// each frame.
	/// </summary>
	private static float airplaneangley = 0;
	private Vector3 temper;
	private int i;
	
	/// <summary>
	/// Touch positions from the current and previous Moved samples, compared in TouchDrag to detect
	/// a swipe.
	/// </summary>
	private Vector3 touchPosition;
    private Vector3 previousTouchPosition;
	
	void Start() {
		
		// Runs first so the per-jet damp, fireDelay, rotateSpeed and maxSpeed are in place before
		// anything reads them.
		SetJetAttributes();
		
		Quaternion fix = transform.rotation; 
		Vector3 fix1 = fix.eulerAngles;
        fix1.Set(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0);
		
		
		// Health bar height is Screen.width/3.555, and a turret hit takes 5 percent of it. A
		// 1280-pixel-wide screen gives 1280/3.555*0.05, about 18.0 pixels.
		bulletDecrement = Screen.width/3.555f*(0.05f);
		// Every later method reads and writes this shared GameStatistics object, so it has to be
		// set before Update runs.
		stats = GameStatistics.GetInstance("Controls");
		
		stats.godMode = true;
		
		// Buttons scale with screen width only. Integer division on a 1280-wide screen gives
		// square missile, fire and nuke buttons of 160 pixels.
		float w =(Screen.width/8);
		float h =(Screen.width/7);
		
		// pixelInset starts at 0,0, so each widget's lower-left corner is its transform position.
		// Update's hit tests depend on that.
		missileButton.pixelInset = new Rect(0,0,w,w);
		fireButton.pixelInset = new Rect(0,0,w,w);
		
		joystickBackground.pixelInset = new Rect(0,0,Screen.width / 7,Screen.width / 7);
		
		crosshair.transform.position = new Vector3(-0.025f,-0.03f,0);
		crosshair.pixelInset = new Rect(0,0,Screen.width/20,Screen.width/20);
		
		// The bar is width/36.9 by width/3.555, about 34.7 by 360.1 pixels at 1280 wide.
		// OnCollisionEnter shortens the height by stats.Damage plus 3.7.
		healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f);
		healthBarBackground.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f);
		stallMessage.pixelInset = new Rect(0,0,Screen.width/7.5f,Screen.height/30.476f);
		
		healthButton.pixelInset = new Rect(0,0,(int)(Screen.width/15),(int)(Screen.width/15));	
		healthButton.transform.position = new Vector3(0.01f,0.34f,0);
		
		healthCountCircle.pixelInset = new Rect(0,0,(int)(Screen.width/20),(int)(Screen.width/20));
		healthCountCircle.transform.position = new Vector3(0.04f,0.38f,0.1f);
		
		outOfBoundsWarning.pixelInset = new Rect(0,0,(int)(Screen.width/ 3.75f),(int)(Screen.height/ 5f));
		
		nukeButton.pixelInset = new Rect(0,0,w,w);
		
		purchaseButton.pixelInset = new Rect(0,0,Screen.width / 7.5f,Screen.height / 16);
		purchaseCancel.pixelInset = new Rect(0,0 ,Screen.width / 7.5f,Screen.height / 11.851f);
		
		dontShowThisAgainButton.pixelInset = new Rect(0,0 ,Screen.width / 7.5f,Screen.height / 20);
		
		purchaseHealthPopup.pixelInset = new Rect(0,0 ,Screen.width / 1.875f,Screen.height / 2.5f);
		purchaseNukePopup.pixelInset = new Rect(0,0 ,Screen.width / 1.875f,Screen.height / 2.5f);
		
		calibrateButtonRuntime.pixelInset = new Rect(0,0, Screen.width / 8.0769f,Screen.height / 49.2307f);
		calibrateButtonRuntime.transform.position = new Vector3(0.86f,0.01f,0);
		// The calibration button is hidden when the on-screen controls are off. showGUI and
		// hideGUI toggle it later.
		if (!stats.showControls) {
			calibrateButtonRuntime.gameObject.SetActive(false);
		}
		
		// Shows the number of health packs in stock. HealthPackButtonPressed refreshes it after
		// one is used.
		healthCountText.text = "" + stats.NumberOfHealthPacksAvailable;
		healthCountText.fontSize = (int)Screen.width/60; 
		healthCountText.transform.localPosition = new Vector3 (-932.493f,-381.76f,624.0595f); 
		
		speedParticles.SetActive(false);
		
		// A looping source that is started and stopped, rather than played once per shot. This
		// lets held fire make one continuous sound.
		bulletSoundSource = gameObject.AddComponent<AudioSource>();
		bulletSoundSource.clip = bulletSound;
		bulletSoundSource.loop = true;
		bulletSoundSource.playOnAwake = false;
		bulletSoundSource.volume = 0.5f;
		
		// Moga support
		mogaManagerObject = GameObject.Find("MogaControllerManager");
		
		// Controller support is optional. Without the MogaControllerManager object or its script,
		// the button codes keep their defaults and the trigger axis names stay null.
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
		
		// Jet engine sound
		
		jetSoundSource = gameObject.AddComponent<AudioSource>();
		// The engine loop starts playing at volume 0. showGUI raises it to 1 when sound effects
		// are on, and hideGUI mutes it again.
		jetSoundSource.clip = jetSound;
		jetSoundSource.loop = true;
		jetSoundSource.volume = 0.0f;
		
		if (!stats.isSoundFxOn) {
			jetSoundSource.volume = 0;
		}
		
		jetSoundSource.Play();
		
		// The sound barrier source is played by FlyPlane. Its volume is reset there depending on
		// the sound effects setting.
		soundBarrierSoundSource = gameObject.AddComponent<AudioSource>();
		soundBarrierSoundSource.clip = soundBarrierSound;
		soundBarrierSoundSource.loop = false;
		soundBarrierSoundSource.volume = 0.2f;
		
		impactSoundSource = gameObject.AddComponent<AudioSource>();
		impactSoundSource.clip = impactSound;
		impactSoundSource.loop = false;
		impactSoundSource.volume = 0.5f;
		
		// Starting the slider at the current speed stops OnGUI from pulling speed toward 0 on the
		// first frame.
		sliderValue = speed;
		
		jetExplosionSoundSource = gameObject.AddComponent<AudioSource>();
		jetExplosionSoundSource.clip = jetExplosionSound;
		jetExplosionSoundSource.loop = false;
		jetExplosionSoundSource.playOnAwake = false;
		
		// Only level 0 gets a missile-hit source. OnCollisionEnter applies the same level and null
		// checks before playing it.
		if (stats.level == 0) {
			if (missileHitSound != null) {
				missileHitSource = gameObject.AddComponent<AudioSource>();
				missileHitSource.clip = missileHitSound;
				missileHitSource.loop = false;
				missileHitSource.playOnAwake = false;
			}
		}
	}
	
	/// <summary>
	/// Per frame, in order: swipe detection and evasion roll, model animation poses from the
	/// previous tilt, steering and forward motion, GUI toggling, then touch and controller handling
	/// for the fire, missile, nuke, health and purchase buttons.
	/// </summary>
	void Update () {
		
		// Runs first so a swipe detected this frame starts its roll in the steps just below.
		TouchDrag();
		
		if (Moga_Input.GetKeyUp("r")) {
			rotateJet = true;
			evasionRotationValue = 0.0f;
			
		}
		
		// Each frame a flag is set adds 15 degrees of roll. A full 720-degree evasion therefore
		// takes 48 frames.
		if (rotateJetLeft) {
			RotatePlaneForEvasionLeft();
		}
		
		if (rotateJetRight) {
			RotatePlaneForEvasionRight();
		}
		
		// Each frame moves x and z 5 percent of the way back to 0, and sets y to 0 directly.
		if (reLocateJet) {
			if (jetShellOuter.transform.localPosition.x != 0) {
				jetShellOuter.transform.localPosition = new Vector3(Mathf.Lerp(jetShellOuter.transform.localPosition.x, 0.0f, 0.05f), 0, Mathf.Lerp(jetShellOuter.transform.localPosition.z, 0.0f, 0.05f));
				// Once within 0.001 of the centre, the shell snaps to zero and the roll flags clear.
				if (Mathf.Abs(jetShellOuter.transform.localPosition.x) <= 0.001f) {
					jetShellOuter.transform.localPosition = new Vector3(0, 0, 0);
					reLocateJet = false;
					rotateJetLeft = false;
					rotateJetRight = false;
					
				}
			}
		}
		
		// With the old joystick centred vertically, the last pitch clip keeps being posed from
		// tilt.x. Speed 0 stops the clip from advancing, so its time works as a pose that eases 10
		// percent toward the target each frame.
		if (moveJoystick.position.y == 0.0f && stats.oldJoystick) {
			if (lastRotationUpDown == 1) {
				if (stats.oldJoystick) {
					transform.GetChild(0).GetChild(0).animation["up"].time = Mathf.Lerp(transform.GetChild(0).GetChild(0).animation["up"].time, -tilt.x*0.2f , 0.1f);
				} else {
					transform.GetChild(0).GetChild(0).animation["up"].time = Mathf.Lerp(transform.GetChild(0).GetChild(0).animation["up"].time, (tilt.x-stats.calibrationValue)*0.2f , 0.1f);
				}
				transform.GetChild(0).GetChild(0).animation["up"].speed = 0.0f;
				transform.GetChild(0).GetChild(0).animation.Play("up");
				// Additive blending lets the pitch pose combine with the roll clip on the same
				// model.
				transform.GetChild(0).GetChild(0).animation["up"].blendMode = AnimationBlendMode.Additive;
			} else if (lastRotationUpDown == 2) {
				if (stats.oldJoystick) {
					transform.GetChild(0).GetChild(0).animation["down"].time = Mathf.Lerp(transform.GetChild(0).GetChild(0).animation["down"].time ,(tilt.x-stats.calibrationValue)*0.2f, 0.1f);
				} else {
					transform.GetChild(0).GetChild(0).animation["down"].time = Mathf.Lerp(transform.GetChild(0).GetChild(0).animation["down"].time ,-tilt.x*0.2f, 0.1f);
				}
				transform.GetChild(0).GetChild(0).animation["down"].speed = 0.0f;
				transform.GetChild(0).GetChild(0).animation.Play("down");
				
				transform.GetChild(0).GetChild(0).animation["down"].blendMode = AnimationBlendMode.Additive;
			}
		}

	
		// Same holding behaviour for roll while the old joystick is centred, using the last roll
		// direction.
		if (moveJoystick.position.y == 0.0f && stats.oldJoystick) {
			if (lastROtationLeftRight == 1) {
				transform.GetChild(0).GetChild(0).animation["leftRotation"].time = Mathf.Lerp(transform.GetChild(0).GetChild(0).animation["leftRotation"].time ,tilt.y*0.3f, 0.3f);
				transform.GetChild(0).GetChild(0).animation["leftRotation"].time = tilt.y*0.3f;
				transform.GetChild(0).GetChild(0).animation["leftRotation"].speed = 0.0f;
				transform.GetChild(0).GetChild(0).animation.Play("leftRotation");
			} else if (lastROtationLeftRight == 2) {
				transform.GetChild(0).GetChild(0).animation["rightRotation"].time = Mathf.Lerp(transform.GetChild(0).GetChild(0).animation["rightRotation"].time ,tilt.y*-0.3f, 0.3f);
				transform.GetChild(0).GetChild(0).animation["rightRotation"].time = tilt.y*-0.3f;
				transform.GetChild(0).GetChild(0).animation["rightRotation"].speed = 0.0f;
				transform.GetChild(0).GetChild(0).animation.Play("rightRotation");
			}
		}
		
		
		// Poses the model from the current tilt. For example, tilt.x 0.6 and calibrationValue 0.2
		// give a target of 0.1, and from time 0 one frame moves the clip to 0.01.
		if (tilt.x > 0.0f) {
			
			transform.GetChild(0).GetChild(0).animation["up"].time = Mathf.Lerp(transform.GetChild(0).GetChild(0).animation["up"].time ,(tilt.x-stats.calibrationValue)*0.25f , 0.1f);
			transform.GetChild(0).GetChild(0).animation["up"].speed = 0.0f;
			transform.GetChild(0).GetChild(0).animation.Play("up");
			transform.GetChild(0).GetChild(0).animation["up"].blendMode = AnimationBlendMode.Additive;
			lastRotationUpDown = 1;
			
		} else if (tilt.x < 0.0f) {
			
			
			// A negative tilt.x poses "down" at -tilt.x*0.25, so tilt.x -0.4 targets 0.1 seconds
			// into the clip.
			transform.GetChild(0).GetChild(0).animation["down"].time = Mathf.Lerp(transform.GetChild(0).GetChild(0).animation["down"].time ,-tilt.x * 0.25f, 0.1f);
			transform.GetChild(0).GetChild(0).animation["down"].speed = 0.0f;
			transform.GetChild(0).GetChild(0).animation.Play("down");
			
			transform.GetChild(0).GetChild(0).animation["down"].blendMode = AnimationBlendMode.Additive;
			lastRotationUpDown = 2;
		
		}
		
		// The roll clip time ends up set to tilt.y*0.3. For example, tilt.y 0.5 poses 0.15 seconds
		// into "leftRotation", and tilt.y -0.5 poses the same time into "rightRotation".
		if (tilt.y > 0.0f) {
			transform.GetChild(0).GetChild(0).animation["leftRotation"].time = Mathf.Lerp(transform.GetChild(0).GetChild(0).animation["leftRotation"].time ,tilt.y*0.3f, 0.3f);
			transform.GetChild(0).GetChild(0).animation["leftRotation"].time = tilt.y*0.3f;
			transform.GetChild(0).GetChild(0).animation["leftRotation"].speed = 0.0f;
			transform.GetChild(0).GetChild(0).animation.Play("leftRotation");
			lastROtationLeftRight = 1;
		} else if (tilt.y < 0.0f) {
			transform.GetChild(0).GetChild(0).animation["rightRotation"].time = Mathf.Lerp(transform.GetChild(0).GetChild(0).animation["rightRotation"].time ,tilt.y*-0.3f, 0.3f);
			transform.GetChild(0).GetChild(0).animation["rightRotation"].time = tilt.y*-0.3f;
			transform.GetChild(0).GetChild(0).animation["rightRotation"].speed = 0.0f;
			transform.GetChild(0).GetChild(0).animation.Play("rightRotation");
			lastROtationLeftRight = 2;
		}
			
		// Recorded before this frame's FlyPlane move. LateUpdate uses this position for its stall
		// and bounds checks.
		planePosition = transform.position;
		
		
		// Touch and keyboard steering run only when no controller is connected and stats.movePlane
		// is set. LateUpdate clears movePlane during a stall. The keyboard runs in addition to
		// whichever touch mode is chosen.
		if (!stats.GetMogaStatus() && stats.movePlane) {
			
			FlyWithKeyBoard();
			
			// The various control system options
			
			if (stats.newTiltJoystick) {
				// The combined mode takes pitch and roll from tilt, and yaw and throttle from the
				// on-screen joystick.
				FlyWithTilt();
				FlyWithJoystick();
			} else if (stats.oldTilt) {
				FlyWithTiltOldSchool();
			} else if (stats.oldJoystick) {
				FlyWithOldSchoolJoystick();
			}
			
		}
		
		if (stats.GetMogaStatus() && stats.movePlane) {
			FlyWithMoga();	
		}
		
		// Called every frame whatever the input mode. It translates the plane only when movePlane
		// is set or a stall is in progress.
		FlyPlane();
		
		// Publishes speed so other users of the shared stats object can read it.
		stats.planeSpeed = speed;
		

		// GUI
		
		if (stats.showControls && !controlsActive) {
			// Widgets are toggled only when the showControls flag and controlsActive disagree, not
			// on every frame.
			showGUI();
		} else if (!stats.showControls && controlsActive) {
			hideGUI();
		}
		
		
		// The missile button's transform position is a viewport point. Converted to pixels it
		// gives the button's lower-left corner, and a touch strictly inside the inset width and
		// height counts. The missile fires when the finger lifts, so a tap fires once. Touch 1 is
		// checked as well so the button works as a second finger.
		if (stats.gameState == 1) {
			if (Moga_Input.touchCount > 0) {
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && stats.gameState == 1) {
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(missileButton.transform.position).x) {
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(missileButton.transform.position).x + missileButton.pixelInset.width) {
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(missileButton.transform.position).y) {
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(missileButton.transform.position).y + missileButton.pixelInset.height) {
									FireMissile();
								}
							}
						}
					}		
				}
			}
			
			if (Moga_Input.touchCount > 1) {
				if (Moga_Input.GetTouch(1).phase == TouchPhase.Ended && stats.gameState == 1) {
					if (Moga_Input.GetTouch(1).position.x > stats.currentCamera.ViewportToScreenPoint(missileButton.transform.position).x) {
						if (Moga_Input.GetTouch(1).position.x < stats.currentCamera.ViewportToScreenPoint(missileButton.transform.position).x + missileButton.pixelInset.width) {
							if (Moga_Input.GetTouch(1).position.y > stats.currentCamera.ViewportToScreenPoint(missileButton.transform.position).y) {
								if (Moga_Input.GetTouch(1).position.y < stats.currentCamera.ViewportToScreenPoint(missileButton.transform.position).y + missileButton.pixelInset.height) {
									FireMissile();
								}
							}
						}
					}		
				}
			}
			
			
			
			// Bullets fire while a finger is Began or Stationary on the fire button; a finger that
			// Moved this frame does not fire. FireBullet throttles itself with bulletFireDelay, so
			// calling it every frame is expected.
			if (Moga_Input.touchCount > 0) {
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Began || Moga_Input.GetTouch(0).phase == TouchPhase.Stationary) {
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).x) {
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).x + fireButton.pixelInset.width) {
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).y) {
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).y + fireButton.pixelInset.height) {
									FireBullet();
									
									if (stats.currentCamera.name == "Main Camera") {
										// Zooms the main camera toward 35 degrees by 10 percent
										// per frame while firing. LateUpdate eases it back to 60
										// once isFiring is false.
										stats.currentCamera.fieldOfView = Mathf.Lerp(stats.currentCamera.fieldOfView, 35.0f, 0.1f);
										isFiring = true;
									}
									
									if (!isPlayingBulletSound) {
										PlayBulletSound();
									}
								}
							}
						}
					}		
				}
			}
			
			if (Moga_Input.touchCount > 1) {
				if (Moga_Input.GetTouch(1).phase == TouchPhase.Began || Moga_Input.GetTouch(1).phase == TouchPhase.Stationary) {
					if (Moga_Input.GetTouch(1).position.x > stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).x) {
						if (Moga_Input.GetTouch(1).position.x < stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).x + fireButton.pixelInset.width) {
							if (Moga_Input.GetTouch(1).position.y > stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).y) {
								if (Moga_Input.GetTouch(1).position.y < stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).y + fireButton.pixelInset.height) {
									FireBullet();
									
									if (stats.currentCamera.name == "Main Camera") {
										stats.currentCamera.fieldOfView = Mathf.Lerp(stats.currentCamera.fieldOfView, 35.0f, 0.1f);
										isFiring = true;
									}
									
									if (!isPlayingBulletSound) {
										PlayBulletSound();
									}
								}
							}
						}
					}		
				}
			}
		}
			
			
		// on touch end
		
		if (Moga_Input.touchCount > 0) {
			// Runs outside the gameState check, so lifting a finger off the fire button ends the
			// zoom hold and stops the loop sound in any state.
			if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended) {
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).x) {
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).x + fireButton.pixelInset.width) {
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).y) {
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).y + fireButton.pixelInset.height) {
								if (stats.currentCamera.name == "Main Camera") {
									isFiring = false;
								}
								
								if (isPlayingBulletSound) {
									StopBulletSound();
								}
							}
						}
					}
				}		
			}
		}
		
		if (Moga_Input.touchCount > 1) {
			if (Moga_Input.GetTouch(1).phase == TouchPhase.Ended) {
				if (Moga_Input.GetTouch(1).position.x > stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).x) {
					if (Moga_Input.GetTouch(1).position.x < stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).x + fireButton.pixelInset.width) {
						if (Moga_Input.GetTouch(1).position.y > stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).y) {
							if (Moga_Input.GetTouch(1).position.y < stats.currentCamera.ViewportToScreenPoint(fireButton.transform.position).y + fireButton.pixelInset.height) {
								if (stats.currentCamera.name == "Main Camera") {
									isFiring = false;
								}
								
								if (isPlayingBulletSound) {
									StopBulletSound();
								}
							}
						}
					}
				}		
			}
		}

		
		// The controller nuke button counts only in game state 1, unpaused, with a controller
		// connected, and outside levels 0 and 13. The touch path below checks only the level.
		if (stats.gameState == 1 && !stats.paused && Moga_Input.GetKeyUp(KeyCode.Joystick1Button15) && stats.GetMogaStatus() && stats.level != 0 && stats.level != 13) {
			NukeButtonPressed();
		}
		
		if (Moga_Input.touchCount > 0) {
			if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended) {
				// HitTest uses the GUITexture's own screen rectangle instead of the manual corner
				// comparison used for the other buttons.
				if (nukeButton.HitTest(Moga_Input.GetTouch(0).position) && stats.level != 0 && stats.level != 13) {
					NukeButtonPressed();	
				}
			}
		}
		
		// Controller health-pack button, with the same state, pause and controller conditions as
		// the nuke button but no level restriction.
		if (stats.gameState == 1 && !stats.paused && Moga_Input.GetKeyUp(KeyCode.Joystick1Button12) && stats.GetMogaStatus()) {
			HealthPackButtonPressed();
		}
		
		
		if (Moga_Input.touchCount > 0) {
			if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended) {
				// A health-pack tap is accepted from touch 0 or touch 1 when it lifts inside the
				// health button.
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(healthButton.transform.position).x) {
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(healthButton.transform.position).x + healthButton.pixelInset.width) {
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(healthButton.transform.position).y) {
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(healthButton.transform.position).y + healthButton.pixelInset.height) {
								HealthPackButtonPressed();
							}
						}
					}
				}		
			}
		}
		
		if (Moga_Input.touchCount > 1) {
			if (Moga_Input.GetTouch(1).phase == TouchPhase.Ended) {
				if (Moga_Input.GetTouch(1).position.x > stats.currentCamera.ViewportToScreenPoint(healthButton.transform.position).x) {
					if (Moga_Input.GetTouch(1).position.x < stats.currentCamera.ViewportToScreenPoint(healthButton.transform.position).x + healthButton.pixelInset.width) {
						if (Moga_Input.GetTouch(1).position.y > stats.currentCamera.ViewportToScreenPoint(healthButton.transform.position).y) {
							if (Moga_Input.GetTouch(1).position.y < stats.currentCamera.ViewportToScreenPoint(healthButton.transform.position).y + healthButton.pixelInset.height) {
								HealthPackButtonPressed();
							}
						}
					}
				}		
			}
		}
		
		if (Moga_Input.touchCount > 0) {
			if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended) {
				// purchaseId chooses which product is requested. This branch does not itself close
				// the popup or reset Time.timeScale.
				if (purchaseButton.HitTest(Moga_Input.GetTouch(0).position)) {
					if (purchaseId == 1) {
						LogScreenToGoogle("PurchaseButton HealthPack on " + Application.loadedLevelName);
						stats.PurchaseProduct("healthpack");
					} else if (purchaseId == 2) {
						LogScreenToGoogle("PurchaseButton Nuke on " + Application.loadedLevelName);
						stats.PurchaseProduct("nuke");
					}
				}	
			}
		}
		
		if (Moga_Input.touchCount > 0) {
			if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended) {
				// Dismissing clears the flag for the current offer so that offer stops appearing,
				// resumes time, and hides every popup widget.
				if (dontShowThisAgainButton.HitTest(Moga_Input.GetTouch(0).position)) {
					if (purchaseId == 1) {
						showHealthPopup = false;
						Time.timeScale = 1;
						purchaseHealthPopup.gameObject.SetActive(false);
						purchaseNukePopup.gameObject.SetActive(false);
						purchaseButton.gameObject.SetActive(false);
						purchaseCancel.gameObject.SetActive(false);
						dontShowThisAgainButton.gameObject.SetActive(false);
					} else if (purchaseId == 2) {
						showNukePopup = false;
						Time.timeScale = 1;
						purchaseHealthPopup.gameObject.SetActive(false);
						purchaseNukePopup.gameObject.SetActive(false);
						purchaseButton.gameObject.SetActive(false);
						purchaseCancel.gameObject.SetActive(false);
						dontShowThisAgainButton.gameObject.SetActive(false);
					}
				}	
			}
		}
		
		if (Moga_Input.touchCount > 0) {
			if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended) {
				// Cancel resumes time and hides the popup widgets but leaves the show flags alone,
				// so the offer can appear again on the next press with nothing in stock.
				if (purchaseCancel.HitTest(Moga_Input.GetTouch(0).position)) {
					Time.timeScale = 1;
					purchaseHealthPopup.gameObject.SetActive(false);
					purchaseNukePopup.gameObject.SetActive(false);
					purchaseButton.gameObject.SetActive(false);
					purchaseCancel.gameObject.SetActive(false);
					dontShowThisAgainButton.gameObject.SetActive(false);
				}	
			}
		}
		
		airplaneangley = transform.eulerAngles.y;
		
	}
	
	/// <summary>
	/// Damage is kept in health-bar pixels. A fatal tag sets stats.Damage to 100, a turret bullet
	/// adds bulletDecrement, and an enemy missile adds five times that. The bar height is then
	/// width/3.555 minus (Damage + 3.7).
	/// </summary>
	void OnCollisionEnter (Collision other) {
		// Every fatal tag follows the same path: HP 0 and Damage 100. At 1280 wide the bar height
		// becomes 360.06 - 103.7, about 256.4 pixels.
		if (other.collider.tag == "Generator") {
			HP = 0;
			stats.Damage = 100 - HP;
			healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f-(stats.Damage + 3.7f));
		}
		if (other.collider.tag == "Terrain_Ground") {
			HP = 0;
			stats.Damage = 100 - HP;
			healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f-(stats.Damage + 3.7f));
		}
		if (other.collider.tag == "Water") {
			HP = 0;
			stats.Damage = 100 - HP;
			healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f-(stats.Damage + 3.7f));
		}
		// Only counts while HP is above 0. At 1280 wide the first hit adds about 18.0 to Damage,
		// leaving a bar of about 360.06 - 21.7 = 338.4 pixels.
		if (other.collider.tag == "Turret_bullet" && HP > 0) {
			HP-= 5;
			stats.Damage = stats.Damage + bulletDecrement;
			impactSoundSource.Play();
			Transform q;
			// Spawns a hit marker from the bulletMark prefab at its own stored position.
			q = Instantiate(bulletMark) as Transform;
			healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f-(stats.Damage + 3.7f));
		}
		// Takes 25 HP and about 90 bar pixels at 1280 wide. Four missile hits bring HP to 0 and
		// remove roughly the whole bar height.
		if (other.collider.tag == "Enemy_Missile" && HP > 0) {
			gameObject.GetComponent<CameraShakeScript>().DoShake();
			HP-= 25;
			
			if (stats.level == 0) {
				if (missileHitSound != null) {
					missileHitSource.PlayOneShot(missileHitSound);
				}
			}
			
			stats.Damage = stats.Damage + (bulletDecrement * 5);
			Transform q;
			q = Instantiate(missileMark) as Transform;
			healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f-(stats.Damage + 3.7f));
		}
		if (other.collider.tag == "Bridge") {
			HP = 0;
			stats.Damage = 100 - HP;
			healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f-(stats.Damage + 3.7f));
		}
		if (other.collider.tag == "Tank") {
			HP = 0;
			stats.Damage = 100 - HP;
			healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f-(stats.Damage + 3.7f));
		}
		if (other.collider.tag == "Castle") {
			HP = 0;
			stats.Damage = 100 - HP;
			healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f-(stats.Damage + 3.7f));
		}
		if (other.collider.tag == "DAMOCLES") {
			HP = 0;
			stats.Damage = 100 - HP;
			healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f-(stats.Damage + 3.7f));
		}
		if (other.collider.tag == "helicopter") {
			HP = 0;
			stats.Damage = 100 - HP;
			healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f-(stats.Damage + 3.7f));
		}
		
		// Set once, the first time HP drops below 100.
		if (HP < 100 && !stats.isDamaged) {
			stats.isDamaged = true;
		}
		
		// Smoke turns on below 50 HP. LateUpdate turns it off above 50, and neither happens at
		// exactly 50.
		if (damageSmoke != null) {
			if (HP < 50 && !damageSmoke.activeSelf) {
				damageSmoke.SetActive(true);
			}
		}
		
		// Runs on the collision that takes HP to 0: stats.hp still holds the HP before it.
		if (HP <= 0 && stats.hp > 0) {
			
			stats.SaveDataToFile();
			hideGUI();
			if (!stats.level4BorderCrossed) {
				stats.PlayerIsDead();
				stats.missionFailMessage = "Mission Failed \n Your Dead!!!";
			}
			
			jetExplosionSoundSource.Play();
			
			outOfBoundsWarning.gameObject.SetActive(false);
			
			// After this, deathParticle refers to the spawned instance rather than the prefab.
			deathParticle = Instantiate(deathParticle,gameObject.transform.position,gameObject.transform.rotation) as ParticleSystem;
			LogScreenToGoogle("Player Died on " + Application.loadedLevelName);
			
		}
		// stats.hp is updated after the death check, which is what lets that check see the HP from
		// before this hit.
		stats.hp = HP;
	}
	
	/// <summary>
	/// Controller steering. Shoulder buttons pitch and roll, the right stick sets throttle and yaw,
	/// the face buttons and L1/R1 fire, the triggers also set throttle, and the left stick pitches
	/// and banks with automatic levelling.
	/// </summary>
	void  FlyWithMoga() {
		
		// For example, rotateSpeed 25 at 60 frames per second gives about 0.417 degrees per frame.
		// Buttons 6 and 7 pitch at twice this, and buttons 4 and 5 roll at three times it.
		rotateAmount = rotateSpeed * Time.deltaTime;
		
		
		if (Moga_Input.GetKey(KeyCode.Joystick1Button6)) {
			transform.Rotate(rotateAmount*2,0,0);
		}
		
		if (Moga_Input.GetKey(KeyCode.Joystick1Button7)) {
			transform.Rotate(-rotateAmount*2,0,0);
		}
		
		if (Moga_Input.GetKey(KeyCode.Joystick1Button4)) {
			transform.Rotate(0,0,rotateAmount*3);
		}
		
		if (Moga_Input.GetKey(KeyCode.Joystick1Button5)) {
			transform.Rotate(0,0,-rotateAmount*3);
		}
		
		// Pulling the right stick (negative) raises speed while it is at or below maxSpeed, and
		// pushing it lowers speed while at or above minSpeed. The bound is tested before the step,
		// so with speedConstant 1, speed 40 and a full pull, speed can reach 41.
		if (Moga_Input.GetAxis("LookVertical") != 0.0f) {
			
			if (Moga_Input.GetAxis("LookVertical") < 0.0f) {
				if (speed <= maxSpeed) {
					speed += -speedConstant * Moga_Input.GetAxis("LookVertical");
				}
			} else if (Moga_Input.GetAxis("LookVertical") > 0.0f) {
				if (speed >= minSpeed) {
					speed += -speedConstant * Moga_Input.GetAxis("LookVertical");
				}
			}
			
		}
		
		
		// Yaw uses only the sign of the horizontal axis, so any deflection turns at the full
		// rotateAmount.
		if (Moga_Input.GetAxis("LookHorizontal") != 0.0f) {
			if (Moga_Input.GetAxis("LookHorizontal") < 0.0f) {
				transform.Rotate(0,-rotateAmount,0);
			} else if (Moga_Input.GetAxis("LookHorizontal") > 0.0f) {
				transform.Rotate(0,rotateAmount,0);
			}
		}
		
		// A and R1 fire on the press frame only. B and L1 fire while held, with the loop sound
		// started once.
		if (Moga_Input.GetKeyDown(aButtonKeyCode) && stats.gameState == 1) {
			FireMissile();
		}
		
		if (Moga_Input.GetKey(bButtonKeyCode) & stats.gameState == 1) {
			FireBullet();
			
			if (!isPlayingBulletSound) {
				PlayBulletSound();
			}
			
		}
		
		
		if (Moga_Input.GetKeyUp(bButtonKeyCode)) {
			if (isPlayingBulletSound) {
				StopBulletSound();
			}
		}
		
		
		// Unlike B, L1 fires whatever the game state is.
		if (Moga_Input.GetKey(l1Button)) {
			FireBullet();
			
			if (!isPlayingBulletSound) {
				PlayBulletSound();
			}
			
		} else if (Moga_Input.GetKeyUp(l1Button)) {
			if (isPlayingBulletSound) {
				StopBulletSound();
			}
		}
		
		if (Moga_Input.GetKeyDown(r1Button) & stats.gameState == 1) {
			FireMissile();
		}
		
		
		
		  
		// Trigger throttle uses fixed limits of 40 and 4 instead of maxSpeed and minSpeed. L2 is
		// tested first, so when both triggers are held only L2 applies.
		if (Moga_Input.GetAxis(l2Axis) > 0.0f) {
			if (speed <= 40.0f)
			{
				speed = speed+(speedConstant*Moga_Input.GetAxis(l2Axis));	
			}
		}
		else if (Moga_Input.GetAxis(r2Axis) > 0.0f) {
			if (speed >= 4.0f)
			{
				speed = speed+(speedConstant*(-1* Moga_Input.GetAxis(r2Axis)));
			}	
		}
		
		
		// The left stick pitches at 30 degrees per second per unit in local space and yaws at the
		// same rate in world space.
		if (Moga_Input.GetAxis("Horizontal") != 0.0f || Moga_Input.GetAxis("Vertical") != 0.0f) {
			
			tilt.x = -Moga_Input.GetAxis("Vertical");
			tilt.y = Moga_Input.GetAxis("Horizontal");
			
			
			tilt.x = tilt.x;
			transform.Rotate(-tilt.x*Time.deltaTime*-30,0,0);
			transform.Rotate(0,tilt.y*Time.deltaTime*30, 0,Space.World);
			
		
			// Bank limiting from the previous frame's roll. Turning left with roll between 45 and
			// 90, or right with roll between 270 and 315, rolls only 1 degree per second.
			// Otherwise the jet rolls 20 degrees per second per unit against tilt.y.
			if (tilt.y < 0.0f && rotationz > 45 && rotationz < 90) {
				transform.Rotate(0,0,Time.deltaTime*-1);
			}
			else if (tilt.y > 0.0f && rotationz < 315 && rotationz > 270) {
				transform.Rotate(0,0,Time.deltaTime*1);
			} else {
				transform.Rotate(0,0,tilt.y*Time.deltaTime*20*-1);
			}
			
			
			
			rotationx = (int) transform.eulerAngles.x;
			rotationy = (int) transform.eulerAngles.y;
			rotationz = (int) transform.eulerAngles.z;
			
			positionx = transform.position.x;
			positiony = transform.position.y;
			positionz = transform.position.z;
		
			
			// Auto-levelling applies while the horizontal stick is within 0.05 of centre, at 50
			// degrees per second. From 1 to 89 or 271 to 359 it rolls toward 0, and from 91 to 269
			// it rolls toward 180.
			if (rotationz > 0 && rotationz < 90 && tilt.y <= 0.05 && tilt.y >= -0.05) {
				transform.Rotate(0,0,Time.deltaTime*-50);
			}
			if (rotationz > 0 && rotationz > 270 && tilt.y <= 0.05 && tilt.y >= -0.05) {
				transform.Rotate(0,0,Time.deltaTime*50);
			}
			if (rotationz > 180 && rotationz < 270 && tilt.y <= 0.05 && tilt.y >= -0.05) {
				transform.Rotate(0,0,Time.deltaTime*-50);
			}
			if (rotationz < 180 && rotationz > 90 && tilt.y <= 0.05 && tilt.y >= -0.05) {
				transform.Rotate(0,0,Time.deltaTime*50);
			}
			
			
		} else if ( Moga_Input.GetAxis("Horizontal") == 0.0f || Moga_Input.GetAxis("Vertical") == 0.0f ) {
			
			if (Moga_Input.GetAxis("Horizontal") == 0.0f) {
				tilt.y = Moga_Input.GetAxis("Horizontal");
			}
			if (Moga_Input.GetAxis("Vertical") == 0.0f) {
				tilt.x = -Moga_Input.GetAxis("Vertical");
			}
		}
	}
	
	/// <summary>
	/// Device pitch from the accelerometer: atan2(|y|, z) in degrees gives 0 to 180, which is
	/// mirrored to 180 to 360 when acceleration.y is positive. Example: y -0.5 and z -0.5 give 135,
	/// and with calibrationDegree 90, degrees becomes 45. With y 0.5 instead, j is 225 and degrees
	/// is 135.
	/// </summary>
	void calculateJetTilt() {
		float j = Mathf.Atan2(Mathf.Sqrt(Moga_Input.acceleration.y * Moga_Input.acceleration.y), Moga_Input.acceleration.z) * 180 / Mathf.PI;
		
		if (-Moga_Input.acceleration.y >= 0) {
				
		} else if (-Moga_Input.acceleration.y < 0) {
				j = 180 - j + 180;
		}
		
		// Wraps into 0 to 360. For example, j 10 with calibration 30 gives 340 instead of -20.
		if (j - stats.calibrationDegree < 0) {
			degrees = 360 - stats.calibrationDegree + j;
		} else {
			degrees = j - stats.calibrationDegree;
		}
		
	}
	
	/// <summary>
	/// Applies per-frame effects that depend on speed (afterburner colour and scale, engine pitch,
	/// sound barrier), then moves the jet forward along its local z. It first refreshes degrees for
	/// the tilt modes.
	/// </summary>
	void FlyPlane () {
		
		calculateJetTilt();
		
		// Brightness grows linearly with speed. At speed 22.2 each channel is about 1.0.
		afterburn.color = new Color((speed * 0.045f),(speed * 0.045f),(speed * 0.045f));
		
		
		// Engine pitch rises with speed. For example, speed 40 gives a pitch of 1.5.
		jetSoundSource.pitch = 1.0f + (0.0125f * speed);
		
		// Fires only while speed is strictly between 35 and 36. lastSoundBarrier blocks repeats
		// for 10 seconds after each trigger.
		if (speed > 35.0f && speed < 36.0f && !soundBarrierActive && lastSoundBarrier < Time.timeSinceLevelLoad) {
			soundBarrierActive = true;
			soundBarrierTime = Time.timeSinceLevelLoad;
			soundBarrier.SetActive(true);
			
			if (stats.isSoundFxOn) {
				soundBarrierSoundSource.volume = 0.3f;
				soundBarrierSoundSource.Play();
			} else {
				soundBarrierSoundSource.volume = 0.0f;
			}
			
			stats.shakeCamera = true;
			lastSoundBarrier = Time.timeSinceLevelLoad + 10.0f;
			
		}
		
		// The effect and the camera shake stay on for 1 second after the trigger.
		if (soundBarrierTime + 1.0f < Time.timeSinceLevelLoad && soundBarrierActive) {
			soundBarrier.SetActive(false);
			soundBarrierActive = false;
			stats.shakeCamera = false;
		}
		
		// The afterburner length follows speed: speed 40 gives a z scale of 1.0, and the texture
		// scroll constant becomes -0.07.
		for (int i = 0; i < afterBurner.Length; i++) {
			temper = afterBurner[i].transform.localScale;
			afterBurner[i].transform.localScale = new Vector3(temper.x, temper.y,(speed * 0.025f));
			afterBurner[i].GetComponentInChildren<MoveTexture>().moveBaseConstant = speed * -0.00175f;
			
		}
		
		// In normal flight the jet moves speed*deltaTime each frame. If movePlane is false outside
		// a stall, the jet does not move.
		if (stats.movePlane && !isStalling) {
			transAmount = speed * Time.deltaTime;
			transform.Translate(0,0,transAmount);
		} else if (isStalling) {
			if (speed > 4) {
				speed -= 0.01f;
			}
			
			transAmount = speed * Time.deltaTime;
			transform.Translate(0,0,transAmount);
		}
		
	}
	
	/// <summary>
	/// On-screen joystick: x yaws the jet and sets the rudder, y sets throttle, and pulling back
	/// also angles the wing brakes.
	/// </summary>
	void FlyWithJoystick() {
		transAmount = speed * Time.deltaTime;
		// Applied at half strength below. For example, rotateSpeed 55, full deflection and 60
		// frames per second give about 0.46 degrees of yaw per frame.
		rotateAmountY = rotateSpeed * Time.deltaTime * moveJoystick.position.x;
		
		
		// The throttle changes speed every frame by speedConstant times the stick position, within
		// fixed limits of 40 and 4. The limits are checked before each step.
		if (moveJoystick.position.y > 0.0f) {
			if (speed <= 40.0f) {
				speed += speedConstant * moveJoystick.position.y;
			}
		} else if (moveJoystick.position.y < 0.0f) {
			if (speed >= 4.0f) {
				speed += speedConstant * moveJoystick.position.y;
			}
		}
		
		if (rudder != null) {
			Vector3 temp = rudder.localEulerAngles;
			// The rudder swings from 220 to 320 degrees around a rest angle of 270 as x goes from
			// -1 to 1.
			rudder.localEulerAngles = new Vector3(temp.x, 270+(moveJoystick.position.x*50), temp.z);
		}
		// The brakes move only with the stick centred or pulled back: full back gives 320 degrees,
		// centred gives 270.
		if (moveJoystick.position.y <= 0.0f) {
			if (lefttFrontWingBrake != null) {
				Vector3 temp = lefttFrontWingBrake.localEulerAngles;
				lefttFrontWingBrake.localEulerAngles = new Vector3(270+(moveJoystick.position.y*-50), temp.y, temp.z);
			}
			if (rightFrontWingBrake != null) {
				Vector3 temp = rightFrontWingBrake.localEulerAngles;
				rightFrontWingBrake.localEulerAngles = new Vector3(270+(moveJoystick.position.y*-50), temp.y, temp.z);
			}
		}
		
		transform.Rotate(0,rotateAmountY*0.5f,0);
		
	}
	
	/// <summary>
	/// Tilt steering. Roll comes from sideways acceleration and pitch from the calibrated degrees
	/// value. Levels 0 and 13 scale both by speed.
	/// </summary>
	void FlyWithTilt() {
		transAmount = speed * Time.deltaTime;
		
		tilt.y = Moga_Input.acceleration.x;
		
		// From 180 to 360 degrees, tilt.x is positive (360 - degrees)*0.011, and below 180 it is
		// negative. For example, 340 gives 0.22 and 20 gives -0.22.
		if (degrees <= 360 && degrees >= 180) {
			tilt.x = (360.0f - degrees) * 0.011f;
		} else if (degrees < 180) {
			tilt.x = (degrees) * -0.011f;
		}
		
		rotateAmountX = rotateSpeed * Time.deltaTime * tilt.x;
		rotateAmountY = rotateSpeed * Time.deltaTime * tilt.y;
		
		
		// In levels 0 and 13, slower flight turns harder. Pitch factor -2-(3-speed*0.067) is about
		// -4.0 at speed 15 and -1.985 at speed 45. Roll factor 3+(3-speed*0.067) is about 5.0 at
		// 15 and 2.985 at 45.
		if (stats.level == 0 || stats.level == 13) {
			transform.Rotate((rotateAmountX * (-2 - (3 - speed * 0.067f))) ,0,0);
		} else {
			transform.Rotate((rotateAmountX * -2) ,0,0);
		}
		
		if (stats.level == 0 || stats.level == 13) {
			transform.Rotate(0,0,-rotateAmountY * (3 + (3 - speed * 0.067f)));
		} else {
			transform.Rotate(0,0,-rotateAmountY * 3);
		}
		
		
	}
	
	/// <summary>
	/// Older tilt steering. Pitch is 100 degrees per second per unit, yaw is in world space, roll
	/// is banked against tilt.y, and auto-levelling runs once the roll passes 3 degrees.
	/// </summary>
	void FlyWithTiltOldSchool() {
		
		transAmount = speed * Time.deltaTime;
		
		// tilt.x keeps -acceleration.y only if degrees falls outside both ranges tested below.
		tilt.x = -Moga_Input.acceleration.y;
		tilt.y = Moga_Input.acceleration.x;
		
		if (degrees <= 360 && degrees >= 180) {
			tilt.x = (360.0f - degrees) * 0.011f;
		} else if (degrees < 180) {
			tilt.x = (degrees) * -0.011f;
		}
		
		
		transform.Rotate(tilt.x*Time.deltaTime*-100,0,0,Space.Self);
		
		// Yaw is 100 degrees per second per unit, or 150 in level 0.
		if (stats.level != 0 ) {
			transform.Rotate(0,tilt.y*Time.deltaTime*100, 0,Space.World);
		} else if (stats.level == 0 || stats.level == 13 ) {
			transform.Rotate(0,tilt.y*Time.deltaTime*150, 0,Space.World);
		}
		
		
		// Same bank limiting as the controller path, but the free roll rate is 100 degrees per
		// second per unit.
		if (tilt.y < 0.0f && rotationz > 45 && rotationz < 90) {
			transform.Rotate(0,0,Time.deltaTime*-1);
		}
		else if (tilt.y > 0.0f && rotationz < 315 && rotationz > 270) {
			transform.Rotate(0,0,Time.deltaTime*1);
		} else {
			transform.Rotate(0,0,tilt.y*Time.deltaTime*100*-1);
		}
		
		rotationx = (int) transform.eulerAngles.x;
		rotationy = (int) transform.eulerAngles.y;
		rotationz = (int) transform.eulerAngles.z;
		
		positionx = transform.position.x;
		positiony = transform.position.y;
		positionz = transform.position.z;
		
		// Auto-levelling only above 3 degrees of roll. Its dead zone is uneven, from -0.02 to 0.05
		// of tilt.y.
		if (rotationz > 3) {
			if (rotationz > 0 && rotationz < 90 && tilt.y <= 0.05 && tilt.y >= -0.02) {
				transform.Rotate(0,0,Time.deltaTime*-50);
			}
			if (rotationz > 0 && rotationz > 270 && tilt.y <= 0.05 && tilt.y >= -0.02) {
				transform.Rotate(0,0,Time.deltaTime*50);
			}
			if (rotationz > 180 && rotationz < 270 && tilt.y <= 0.05 && tilt.y >= -0.02) {
				transform.Rotate(0,0,Time.deltaTime*-50);
			}
			if (rotationz < 180 && rotationz > 90 && tilt.y <= 0.05 && tilt.y >= -0.02) {
				transform.Rotate(0,0,Time.deltaTime*50);
			}
		}
		
	}
	
	/// <summary>
	/// Older joystick steering. Stick y pitches and stick x yaws in world space at 30 degrees per
	/// second per unit, doubled in level 0. It uses the same bank limiting and auto-levelling as
	/// the controller path.
	/// </summary>
	void FlyWithOldSchoolJoystick() {
		
		transAmount = speed * Time.deltaTime;
		
		
		tilt.x = moveJoystick.position.y;
		tilt.y = moveJoystick.position.x;
		
		tilt.x = tilt.x;
		
		if (stats.level != 0) {
			transform.Rotate(-tilt.x*Time.deltaTime*-30,0,0);
			transform.Rotate(0,tilt.y*Time.deltaTime*30, 0,Space.World);
		} else if (stats.level == 0) {
			transform.Rotate(-tilt.x*Time.deltaTime*-60,0,0);
			transform.Rotate(0,tilt.y*Time.deltaTime*60, 0,Space.World);
		}
		
		
		if (tilt.y < 0.0f && rotationz > 45 && rotationz < 90) {
			transform.Rotate(0,0,Time.deltaTime*-1);
		}
		else if (tilt.y > 0.0f && rotationz < 315 && rotationz > 270) {
			transform.Rotate(0,0,Time.deltaTime*1);
		} else {
			transform.Rotate(0,0,tilt.y*Time.deltaTime*20*-1);
		}
		
		
		
		rotationx = (int) transform.eulerAngles.x;
		rotationy = (int) transform.eulerAngles.y;
		rotationz = (int) transform.eulerAngles.z;
		
		positionx = transform.position.x;
		positiony = transform.position.y;
		positionz = transform.position.z;
		
		if (rotationz > 0 && rotationz < 90 && tilt.y <= 0.05 && tilt.y >= -0.05) {
			transform.Rotate(0,0,Time.deltaTime*-50);
		}
		if (rotationz > 0 && rotationz > 270 && tilt.y <= 0.05 && tilt.y >= -0.05) {
			transform.Rotate(0,0,Time.deltaTime*50);
		}
		if (rotationz > 180 && rotationz < 270 && tilt.y <= 0.05 && tilt.y >= -0.05) {
			transform.Rotate(0,0,Time.deltaTime*-50);
		}
		if (rotationz < 180 && rotationz > 90 && tilt.y <= 0.05 && tilt.y >= -0.05) {
			transform.Rotate(0,0,Time.deltaTime*50);
		}
		
		
	}
	
	/// <summary>
	/// Keyboard steering that runs alongside any touch mode. The Vertical and Horizontal axes pitch
	/// and roll, the arrow keys pitch and yaw, and x and z roll.
	/// </summary>
	void FlyWithKeyBoard() {
		transAmount = speed * Time.deltaTime;
		
		rotateAmount = rotateSpeed * Time.deltaTime;
		
		// Axis input pitches at twice and rolls at three times rotateAmount. Arrow keys add their
		// own rotation on top in the same frame.
		transform.Rotate(rotateAmount*2*Moga_Input.GetAxis("Vertical"),0,0);
		transform.Rotate(0,0,-rotateAmount*3*Moga_Input.GetAxis("Horizontal"));
		
		
		if (Moga_Input.GetKey("up")) {
			transform.Rotate(rotateAmount*2,0,0);
		}
		
		if (Moga_Input.GetKey("down")) {
			transform.Rotate(-rotateAmount*2,0,0);
		}
		
		if (Moga_Input.GetKey("left")) {
			transform.Rotate(0,-rotateAmount,0);
		}
		
		if (Moga_Input.GetKey("right")) {
			transform.Rotate(0,rotateAmount,0);
		}
		
		if (Moga_Input.GetKey("x")) {
			transform.Rotate(0,0,-rotateAmount*3);
		}
		
		if (Moga_Input.GetKey("z")) {
			transform.Rotate(0,0,rotateAmount*3);
		}
		
	}
	
	/// <summary>
	/// Runs after every Update: camera zoom recovery, smoke and audio listener state, runtime
	/// calibration, bounds and stall handling, crosshair placement, speed particles, launcher
	/// reloads and keyboard firing.
	/// </summary>
	void LateUpdate () {
		
		// Eases the field of view back toward 60 by 10 percent per frame. For example, 35 becomes
		// 37.5 on the next frame.
		if (stats.currentCamera.name == "Main Camera" && !isFiring) {
			if (stats.currentCamera.fieldOfView < 60) {
				stats.currentCamera.fieldOfView = Mathf.Lerp(stats.currentCamera.fieldOfView, 60.0f, 0.1f);
			}
		}
		
		if (damageSmoke != null) {
			if (HP > 50 && damageSmoke.gameObject.activeSelf) {
				damageSmoke.gameObject.SetActive(false);
			}
		}
		
		
		// In level 0, the listener is switched on only while godMode is false. It is switched off
		// while paused or once the mission state is confirmed.
		if (stats.level == 0) {
			if ((!stats.paused || !stats.isMissionStateConfirmed) && !gameObject.GetComponent<AudioListener>().enabled) {
				if (stats.level != 0) {
					gameObject.GetComponent<AudioListener>().enabled = true;
				} else {
					if (!stats.godMode) {
						gameObject.GetComponent<AudioListener>().enabled = true;
					}
				}
			} else if (stats.paused || stats.isMissionStateConfirmed ) {
				if (gameObject.GetComponent<AudioListener>().enabled) {
					gameObject.GetComponent<AudioListener>().enabled = false;
				}
			}
		}
		
		// Touching the calibrate button stores the current forward acceleration and pitch angle,
		// and calculateJetTilt subtracts the angle from later readings. Unlike calculateJetTilt,
		// the horizontal part here includes acceleration.x.
		if (Moga_Input.touchCount > 0) {
			if (calibrateButtonRuntime.HitTest(Moga_Input.GetTouch(0).position)) {
				stats.calibrationValue = -Moga_Input.acceleration.y;
				
				float j = Mathf.Atan2(Mathf.Sqrt(Moga_Input.acceleration.y * Moga_Input.acceleration.y+Moga_Input.acceleration.x * Moga_Input.acceleration.x), Moga_Input.acceleration.z) * 180 / Mathf.PI;
				
				if (-Moga_Input.acceleration.y >= 0) {
						
				} else if (-Moga_Input.acceleration.y < 0) {
						j = 180 - j + 180;
				}
				
				stats.calibrationDegree = j;
				
			}
		}
		
		
		// Bounds handling runs before the stall checks, so both can enable SmoothLookAt in the
		// same frame.
		OutOfBounds();
		
		// Stall start: steering stops because movePlane is cleared, SmoothLookAt is enabled,
		// stallTarget is placed under the plane at y -10, and the stall message is shown.
		if (planePosition.y > stallStart && !isStalling) {
			stallTarget.position = new Vector3(planePosition.x, -10, planePosition.z);
			
			if (gameObject.GetComponent<SmoothLookAt>() != null) {
				gameObject.GetComponent<SmoothLookAt>().enabled = true;
			}
			
			stats.movePlane = false;
			isStalling = true;
			stallMessage.gameObject.SetActive(true);
		}
		
		// The stall ends only below stallEnd, which re-enables steering and hides the message.
		if (isStalling && planePosition.y < stallEnd) {
			if (gameObject.GetComponent<SmoothLookAt>() != null) {
				gameObject.GetComponent<SmoothLookAt>().enabled = false;
			}
			
			stats.movePlane = true;
			isStalling = false;
			stallMessage.gameObject.SetActive(false);
		}
		
		// Keeps the look target directly beneath the plane while it drifts during the stall.
		if (isStalling) {
			stallTarget.position = new Vector3(planePosition.x, -10, planePosition.z);
		}
		
		// Overrides the inset set in Start every frame, so the crosshair follows the projected aim
		// point.
		crossPosition = stats.currentCamera.WorldToScreenPoint(crosshairPosition.transform.position);
		
		crosshair.pixelInset = new Rect(crossPosition.x,crossPosition.y,Screen.width/20,Screen.width/20);
		
		// Speed lines show at 25 or more and hide below 25. They are toggled only on change.
		if (speed >= 25 && !speedParticles.activeSelf) {
			speedParticles.SetActive(true);
		} else if (speed < 25 && speedParticles.activeSelf) {
			speedParticles.SetActive(false);
		}
		
		
		if (!stats.paused && Moga_Input.GetKeyUp("m")) {
			FireMissile();
		}
		
		
		// Each launcher reappears fireDelay seconds after its own last shot. For example, with
		// fireDelay 4 and a shot at t=10, it is shown again once Time.time passes 14.
		if (rightMissileShotTime + fireDelay < Time.time) {
			rightLauncher.renderer.enabled = true;
		}
		
		if (rightMissileShotTime_2 + fireDelay < Time.time) {
			rightLauncher_2.renderer.enabled = true;
		}
		
		if (rightMissileShotTime_3 + fireDelay < Time.time) {
			rightLauncher_3.renderer.enabled = true;
		}
		
		if (leftMissileShotTime + fireDelay < Time.time) {
			leftLauncher.renderer.enabled = true;
		}
		
		if (leftMissileShotTime_2 + fireDelay < Time.time) {
			leftLauncher_2.renderer.enabled = true;
		}
		
		if (leftMissileShotTime_3 + fireDelay < Time.time) {
			leftLauncher_3.renderer.enabled = true;
		}
		
		// The n key fires while held. On release it calls FireBullet once more, which still obeys
		// the throttle, and stops the loop sound.
		if (!stats.paused) {
			if (Moga_Input.GetKey("n")) {
				FireBullet();
				if (!isPlayingBulletSound) {
					PlayBulletSound();
				}
			}
			
			if (Moga_Input.GetKeyUp("n")) {
				FireBullet();
				if (isPlayingBulletSound) {
					StopBulletSound();
				}
			}
			
		}
		
	}
	
	/// <summary>
	/// Spawns one bullet from a random muzzle, at most once per bulletFireDelay. It sets the
	/// bullet's speed and excludes the jet from its collisions.
	/// </summary>
	void FireBullet() {
		
		// The integer overload of Random.Range excludes the maximum, so rand is 1 to 5, one value
		// per muzzle.
		rand = UnityEngine.Random.Range(1,6);
			
		// The shot counter goes up only when a bullet actually spawns, not on every throttled
		// call.
		if (bulletShotTime + bulletFireDelay < Time.time) {
			
			stats.numberOfBulletsFired++;
			switch(rand) {
			case 1:
				
				Rigidbody clonedBullet = (Rigidbody)Instantiate(bullet,launcher.transform.position,launcher.transform.rotation);
					if (clonedBullet.GetComponent<Bullet_Plane>() != null) {
						clonedBullet.GetComponent<Bullet_Plane>().speed = bulletSpeed;
					}
				
				bulletShotTime = Time.time;
					
				// Stops the new bullet from colliding with the jet that fired it.
				Physics.IgnoreCollision(clonedBullet.collider,collider);
					
				break;
				
			case 2:
				
				clonedBullet = (Rigidbody)Instantiate(bullet,launcher_1.transform.position,launcher_1.transform.rotation);
					if (clonedBullet.GetComponent<Bullet_Plane>() != null) {
						clonedBullet.GetComponent<Bullet_Plane>().speed = bulletSpeed;
					}
				
				bulletShotTime = Time.time;
					
				Physics.IgnoreCollision(clonedBullet.collider,collider);
					
				break;
				
			case 3:
				
				clonedBullet = (Rigidbody)Instantiate(bullet,launcher_2.transform.position,launcher_2.transform.rotation);
					if (clonedBullet.GetComponent<Bullet_Plane>() != null) {
						clonedBullet.GetComponent<Bullet_Plane>().speed = bulletSpeed;
					}
				
				bulletShotTime = Time.time;
					
				Physics.IgnoreCollision(clonedBullet.collider,collider);
					
				break;
			
			case 4:
				
				clonedBullet = (Rigidbody)Instantiate(bullet,launcher_3.transform.position,launcher_3.transform.rotation);
					if (clonedBullet.GetComponent<Bullet_Plane>() != null) {
						clonedBullet.GetComponent<Bullet_Plane>().speed = bulletSpeed;
					}
				
				bulletShotTime = Time.time;
					
				Physics.IgnoreCollision(clonedBullet.collider,collider);
					
				break;
				
			case 5:
				
				clonedBullet = (Rigidbody)Instantiate(bullet,launcher_4.transform.position,launcher_4.transform.rotation);
					if (clonedBullet.GetComponent<Bullet_Plane>() != null) {
						clonedBullet.GetComponent<Bullet_Plane>().speed = bulletSpeed;
					}
				
				bulletShotTime = Time.time;
					
				Physics.IgnoreCollision(clonedBullet.collider,collider);
					
				break;
				
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Fires up to a number of missiles set by the upgrade level, one per loaded launcher. Hiding a
	/// launcher's renderer marks it empty until LateUpdate shows it again.
	/// </summary>
	void FireMissile() {
		
		int missilesToFire = 0;
		
		// Based on upgrade level
		if (stats.missileUpgradeLevel == 0) {
			missilesToFire = 1;
		} else if (stats.missileUpgradeLevel == 1) {
			missilesToFire = 2;
		} else if (stats.missileUpgradeLevel == 2) {
			missilesToFire = 4;
		} else if (stats.missileUpgradeLevel == 3) {
			missilesToFire = 6;
		}
		
		// Each pass takes the first loaded launcher in the order right, left, right 2, left 2,
		// right 3, left 3. Passes that find none loaded do nothing. At level 1 with all six
		// loaded, the right and left launchers fire.
		for (int i = 0; i < missilesToFire; i++) {
			if (rightLauncher.renderer.enabled == true) {
				rightLauncher.renderer.enabled = false;
						
				Rigidbody clonedMissile = (Rigidbody)Instantiate(rightMissile,rightLauncher.transform.position,rightLauncher.transform.rotation);
				if (clonedMissile.GetComponent<MissileScript>() != null) {
					clonedMissile.GetComponent<MissileScript>().speed = missileSpeed;
				}
				// Missiles get enemy_1 as their target only in levels 0 and 13, and only when it
				// is set.
				if (stats.level == 0 || stats.level == 13) {
					if (enemy_1 != null) {
						clonedMissile.GetComponent<MissileScript>().target = enemy_1.transform;
					}
				}
					
					clonedMissile.GetComponent<MissileScript>().damping = damp;
				
					// Excluding the jet from the missile's collisions keeps the missile from
					// hitting it at launch. The recorded time starts this launcher's reload.
					Physics.IgnoreCollision(clonedMissile.collider,collider);
					rightMissileShotTime = Time.time;
					
					stats.MissileFired();
					stats.numberOfMissilesFired_+=1;
			} else if (leftLauncher.renderer.enabled == true) {
				leftLauncher.renderer.enabled = false;
						
				Rigidbody clonedMissile = (Rigidbody)Instantiate(leftMissile,leftLauncher.transform.position,leftLauncher.transform.rotation);
				if (clonedMissile.GetComponent<MissileScript>() != null) {
					clonedMissile.GetComponent<MissileScript>().speed = missileSpeed;
				}
				
				if (stats.level == 0 || stats.level == 13) {
					if (enemy_1 != null) {
						clonedMissile.GetComponent<MissileScript>().target = enemy_1.transform;
					}
				}
					
					clonedMissile.GetComponent<MissileScript>().damping = damp;
					
					Physics.IgnoreCollision(clonedMissile.collider,collider);
					leftMissileShotTime = Time.time;
					
					stats.MissileFired();
					stats.numberOfMissilesFired_+=1;
			} else if (rightLauncher_2.renderer.enabled == true) {
				rightLauncher_2.renderer.enabled = false;
						
					Rigidbody clonedMissile = (Rigidbody)Instantiate(rightMissile,rightLauncher_2.transform.position,rightLauncher_2.transform.rotation);
					if (clonedMissile.GetComponent<MissileScript>() != null) {
						clonedMissile.GetComponent<MissileScript>().speed = missileSpeed;
					}
					if (stats.level == 0 || stats.level == 13) {
						if (enemy_1 != null) {
							clonedMissile.GetComponent<MissileScript>().target = enemy_1.transform;
						}
					}
					
					clonedMissile.GetComponent<MissileScript>().damping = damp;
				
					Physics.IgnoreCollision(clonedMissile.collider,collider);
					rightMissileShotTime_2 = Time.time;
					
					stats.MissileFired();
					stats.numberOfMissilesFired_+=1;
			} else if (leftLauncher_2.renderer.enabled == true) {
				leftLauncher_2.renderer.enabled = false;
						
				Rigidbody clonedMissile = (Rigidbody)Instantiate(leftMissile,leftLauncher_2.transform.position,leftLauncher_2.transform.rotation);
				if (clonedMissile.GetComponent<MissileScript>() != null) {
					clonedMissile.GetComponent<MissileScript>().speed = missileSpeed;
				}
				if (stats.level == 0 || stats.level == 13) {
					if (enemy_1 != null) {
						clonedMissile.GetComponent<MissileScript>().target = enemy_1.transform;
					}
				}
					
					clonedMissile.GetComponent<MissileScript>().damping = damp;
				
				
					Physics.IgnoreCollision(clonedMissile.collider,collider);
					leftMissileShotTime_2 = Time.time;
					
					stats.MissileFired();
					stats.numberOfMissilesFired_+=1;
			} else if (rightLauncher_3.renderer.enabled == true) {
				rightLauncher_3.renderer.enabled = false;
						
					Rigidbody clonedMissile = (Rigidbody)Instantiate(rightMissile,rightLauncher_3.transform.position,rightLauncher_3.transform.rotation);
					if (clonedMissile.GetComponent<MissileScript>() != null) {
						clonedMissile.GetComponent<MissileScript>().speed = missileSpeed;
					}
					if (stats.level == 0 || stats.level == 13) {
						if (enemy_1 != null) {
							clonedMissile.GetComponent<MissileScript>().target = enemy_1.transform;
						}
					}
					
					clonedMissile.GetComponent<MissileScript>().damping = damp;
					
					Physics.IgnoreCollision(clonedMissile.collider,collider);
					rightMissileShotTime_3 = Time.time;
					
					stats.MissileFired();
					stats.numberOfMissilesFired_+=1;
			} else if (leftLauncher_3.renderer.enabled == true) {
				leftLauncher_3.renderer.enabled = false;
						
				Rigidbody clonedMissile = (Rigidbody)Instantiate(leftMissile,leftLauncher_3.transform.position,leftLauncher_3.transform.rotation);
				if (clonedMissile.GetComponent<MissileScript>() != null) {
					clonedMissile.GetComponent<MissileScript>().speed = missileSpeed;
				}
				if (stats.level == 0 || stats.level == 13) {
					if (enemy_1 != null) {
						clonedMissile.GetComponent<MissileScript>().target = enemy_1.transform;
					}
				}
				 	clonedMissile.GetComponent<MissileScript>().damping = damp;
					Physics.IgnoreCollision(clonedMissile.collider,collider);
					leftMissileShotTime_3 = Time.time;
					
					stats.MissileFired();
					stats.numberOfMissilesFired_+=1;
			}
				
		}
		
			
	}
	
	/// <summary>
	/// Hides the HUD widgets and joystick, mutes the engine, and clears controlsActive so Update
	/// knows the widgets are off.
	/// </summary>
	void hideGUI() {
		missileButton.gameObject.SetActive(false);
		fireButton.gameObject.SetActive(false);
		crosshair.gameObject.SetActive(false);
		healthBar.gameObject.SetActive(false);
		healthBarBackground.gameObject.SetActive(false);
		controlsActive = false;
		healthButton.gameObject.SetActive(false);
		healthCountCircle.gameObject.SetActive(false);
		healthCountText.gameObject.SetActive(false);	
		nukeButton.gameObject.SetActive(false);
		
		calibrateButtonRuntime.gameObject.SetActive(false);
		
		HideJoystick();
		
		jetSoundSource.volume = 0.0f;
	}
	
	/// <summary>
	/// Shows the HUD again. The nuke button appears only outside levels 0 and 13, engine volume
	/// follows the sound effects setting, and the joystick appears only in the joystick modes.
	/// </summary>
	void showGUI() {
		missileButton.gameObject.SetActive(true);
		fireButton.gameObject.SetActive(true);
		crosshair.gameObject.SetActive(true);
		healthBar.gameObject.SetActive(true);
		healthBarBackground.gameObject.SetActive(true);
		controlsActive = true;
		healthButton.gameObject.SetActive(true);
		healthCountCircle.gameObject.SetActive(true);
		healthCountText.gameObject.SetActive(true);	
		
		if (stats.level != 0 && stats.level != 13) {
			nukeButton.gameObject.SetActive(true);
		}
		
		calibrateButtonRuntime.gameObject.SetActive(true);
		
		if (!stats.isSoundFxOn) {
			jetSoundSource.volume = 0.0f;
		} else {
			jetSoundSource.volume = 1.0f;
		}
		
		
		if (stats.oldJoystick || stats.newTiltJoystick) {
			ShowJoystick();
		}
	}
	
	/// <summary>
	/// Coroutine that waits the given number of seconds and then ends.
	/// </summary>
	IEnumerator delay (float seconds) {
		yield return new WaitForSeconds(seconds);
	}
	
	/// <summary>
	/// On first leaving the x or z range, it aims SmoothLookAt at centerOfMap with damping 0.8 and
	/// shows the warning. Four seconds after that exit it restores stallTarget with damping 0.1,
	/// disables SmoothLookAt and hides the warning, wherever the plane is. If the plane is still
	/// outside, the next call starts a new correction.
	/// </summary>
	void OutOfBounds() {
		if (planePosition.x < -outerLimit || planePosition.x > outerLimit) {
			if (!isOutOfBounds) {
				isOutOfBounds = true;
				inBoundsCorrectionTime = Time.time;
				
				if (gameObject.GetComponent<SmoothLookAt>() != null) {
					gameObject.GetComponent<SmoothLookAt>().target = centerOfMap;
					gameObject.GetComponent<SmoothLookAt>().damping = 0.8f;
					gameObject.GetComponent<SmoothLookAt>().enabled = true;
				}
				
				// Show the sign here
				outOfBoundsWarning.gameObject.SetActive(true);
				
			}
		} else if (planePosition.z < -outerLimit || planePosition.z > outerLimit) {
			// Checked only when x is in range, with the same handling as the x branch.
			if (!isOutOfBounds) {
				isOutOfBounds = true;
				inBoundsCorrectionTime = Time.time;
				
				if (gameObject.GetComponent<SmoothLookAt>() != null) {
					gameObject.GetComponent<SmoothLookAt>().target = centerOfMap;
					gameObject.GetComponent<SmoothLookAt>().damping = 0.8f;
					gameObject.GetComponent<SmoothLookAt>().enabled = true;
				}
				
				outOfBoundsWarning.gameObject.SetActive(true);
			}
		}
		
		
		if (inBoundsCorrectionTime + 4.0f < Time.time && isOutOfBounds) {
			isOutOfBounds = false;
			
			if (gameObject.GetComponent<SmoothLookAt>() != null) {
				gameObject.GetComponent<SmoothLookAt>().target = stallTarget;
				gameObject.GetComponent<SmoothLookAt>().damping = 0.1f;
				gameObject.GetComponent<SmoothLookAt>().enabled = false;
			}
			
			// Hide the out of bounds sign here
			
			outOfBoundsWarning.gameObject.SetActive(false);
			
		}
	}
	
	/// <summary>
	/// The flag is set together with Play, so callers that check it do not restart the loop every
	/// frame.
	/// </summary>
	void PlayBulletSound() {
		bulletSoundSource.Play();
		isPlayingBulletSound = true;
	}
	
	void StopBulletSound() {
		bulletSoundSource.Stop();
		isPlayingBulletSound = false;
	}
	
	/// <summary>
	/// In the old joystick and tilt modes, draws a vertical speed slider running from 40 at the top
	/// to 5 at the bottom. With a controller connected, it only displays speed and returns.
	/// Otherwise speed eases 0.5 percent per GUI call toward the slider value: from speed 10 with
	/// the slider at 30, one call gives 10.1. OnGUI can run several times per frame.
	/// </summary>
	void OnGUI() {
		if (stats.GetMogaStatus()) {
			if (stats.oldJoystick || stats.oldTilt ) {
				if (stats.showControls) {
					sliderValue = GUI.VerticalSlider(new Rect(Screen.width*0.72f, Screen.height*0.7f, Screen.width/10f, Screen.height/5f), 
					speed, 40, 5,skin.GetStyle("verticalslider"),skin.GetStyle("verticalsliderthumb"));
					return;
				}
			}
		}
		
		if (stats.oldJoystick || stats.oldTilt ) {
			if (stats.showControls) {
				sliderValue = GUI.VerticalSlider(new Rect(Screen.width*0.72f, Screen.height*0.7f, Screen.width/10f, Screen.height/5f), 
					sliderValue, 40, 5,skin.GetStyle("verticalslider"),skin.GetStyle("verticalsliderthumb"));
				speed = Mathf.Lerp(speed,sliderValue,0.005f);
				
			}
		}	
		
		
	}
	
	void ShowJoystick() {
		moveJoystick.gameObject.SetActive(true);
		joystickBackground.gameObject.SetActive(true);
	}
	
	void HideJoystick() {
		moveJoystick.gameObject.SetActive(false);
		joystickBackground.gameObject.SetActive(false);
	}
	
	void RotateRearWingFlaps(float value) {
		
	}
	
	/// <summary>
	/// Ignored while the health offer is open. With nukes in stock it records the use, hides the
	/// controls and sets the nuke and godMode flags. With none and no controller, it pauses time
	/// and opens the nuke offer unless it was dismissed before.
	/// </summary>
	void NukeButtonPressed() {
		if (!purchaseHealthPopup.gameObject.activeSelf) {
			if (stats.NumberOfNukesAvailable > 0) {
				
				LogScreenToGoogle("Nuke Used on " + Application.loadedLevelName);
				
				stats.isNuked = true;
				stats.NukeUsed();
				stats.showControls = false;
				stats.godMode = true;
				stats.nukeUsed = true;
				
			} else if (stats.NumberOfNukesAvailable <= 0 && showNukePopup && !stats.GetMogaStatus())  {
				Time.timeScale = 0;
				purchaseId = 2;
				purchaseNukePopup.gameObject.SetActive(true);
				purchaseButton.gameObject.SetActive(true);
				purchaseCancel.gameObject.SetActive(true);
				dontShowThisAgainButton.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Ignored while the nuke offer is open. Using a pack sets HP to 100 and Damage to 0, so the
	/// bar returns to full height minus 3.7. It also refreshes the count, hides the smoke and
	/// stores achievement 9 the first time. With none in stock, it opens the health offer the same
	/// way the nuke button opens its offer.
	/// </summary>
	void HealthPackButtonPressed() {
		if (!purchaseNukePopup.gameObject.activeSelf) {
			if (stats.NumberOfHealthPacksAvailable > 0) {
				LogScreenToGoogle("HealthPack Used on " + Application.loadedLevelName);
				stats.HealthpackUsed();
				HP = 100;
				stats.Damage = 0;
				healthBar.pixelInset = new Rect(0,0,Screen.width/36.9f,Screen.width/3.555f-(stats.Damage + 3.7f));
				healthCountText.text = ""+ stats.NumberOfHealthPacksAvailable;
				
				if (damageSmoke != null) {
					damageSmoke.gameObject.SetActive(false);
				}
				
				// Achievement
				if (!stats.GetAchievementState(9)) {
					stats.StoreUnlockedAchievementId(9, "ACHIEVEMENT_ID_PLACEHOLDER");
				}
				
				
			} else if (stats.NumberOfHealthPacksAvailable <= 0 && showHealthPopup && !stats.GetMogaStatus()) {
				Time.timeScale = 0;
				purchaseId = 1;
				purchaseHealthPopup.gameObject.SetActive(true);
				purchaseButton.gameObject.SetActive(true);
				purchaseCancel.gameObject.SetActive(true);
				dontShowThisAgainButton.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Falls back to the first object tagged Generator when enemy_1 is unset, then puts the
	/// crosshair on that object's screen position.
	/// </summary>
	void LocateEnemy() {
		
		if (enemy_1 == null) {
			enemy_1 = GameObject.FindGameObjectWithTag("Generator");
		}
		
		GameObject closestEnemy = enemy_1;
		
		if (closestEnemy != null) {
			Vector3 vec = stats.currentCamera.WorldToScreenPoint(closestEnemy.transform.position);
			crosshair.pixelInset = new Rect(vec.x,vec.y,Screen.width/20,Screen.width/20);
		}
		
		
	}
	
	void test() {
		
	}
	
	/// <summary>
	/// Logs only when an analytics instance exists; otherwise the call does nothing.
	/// </summary>
	public void LogScreenToGoogle(string message) {
        if(GoogleAnalytics.instance)
            GoogleAnalytics.instance.LogScreen(message);
    }
	
	public void ChangeTexturesToRussian() {
	}
	
	/// <summary>
	/// Does nothing while either purchase popup is open. Each call rolls jetShell 15 degrees
	/// clockwise about world z and shifts jetShellOuter 0.05 along its local x and z. At 720
	/// degrees, after 48 calls and about 2.4 units of drift on each axis, it stops and hands over
	/// to the easing back in Update.
	/// </summary>
	public void RotatePlaneForEvasionLeft() {
		if (!purchaseHealthPopup.gameObject.activeSelf && !purchaseNukePopup.gameObject.activeSelf) {
			reLocateJet = false;
			
			evasionRotationValue += 15.0f;
			
			jetShell.transform.eulerAngles = new Vector3(jetShell.transform.eulerAngles.x, jetShell.transform.eulerAngles.y, jetShell.transform.eulerAngles.z - 15);
			jetShellOuter.transform.Translate(0.05f, 0, 0.05f);
			
			if (evasionRotationValue == 720) {
				rotateJetLeft = false;
				rotateJet = false;
				reLocateJet = true;
				evasionRotationValue = 0.0f;
			}
		}
	}
	
	/// <summary>
	/// Mirror of the left roll: 15 degrees the other way per call and a shift of -0.05 on local x.
	/// It ends the same way at 720.
	/// </summary>
	public void RotatePlaneForEvasionRight() {
		if (!purchaseHealthPopup.gameObject.activeSelf && !purchaseNukePopup.gameObject.activeSelf) {
			reLocateJet = false;
			
			evasionRotationValue += 15.0f;
			
			jetShell.transform.eulerAngles = new Vector3(jetShell.transform.eulerAngles.x, jetShell.transform.eulerAngles.y, jetShell.transform.eulerAngles.z + 15);
			jetShellOuter.transform.Translate(-0.05f, 0, 0.05f);
			
			if (evasionRotationValue == 720) {
				rotateJetRight = false;
				reLocateJet = true;
				rotateJet = false;
				evasionRotationValue = 0.0f;
			}
		}
	}
	
	/// <summary>
	/// Starts an evasion roll from a fast horizontal swipe. Nothing new starts while a roll is
	/// running.
	/// </summary>
	void TouchDrag() {
		
		if (!rotateJetLeft && !rotateJetRight) {
			
			if (Moga_Input.touchCount > 0) {
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Began) {
					touchPosition = Moga_Input.GetTouch(0).position;
				}
			}
			
			if (Moga_Input.touchCount > 0) {
				if (Moga_Input.GetTouch(0).phase == TouchPhase.Moved) {
					previousTouchPosition = touchPosition;
					touchPosition = Moga_Input.GetTouch(0).position;
					
					// A finger moving right by more than 80 pixels between two Moved samples
					// starts rotateJetLeft. For example, previous x 400 and current x 500 give
					// -100, which starts that roll.
					if (previousTouchPosition.x-touchPosition.x< -1.0f &&  previousTouchPosition.x-touchPosition.x < -80.0f) {
						rotateJetLeft = true;
						evasionRotationValue = 0.0f;
					} 
					
					// Moving left by more than 80 pixels between Moved samples starts
					// rotateJetRight instead.
					if (previousTouchPosition.x-touchPosition.x> 1.0f &&  previousTouchPosition.x-touchPosition.x > 80.0f) {
						rotateJetRight = true;
						evasionRotationValue = 0.0f;
					}
					
				}
			}
			
			
		}
	}
	
	/// <summary>
	/// Sets damp, fireDelay, rotateSpeed and maxSpeed from the GameObject's name. Names not matched
	/// keep their Inspector values. It runs at the start of Start so these values are ready before
	/// Start reads them.
	/// </summary>
	public void SetJetAttributes() {
		
		switch (gameObject.name) {
			case "EuroFighter":
				damp = 6;
				fireDelay = 4;
				rotateSpeed = 55;
				maxSpeed = 45;
				
				break;
			case "F22-Raptor":
				
				damp = 9;
				fireDelay = 9;
				rotateSpeed = 60;
				maxSpeed = 40;
				
				break;
			case "Mig-21":
				damp = 6;
				fireDelay = 4;
				rotateSpeed = 50;
				maxSpeed = 25;
			
				break;
			case "Mig-29":
				
				damp = 5;
				fireDelay = 5;
				rotateSpeed = 40;
				maxSpeed = 50;
				
				break;
			
			case "Mig-31":
				
				damp = 3.5f;
				fireDelay = 3.5f;
				rotateSpeed = 40;
				maxSpeed = 60;
				
				break;
			case "Mig_23":
				
				damp = 5;
				fireDelay = 5;
				rotateSpeed = 50;
				maxSpeed = 35;
			
				break;
			case "Su-25":
				damp = 4.5f;
				fireDelay = 7;
				rotateSpeed = 45;
				maxSpeed = 20;
				
				break;
			case "Su-27":
				damp = 6;
				fireDelay = 4;
				rotateSpeed = 55;
				maxSpeed = 45;
				
				break;
			case "Su-34":
				damp = 4.5f;
				fireDelay = 5f;
				rotateSpeed = 45;
				maxSpeed = 40;
			
				break;
			case "Su-47":
				damp = 5;
				fireDelay = 6;
				rotateSpeed = 60;
				maxSpeed = 40;
			
				break;
			case "Su_35":
				damp = 5;
				fireDelay = 5;
				rotateSpeed = 55;
				maxSpeed = 40;
			
				break;
		}
	}
}
