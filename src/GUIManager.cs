/*
 * Runs the in-level overlay: the calibration screen, the pause button and pause menu, the
 * target-destroyed banner, the primaryBreifingSound clip, background music, and the scripted scud
 * launch that can end the mission. Almost all state lives in the shared GameStatistics object
 * fetched in Start. LateUpdate reads its flags each frame, and the press handlers write back game
 * state along with camera, control and sound choices. Start must run first: it sizes the
 * GUITextures from the screen, freezes time until calibration, applies saved settings to the
 * button images and creates the two AudioSources used later. Buttons are hit-tested by hand
 * against the first touch, and Moga keys and joystick buttons repeat some of the same actions.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
    /// <summary>
    /// Shared GameStatistics instance fetched in Start; this class keeps little state of its own
    /// and reads and writes its flags here.
    /// </summary>
    GameStatistics stats;


    /// <summary>
    /// Shown only when a pause opens while GetMogaStatus is true, and hidden again on resume.
    /// </summary>
    public GUITexture pointer;

    /// <summary>
    /// Set once when calibration runs, and never cleared; after that it stops the calibrate key and
    /// touch checks in LateUpdate for the rest of the level.
    /// </summary>
    bool calibrated;

    public GUITexture calibrateScreen;
    public GUITexture calibrateButton;

    public GUITexture pauseButton;
    public GUITexture pauseBackground;
    public GUITexture resumeButton;

    /// <summary>
    /// Each xxxOn GUITexture pairs with an xxxOff Texture field. SwapTextures exchanges them, so
    /// the GUITexture shows one image of the pair and the Off field holds the other; an even number
    /// of swaps restores the starting image.
    /// </summary>
    public GUITexture joystickOn;
    public Texture joystickOff;
    public GUITexture tiltOn;
    public Texture tiltOff;

    public GUITexture soundFxOn;
    public Texture soundFxOff;
    public GUITexture musicOn;
    public Texture musicOff;

    public GUITexture birdsEyeOn;
    public Texture birdsEyeOff;
    public GUITexture orthogonalOn;
    public Texture orthogonalOff;
    public GUITexture firstPersonOn;
    public Texture firstPersonOff;

    public GUITexture simulatorOn;
    public Texture simulatorOff;

    public GameObject scud;
    public GameObject scudSmoke;
    /// <summary>
    /// scudSpeed does not set movement: LateUpdate adds 0.001 to it each frame of the launch and
    /// uses it as a timer, with 3.5 starting the pitch-over and 5.0 failing the mission.
    /// </summary>
    public float scudSpeed = 0.001f;
    public bool isScudSequence = true;
    /// <summary>
    /// Forward travel of the scud in units per second of scaled time; at the default 10 and 60 fps
    /// it moves about 0.167 units per frame.
    /// </summary>
    public float speed = 10f;
    float transAmount;

    public AudioClip primaryBreifingSound;
    /// <summary>
    /// Replaced in Start by a freshly added AudioSource, so anything assigned to it in the
    /// Inspector is overwritten.
    /// </summary>
    public AudioSource primaryBreifingSource;
    /// <summary>
    /// Set only when PauseButtonPressed pauses a briefing that was playing, so ResumeButtonPressed
    /// restarts it only in that case.
    /// </summary>
    bool isSoundPaused;

    public AudioClip musicFile;
    /// <summary>
    /// Looping source added in Start; its volume, not its play state, carries the music on/off
    /// setting.
    /// </summary>
    AudioSource musicFileSource;
    /// <summary>
    /// Played first on level 0, where LateUpdate alternates it with musicFile.
    /// </summary>
    public AudioClip musicFileLastLevel;

    public GUITexture targetDestroyed;
    /// <summary>
    /// Scaled time at which the target-destroyed banner was last shown; LateUpdate hides it 0.5 s
    /// later.
    /// </summary>
    float destroyTime;

    /// <summary>
    /// 0 while musicFileLastLevel plays on level 0, 1 while musicFile plays.
    /// </summary>
    int currentTrack;
    /// <summary>
    /// Scaled time of the last level-0 track switch, seeded in Start.
    /// </summary>
    float trackChangeTime;

    public GUITexture calibrationText;
    /// <summary>
    /// Indexed by CalibrationTextSelector; it needs at least 15 entries, with index 2 used as the
    /// fallback.
    /// </summary>
    public Texture[] CalibrationLanguages;

#region Main Methods

	// Use this for initialization
    void Start()
    {

        // Fetched before anything else, because every later step of Start reads saved settings
        // from it.
        stats = GameStatistics.GetInstance("GUIManager");
        
        trackChangeTime = Time.timeSinceLevelLoad;

        //Language
        if (stats.playerLanguage == 1)
        {
            ChangeTexturesToRussian();
        }
        // The device language, not playerLanguage, chooses the calibration prompt image.
        CalibrationTextSelector(GetApplicationSystemLanguage());


        Time.timeScale = 0;               //so that topdown camera is not yet visible on calibrattion screen

        // Both sides use Screen.width, so the calibrate button is square: about 182.9 px each way
        // on a 1280×720 screen. Positions are viewport fractions, which the touch tests in
        // LateUpdate convert to pixels.
        calibrateButton.pixelInset = new Rect(0, 0, Screen.width/7, Screen.width/7);
        calibrateButton.transform.position = new Vector3(0.43f, 0.15f, 1.1f);

        // Square, 1/30 of the screen width per side, about 42.7 px at 1280 px wide.
        pauseButton.pixelInset = new Rect(0, -0.2f, Screen.width / 30, Screen.width / 30);

        // Full-screen backdrop; the int casts drop any fraction, so on 1280×720 it is exactly
        // 1280×720 px.
        pauseBackground.pixelInset = new Rect(0, 0, (int)((Screen.width / 1.0f)), (int)((Screen.height / 1.0f)));

        // About 290.7 × 262.1 px on 1280×720; these sizes keep their fractions because they are
        // not cast to int.
        resumeButton.pixelInset = new Rect(0, 0, Screen.width / 4.403669f, Screen.height / 2.74678f);
        resumeButton.transform.position = new Vector3(0.59f, 0.55f, 0.01f);

        // The three camera buttons share one size: about 341 px wide on a 1280 px screen, and as
        // tall as the step between them, so a touch lands on one button only.
        birdsEyeOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 3.75f), (int)(Screen.height / 3.937f));
        birdsEyeOn.transform.position = new Vector3(0.35f, -0.04f, 0.01f);
        orthogonalOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 3.75f), (int)(Screen.height / 3.937f));
        orthogonalOn.transform.position = new Vector3(0.35f, 0.48f, 0.01f);
        firstPersonOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 3.75f), (int)(Screen.height / 3.937f));
        firstPersonOn.transform.position = new Vector3(0.35f, 0.22f, 0.01f);

        // Joystick, tilt and simulator share one size: 1280/6.0759 and 720/3.92638, truncated,
        // give 210 × 183 px on a 1280×720 screen.
        joystickOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 6.0759f), (int)(Screen.height / 3.92638f));
        joystickOn.transform.position = new Vector3(0.21f, 0.05f, 0.01f);

        // Music and sound effects share one size, 302 × 47 px on 1280×720. Their viewport y
        // values, 0.67 and 0.57, put 72 px between their bottoms, so the two buttons do not
        // overlap.
        musicOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 4.22907f), (int)(Screen.height / 15.23809f));
        musicOn.transform.position = new Vector3(0.06f, 0.67f, 0.01f);

        tiltOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 6.0759f), (int)(Screen.height / 3.92638f));
        tiltOn.transform.position = new Vector3(0.13f, 0.25f, 0.01f);

        soundFxOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 4.22907f), (int)(Screen.height / 15.23809f));
        soundFxOn.transform.position = new Vector3(0.06f, 0.57f, 0.01f);

        simulatorOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 6.0759f), (int)(Screen.height / 3.92638f));
        simulatorOn.transform.position = new Vector3(0.05f, 0.05f, 0.01f);

        targetDestroyed.pixelInset = new Rect(0, 0, Screen.width / 3.75f, Screen.height / 6.8817f);

        calibrationText.pixelInset = new Rect(0, 0, Screen.width / 1f, Screen.height / 4.183f);
	

        // Marks the saved camera as selected. The chosen button keeps its starting image and the
        // other two are swapped to their Off image. 1 is birdsEye, 2 orthogonal and 3 firstPerson,
        // the same mapping used by resetCamGUI and the press handlers. Any other value swaps
        // nothing and leaves cameraInUse as it was.
        if (stats.currentCamSettings == 1)
        {
            stats.cameraInUse = 1;
            SwapTextures(ref orthogonalOn, ref orthogonalOff);
            SwapTextures(ref firstPersonOn, ref firstPersonOff);
        }
        else if (stats.currentCamSettings == 2)
        {
            stats.cameraInUse = 2;
            SwapTextures(ref birdsEyeOn, ref birdsEyeOff);
            SwapTextures(ref firstPersonOn, ref firstPersonOff);
        }
        else if (stats.currentCamSettings == 3)
        {
            stats.cameraInUse = 3;
            SwapTextures(ref birdsEyeOn, ref birdsEyeOff);
            SwapTextures(ref orthogonalOn, ref orthogonalOff);
        }
        // The button left unswapped shows the setting: 1 simulator, 2 tilt, 3 joystick, matching
        // resetControlsGUI. Each branch sets exactly one of newTiltJoystick, oldTilt and
        // oldJoystick to true; any other value changes neither images nor flags.
        if (stats.currentControlSettings == 1)  //for tilt and joystick
        {
            SwapTextures(ref tiltOn, ref tiltOff);
            SwapTextures(ref joystickOn, ref joystickOff);
            stats.newTiltJoystick = true;
            stats.oldJoystick = false;
            stats.oldTilt = false;
        }
        else if (stats.currentControlSettings == 2)   //joystick and simulator
        {
            SwapTextures(ref simulatorOn, ref simulatorOff);
            SwapTextures(ref joystickOn, ref joystickOff);
            stats.oldTilt = true;
            stats.newTiltJoystick = false;
            stats.oldJoystick = false;
        }
        else if (stats.currentControlSettings == 3)  //tilt and simulator
        {
            SwapTextures(ref simulatorOn, ref simulatorOff);
            SwapTextures(ref tiltOn, ref tiltOff);
            stats.oldJoystick = true;
            stats.oldTilt = false;
            stats.newTiltJoystick = false;
        }
        // Both toggles start on their On image, so one swap shows the Off image when the saved
        // setting is off.
        if (!stats.isSoundFxOn)
        {
            SwapTextures(ref soundFxOn, ref soundFxOff);
        }
        if (!stats.isMusicOn)
        {
            SwapTextures(ref musicOn, ref musicOff);
        }

        //adding and settings for voiceover and music
        primaryBreifingSource = gameObject.AddComponent<AudioSource>();

        // Without a clip the source stays empty, and the later Play calls in calibration and
        // resume have nothing to play.
        if (primaryBreifingSound != null)
        {
            primaryBreifingSource.clip = primaryBreifingSound;
        }
        primaryBreifingSource.loop = false;
        primaryBreifingSource.volume = 1f;

        if (stats.GetMogaStatus())
        {
        }
        musicFileSource = gameObject.AddComponent<AudioSource>();
        // Level 0 begins with musicFileLastLevel and LateUpdate later alternates it with
        // musicFile; every other level loops musicFile alone.
        if (stats.level == 0)
        {
            musicFileSource.clip = musicFileLastLevel;
        }
        else
        {
            musicFileSource.clip = musicFile;
        }
        // Music does not start here; LateUpdate plays it once showControls is true.
        musicFileSource.loop = true;
        musicFileSource.volume = 1f;
        // Music off is kept as volume 0, so the source still plays and pauses in step with
        // showControls.
        if (!stats.isMusicOn)
        {
            musicFileSource.volume = 0;
        }
    }

	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Runs every frame even while Time.timeScale is 0, which is what lets calibration and
    /// pause-menu touches work while time is frozen. The order matters: banner and music first,
    /// then the death and gameState handling, calibration, the pause and menu buttons, and last the
    /// scud timer. Because the scud timer runs last, the gameState 4 it sets is acted on in the
    /// next frame.
    /// </summary>
    void LateUpdate()
    {
        if (stats.isLevelConfirmed)
        {
            // Forces the banner off each frame once the level is confirmed; a showTargetDestroyed
            // request further down can still turn it back on in the same frame.
            targetDestroyed.gameObject.SetActive(false);
        }
        //switch tracks
        if (stats.level == 0)
        {
            // Time.timeSinceLevelLoad does not advance while timeScale is 0, so the calibration
            // screen and pauses do not count. Starting from 0 s, musicFile begins after 123 s and
            // musicFileLastLevel returns after 316 s (123 + 193), and the cycle repeats. Stop then
            // Play starts each new clip from its beginning.
            if (currentTrack == 0 && trackChangeTime + 123f < Time.timeSinceLevelLoad)
            {
                musicFileSource.Stop();
                musicFileSource.clip = musicFile;
                musicFileSource.Play();
                trackChangeTime = Time.timeSinceLevelLoad;
                currentTrack = 1;
            }
            else if (currentTrack == 1 && trackChangeTime + 193f < Time.timeSinceLevelLoad)
            {
                musicFileSource.Stop();
                musicFileSource.clip = musicFileLastLevel;
                musicFileSource.Play();
                trackChangeTime = Time.timeSinceLevelLoad;
                currentTrack = 0;
            }

        }

        // Once isNuked is set, a playing briefing is stopped and muted. The zero volume also
        // silences any later Play call from resume, since only Start sets it to 1.
        if (stats.isNuked)
        {
            if (primaryBreifingSource.isPlaying)
            {
                primaryBreifingSource.Stop();
                primaryBreifingSource.volume = 0f;
            }
            
        }
        // showTargetDestroyed is a one-shot request. Clearing it here means each request shows the
        // banner once, timed from this frame.
        if (stats.showTargetDestroyed)
        {
            destroyTime = Time.timeSinceLevelLoad;
            stats.showTargetDestroyed = false;
            targetDestroyed.gameObject.SetActive(true);
        }

        // The scaled clock stops while paused, so a banner showing at pause time stays up until
        // play resumes.
        if (targetDestroyed.gameObject.activeSelf && destroyTime + 0.5f < Time.timeSinceLevelLoad)
        {
            targetDestroyed.gameObject.SetActive(false);
        }


        // Runs before the gameState checks, so a dead player's pause button is hidden in the same
        // frame. State 4 is forced again on every frame while IsPlayerAlive is false.
        if (!stats.IsPlayerAlive)
        {
            stats.showControls = false;
            pauseButton.gameObject.SetActive(false);
            stats.gameState = 4;
        }

		// gameState values handled in this class: -1 waits for calibration, 0 is paused, 1 is
		// playing, and 3 and 4 both hide the pause button and stop the briefing.
		if (stats.gameState == 1)
        {
			pauseButton.gameObject.SetActive(true);
        }
        else if (stats.gameState == 3)
        {
            pauseButton.gameObject.SetActive(false);
            targetDestroyed.gameObject.SetActive(false);
            primaryBreifingSource.Stop();
        }
        else if (stats.gameState == 4)
        {
            pauseButton.gameObject.SetActive(false);
            primaryBreifingSource.Stop();
        }

        // showControls also gates the music, which plays whenever the controls are shown and
        // pauses otherwise. pauseButton.enabled switches only the drawing component, which is
        // separate from the SetActive calls above.
        if (stats.showControls)
        {
            pauseButton.enabled = true;
            if (!musicFileSource.isPlaying)
            {
                musicFileSource.Play();
            }
        }
        else if (!stats.showControls)
        {
            pauseButton.enabled = false;
            if (musicFileSource.isPlaying)
            {
                musicFileSource.Pause();
            }
        }

        // Calibration accepts the Moga "q" key going down, joystick button 14 being released, or a
        // touch ending on the calibrate button, each only in gameState -1.
        if (!calibrated)
        {
            if (Moga_Input.GetKeyDown("q") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button14))
            {
                if (stats.gameState == -1)
                {
                    CalibratePressedOnLevelStart();
                }
            }

            if (!stats.isCalibrated)
            {
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        // The same hit test is used for every button below. ViewportToScreenPoint
                        // turns the button's viewport position into its bottom-left pixel, and the
                        // touch must fall strictly within width × height of that point. With a
                        // camera that fills a 1280×720 screen, the calibrate button at (0.43,
                        // 0.15) spans x 550.4–733.3 and y 108–290.9. Only touch 0 is checked, and
                        // only in the frame it ends.
                        if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).x) + calibrateButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).y) + calibrateButton.pixelInset.height)
                                    {
                                        if (stats.gameState == -1)
                                        {
                                            CalibratePressedOnLevelStart();
                                            
                                            
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            
            
        }
        // Opens the pause menu on the "l" key with no gameState check, and without
        // PauseButtonPressed's analytics log, save, audio pausing or pointer.
        if (Moga_Input.GetKeyUp("l"))
        {
            stats.gameState = 0;
            stats.showControls = false;
            Time.timeScale = 0;
            pauseButton.gameObject.SetActive(false);
            pauseBackground.gameObject.SetActive(true);
            resumeButton.gameObject.SetActive(true);
            joystickOn.gameObject.SetActive(true);
            tiltOn.gameObject.SetActive(true);
            soundFxOn.gameObject.SetActive(true);
            musicOn.gameObject.SetActive(true);
            birdsEyeOn.gameObject.SetActive(true);
            orthogonalOn.gameObject.SetActive(true);
            firstPersonOn.gameObject.SetActive(true);
            simulatorOn.gameObject.SetActive(true);
            stats.paused = true;
            GetComponent<GameEndingManager>().enablePauseMenuButtons();
        }

        #region Pause Menu Input
        // A touch on the pause button acts only in gameState 1, so it is ignored on the
        // calibration screen, while paused and after death.
        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).x) + pauseButton.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).y) + pauseButton.pixelInset.height)
                            {
                                if (stats.gameState == 1)          //pause mene button pressed
                                {
                                    PauseButtonPressed();
                                }
                            }
                        }
                    }
                }
            }
        }
        // Key "0" or joystick button 0 toggles the pause. Pausing needs gameState 1 and resuming
        // needs only the paused flag; both need calibration to be done.
        if (Moga_Input.GetKeyUp("0") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button0))
        {
            if (!stats.paused && stats.isCalibrated && stats.gameState == 1)
            {
                PauseButtonPressed();
            }
            else if (stats.paused && stats.isCalibrated)
            {
                ResumeButtonPressed();
            }
        }
        //if only resume is clicked on pause menu
        if (stats.paused && Moga_Input.touchCount > 0)
        {
            // This and the menu checks below run in the same frame as the pause check above. A
            // touch that has just paused the game, setting paused and gameState 0, is therefore
            // also tested against the resume and menu buttons. A touch that resumes clears paused,
            // so the later blocks skip it.
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).x) + resumeButton.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).y) + resumeButton.pixelInset.height)
                            {
                                if (stats.gameState == 0)
                                {
                                        ResumeButtonPressed();
                                }
                            }
                        }
                    }
                }
            }
        }
        //Cameras
        if (stats.paused && Moga_Input.touchCount > 0)
        {
            // Nothing here switches a camera; the handlers only move the highlight and set
            // cameraInUse.
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).x) + birdsEyeOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).y) + birdsEyeOn.pixelInset.height)
                            {
                                BirdsEyeOnPressed();
                            }
                        }
                    }
                }
            }
        }

        if(stats.paused && Moga_Input.touchCount > 0)
        {
            if(Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if(Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).x)
                {
                    if(Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).x) + orthogonalOn.pixelInset.width)
                    {
                        if(Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).y)
                        {
                            if(Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).y) + orthogonalOn.pixelInset.height)
                            {
                                OrthogonalPressed();
                            }
                        }
                    }
                }
            }
        }

        if (stats.paused && Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).x) + firstPersonOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).y) + firstPersonOn.pixelInset.height)
                            {
                                FirstPersonPressed();
                            }
                        }
                    }
                }
            }
        }

        //Controls
        if (stats.paused && Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).x) + tiltOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).y) + tiltOn.pixelInset.height)
                            {
                                // Tilt is control setting 2. Pressing it while it is already
                                // selected changes no images, but oldJoystick and newTiltJoystick
                                // are cleared either way.
                                LogScreenToGoogle("PauseMenu TiltOnClicked " + Application.loadedLevelName);
                                if (stats.currentControlSettings == 2)
                                {
                                    //do nothing go back
                                }
                                else
                                {
                                    // resetControlsGUI first swaps the currently selected button
                                    // back to its Off image, then this one is swapped on, so only
                                    // one control button shows its On image.
                                    resetControlsGUI(stats.currentControlSettings);
                                    SwapTextures(ref tiltOn, ref tiltOff);
                                    stats.oldTilt = true;
                                    stats.SetTiltControlsOn();
                                }
                                stats.oldJoystick = false;
                                stats.newTiltJoystick = false;

                            }
                        }
                    }
                }
            }
        }
        if (stats.paused && Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).x) + joystickOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).y) + joystickOn.pixelInset.height)
                            {
                                // Joystick is control setting 3 and follows the same pattern as
                                // tilt, with oldJoystick as its flag.
                                LogScreenToGoogle("PauseMenu JoystickClicked " + Application.loadedLevelName);
                                if (stats.currentControlSettings == 3)
                                {
                                    //do nothing go back
                                }
                                else
                                {
                                    resetControlsGUI(stats.currentControlSettings);
                                    SwapTextures(ref joystickOn, ref joystickOff);
                                    stats.oldJoystick = true;

                                    stats.SetJoystickControlsOn();
                                }
                                stats.oldTilt = false;
                                stats.newTiltJoystick = false;
                            }
                        }
                    }
                }
            }
        }
        if (stats.paused && Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).x) + simulatorOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).y) + simulatorOn.pixelInset.height)
                            {
                                // Simulator is control setting 1 and pairs with newTiltJoystick.
                                LogScreenToGoogle("PauseMenu SimulatorClicked " + Application.loadedLevelName);
                                if (stats.currentControlSettings == 1)
                                {
                                    //do nothing go back
                                }
                                else
                                {
                                    resetControlsGUI(stats.currentControlSettings);
                                    SwapTextures(ref simulatorOn, ref simulatorOff);
                                    stats.newTiltJoystick = true;

                                    stats.SetSimulatorControlsOn();
                                }
                                stats.oldTilt = false;
                                stats.oldJoystick = false;
                            }
                        }
                    }
                }
            }
        }
        //toggles
        if (stats.paused && Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).x) + soundFxOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).y) + soundFxOn.pixelInset.height)
                            {
                                SoundFxButtonPressed();
                            }
                        }
                    }
                }
            }
        }
        if (stats.paused && Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).x) + musicOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).y) + musicOn.pixelInset.height)
                            {
                                MusicButtonPressed();
                            }
                        }
                    }
                }
            }
            #endregion

        }

        // On levels 1, 2 and 5, each frame of the launch moves the scud forward along its own z
        // axis by speed × deltaTime and hides the controls. scudSpeed grows by 0.001 per
        // LateUpdate, even when timeScale is 0, so it counts frames. From 0.001 it passes 3.5
        // after about 3,500 frames, after which the scud pitches 0.1° per frame. Past 5.0, about
        // 5,000 frames or some 83 s at 60 fps, the mission fails. On other levels a launch does
        // nothing here.
        if (stats.launchScud && isScudSequence)
        {
            if (stats.level == 1 || stats.level == 2 || stats.level == 5)
            {
                transAmount = speed * Time.deltaTime;
                scudSmoke.SetActive(true);
                scud.transform.Translate(0, 0, transAmount);
                scudSpeed += 0.001f;
                stats.showControls = false;
                if (scudSpeed > 3.5f)
                {
                    scud.transform.Rotate(0.1f, 0, 0);
                    if (scudSpeed > 5.0f)
                    {
                        stats.missionFailMessage = "Mission Failed : Time's Up";
                        stats.gameState = 4;

                    }
                }
            }
        }

        else if (stats.launchScud && !isScudSequence)
        {
            // With the sequence turned off, a launch fails the mission at once and keeps setting
            // state 4 each frame.
            stats.missionFailMessage = "Mission Failed : Time's Up";
            stats.gameState = 4;

        }

        

        
    }
#endregion

#region common Functions
    /// <summary>
    /// The Texture parameter is ref, so the caller's Off field receives the image that was showing;
    /// calling this twice on the same pair restores both fields.
    /// </summary>
    void SwapTextures(ref GUITexture gTexture, ref Texture sTexture)
    {
        Texture temp = gTexture.texture;
        gTexture.texture = sTexture;
        sTexture = temp;

    }
    /// <summary>
    /// Turns off the highlight of the given camera number (1 birdsEye, 2 orthogonal, 3
    /// firstPerson). It assumes that button shows its On image, since a swap on an unselected
    /// button would highlight it instead. Other numbers do nothing.
    /// </summary>
    void resetCamGUI(int i)
    {
        if (i == 1)
        {
            SwapTextures(ref birdsEyeOn, ref birdsEyeOff);
             
        }
        else if (i == 2)
        {
            SwapTextures(ref orthogonalOn, ref orthogonalOff);
        }
        else if (i == 3)
        {
            SwapTextures(ref firstPersonOn, ref firstPersonOff);
        }
    }

    /// <summary>
    /// Same as resetCamGUI for controls: 1 simulator, 2 tilt, 3 joystick; other numbers do nothing.
    /// </summary>
    void resetControlsGUI(int i)
    {
        if (i == 1)
        {
            SwapTextures(ref simulatorOn, ref simulatorOff);
        }
        else if (i == 2)
        {
            SwapTextures(ref tiltOn, ref tiltOff);
            
        }
        else if (i == 3)
        {
            SwapTextures(ref joystickOn, ref joystickOff);
            
        }
    }

    /// <summary>
    /// Freezes scaled time, saves, and shows the full pause menu. The briefing is paused only if it
    /// is playing, and isSoundPaused records that so ResumeButtonPressed can restart it. A
    /// GameEndingManager on the same GameObject is required, since the last line calls into it.
    /// </summary>
    void PauseButtonPressed()
    {
        LogScreenToGoogle("PauseMenu GamePausedByPauseButton " + Application.loadedLevelName);

        stats.gameState = 0;
        stats.showControls = false;                   //hides joystick tilt 
        Time.timeScale = 0f;
        stats.SaveDataToFile();
        pauseButton.gameObject.SetActive(false);
        pauseBackground.gameObject.SetActive(true);
        resumeButton.gameObject.SetActive(true);
        joystickOn.gameObject.SetActive(true);
        tiltOn.gameObject.SetActive(true);
        soundFxOn.gameObject.SetActive(true);
        musicOn.gameObject.SetActive(true);
        birdsEyeOn.gameObject.SetActive(true);
        orthogonalOn.gameObject.SetActive(true);
        firstPersonOn.gameObject.SetActive(true);
        simulatorOn.gameObject.SetActive(true);

        stats.paused = true;
        musicFileSource.Pause();
        if (primaryBreifingSource.isPlaying)
        {
            primaryBreifingSource.Pause();
            isSoundPaused = true;
        }

        //no mog a item has been pressed so none are highlighted
        stats.mogaPauseMenuItemId = 0;
        if (stats.GetMogaStatus())
        {
                pointer.gameObject.SetActive(true);
        }

        GetComponent<GameEndingManager>().enablePauseMenuButtons();
    }
    /// <summary>
    /// Reverses PauseButtonPressed: restores time, shows the controls and hides every menu button.
    /// It also applies the sound setting to the jet source on the object tagged PlayerPlane, which
    /// must carry a Controls component. Last, calibrationValue is re-read from the accelerometer,
    /// so the device's pose at resume replaces the value taken at calibration.
    /// </summary>
    public void ResumeButtonPressed()
    {
        Time.timeScale = 1.0f;
        stats.gameState = 1;
        stats.showControls = true;                    //shows joystick and tilt
        pauseButton.gameObject.SetActive(true);
        pauseBackground.gameObject.SetActive(false);
        resumeButton.gameObject.SetActive(false);
        joystickOn.gameObject.SetActive(false);
        tiltOn.gameObject.SetActive(false);
        soundFxOn.gameObject.SetActive(false);
        musicOn.gameObject.SetActive(false);
        birdsEyeOn.gameObject.SetActive(false);
        orthogonalOn.gameObject.SetActive(false);
        firstPersonOn.gameObject.SetActive(false);
        simulatorOn.gameObject.SetActive(false);

        stats.resumed = true;
        stats.paused = false;

        // The briefing restarts only if the pause interrupted it and sound effects are still on.
        // If sound was switched off in the menu, isSoundPaused stays true for a later resume.
        if (isSoundPaused && stats.isSoundFxOn)
        {
            primaryBreifingSource.Play();
            isSoundPaused = false;
        }
        musicFileSource.Play();
        GetComponent<GameEndingManager>().disablePauseMenuButtons();
        //store user data
        stats.StorePauseMenuSettings();
        stats.SaveDataToFile();

        stats.mogaPauseMenuItemId = -1;
        pointer.gameObject.SetActive(false);

        if (stats.isSoundFxOn)
        {
            GameObject.FindGameObjectWithTag("PlayerPlane").GetComponent<Controls>().jetSoundSource.volume = 1f;
        }
        else if (!stats.isSoundFxOn)
        {
            GameObject.FindGameObjectWithTag("PlayerPlane").GetComponent<Controls>().jetSoundSource.volume = 0f;
        }
        stats.calibrationValue = -Moga_Input.acceleration.y;
    }
    /// <summary>
    /// Leaves the calibration screen: unfreezes time, stores -acceleration.y as calibrationValue,
    /// enters gameState 1 and starts the briefing if sound effects are on. The two flags set here
    /// stop LateUpdate from calling it again.
    /// </summary>
    void CalibratePressedOnLevelStart()
    {
        Time.timeScale = 1.0f;
        stats.calibrationValue = -Moga_Input.acceleration.y;
        stats.gameState = 1;

        calibrateButton.gameObject.SetActive(false);
        calibrateScreen.gameObject.SetActive(false);

        if (stats.isSoundFxOn)
        {
            primaryBreifingSource.Play();
        }
       
        stats.isCalibrated = true;
        calibrated = true;

        calibrationText.gameObject.SetActive(false);

        // Angle in degrees, from 0 to 180, between the device z axis and the measured
        // acceleration: atan2 of the x-y magnitude against z. For acceleration (0, -0.7071,
        // -0.7071) this is atan2(0.7071, -0.7071) = 135°.
        var angle = Mathf.Atan2(Mathf.Sqrt((Moga_Input.acceleration.y * Moga_Input.acceleration.y) + (Moga_Input.acceleration.x * Moga_Input.acceleration.x)), Moga_Input.acceleration.z) * 180 / Mathf.PI;
        
        if (-Moga_Input.acceleration.y >= 0)
        {
        }
        else if (-Moga_Input.acceleration.y < 0)
        {
            // (180 - angle) + 180 equals 360 - angle. It mirrors the result into 180–360 when y is
            // positive, so the stored degree covers a full turn: (0, 0.7071, -0.7071) gives 135°
            // above and 225° after this line.
            angle =(180 - angle) + 180 ;

        }

        stats.calibrationDegree = angle;
    }

    /// <summary>
    /// Pressing the selected camera only logs. Otherwise the old highlight is cleared before the
    /// new one is set, which keeps exactly one camera button on; the other two camera handlers work
    /// the same way.
    /// </summary>
    void BirdsEyeOnPressed()
    {
        LogScreenToGoogle("PauseMenu BirdsEyeClicked " + Application.loadedLevelName);
        if (stats.cameraInUse == 1)
        {
            //do nothing go back
        }
        else
        {
            resetCamGUI(stats.cameraInUse);
            SwapTextures(ref birdsEyeOn, ref birdsEyeOff);
            stats.cameraInUse = 1;
        }
    }

    void OrthogonalPressed()
    {
        LogScreenToGoogle("PauseMenu OrthogonalClicked " + Application.loadedLevelName);
        if (stats.cameraInUse == 2)
        {
            //do nothing go back
        }
        else
        {
            resetCamGUI(stats.cameraInUse);
            SwapTextures(ref orthogonalOn, ref orthogonalOff);
            stats.cameraInUse = 2;
        }
    }

    void FirstPersonPressed()
    {
        LogScreenToGoogle("PauseMenu FirstPersonClicked " + Application.loadedLevelName);
        if (stats.cameraInUse == 3)
        {
            //do nothing go back
        }
        else
        {
            resetCamGUI(stats.cameraInUse);
            SwapTextures(ref firstPersonOn, ref firstPersonOff);
            stats.cameraInUse = 3;
        }
    }

    /// <summary>
    /// Only the flag and the image change; ResumeButtonPressed later applies the flag to the jet
    /// sound and the briefing.
    /// </summary>
    void SoundFxButtonPressed()
    {


        if (stats.isSoundFxOn)
        {
            SwapTextures(ref soundFxOn, ref soundFxOff);
            stats.isSoundFxOn = false;
        }
        else if (!stats.isSoundFxOn)
        {
            SwapTextures(ref soundFxOn, ref soundFxOff);
            stats.isSoundFxOn = true;

        }
    }
    /// <summary>
    /// Unlike sound effects, music takes effect at once through the source volume, while play and
    /// pause stay driven by showControls.
    /// </summary>
    void MusicButtonPressed()
    {
        if (stats.isMusicOn)
        {
            SwapTextures(ref musicOn, ref musicOff);
            stats.isMusicOn = false;
            musicFileSource.volume = 0f;
        }
        else if (!stats.isMusicOn)
        {
            SwapTextures(ref musicOn, ref musicOff);
            stats.isMusicOn = true;
            musicFileSource.volume = 1f;
        }
    }

    /// <summary>
    /// Listed languages use indices 0 to 14. Any other value, including Unknown from
    /// GetApplicationSystemLanguage, falls to the default and uses index 2.
    /// </summary>
    public void CalibrationTextSelector(SystemLanguage lang)
    {
        switch (lang)
        {
            case SystemLanguage.Arabic : calibrationText.texture = CalibrationLanguages[0];

                break;
            case SystemLanguage.Chinese: calibrationText.texture = CalibrationLanguages[1];
                break;
            case SystemLanguage.English: calibrationText.texture = CalibrationLanguages[2];
                break;
            case SystemLanguage.Finnish: calibrationText.texture = CalibrationLanguages[3];
                break;
            case SystemLanguage.French: calibrationText.texture = CalibrationLanguages[4];
                break;
            case SystemLanguage.German: calibrationText.texture = CalibrationLanguages[5];
                break;
            case SystemLanguage.Japanese: calibrationText.texture = CalibrationLanguages[6];
                break;
            case SystemLanguage.Korean: calibrationText.texture = CalibrationLanguages[7];
                break;
            case SystemLanguage.Polish: calibrationText.texture = CalibrationLanguages[8];
                break;
            case SystemLanguage.Romanian: calibrationText.texture = CalibrationLanguages[9];
                break;
            case SystemLanguage.Russian: calibrationText.texture = CalibrationLanguages[10];
                break;
            case SystemLanguage.Spanish : calibrationText.texture = CalibrationLanguages[11];
                break;
            case SystemLanguage.Swedish : calibrationText.texture = CalibrationLanguages[12];
                break;
            case SystemLanguage.Turkish: calibrationText.texture = CalibrationLanguages[13];
                break;
            case SystemLanguage.Ukrainian: calibrationText.texture = CalibrationLanguages[14];
                break;

            default:
                calibrationText.texture = CalibrationLanguages[2];    //for english
                break;
        }
    }

    /// <summary>
    /// Sends the message as a screen view when a GoogleAnalytics instance exists and does nothing
    /// otherwise. Callers append the loaded level name to each message.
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
    /// Asks Android's java.util.Locale for the default locale's language name written in English
    /// (getDisplayLanguage with Locale.US), such as "French", and parses it as a SystemLanguage
    /// member name. Enum.Parse here is case-sensitive and needs an exact match, so "Chinese" maps
    /// to SystemLanguage.Chinese, while a name with no matching member throws and becomes Unknown.
    /// </summary>
    private static SystemLanguage GetApplicationSystemLanguage()
    {
        AndroidJavaClass cls_Locale = new AndroidJavaClass("java/util/Locale");
        AndroidJavaObject AJO_Locale = cls_Locale.CallStatic<AndroidJavaObject>("getDefault");
        AndroidJavaObject AJO_Locale_Usa = cls_Locale.GetStatic<AndroidJavaObject>("US");
        string androidLanguage = AJO_Locale.Call<string>("getDisplayLanguage", AJO_Locale_Usa);
        SystemLanguage appLanguage;
        try
        {
            appLanguage = (SystemLanguage)System.Enum.Parse(typeof(SystemLanguage), androidLanguage);
        }
        catch
        {
            appLanguage = SystemLanguage.Unknown;
        }
        return appLanguage;
    }
    #endregion
}
