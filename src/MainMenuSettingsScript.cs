/*
 * Runs a settings screen of GUITexture toggle buttons for camera view, control scheme, sound
 * effects, music and graphics quality, and keeps every choice in the shared GameStatistics object.
 * Start sizes and places each button relative to the screen, then turns off the buttons the stored
 * settings don't select by swapping each *On GUITexture's image with its parked *Off texture. Each
 * LateUpdate hit-tests a finished first touch against every button's screen rectangle. It also
 * lets a gamepad step a highlight pointer through eight items and press the highlighted one, and
 * both routes call the same press handlers. The camera and control handlers keep one button lit
 * per group by swapping the old choice back before lighting the new one, so the images shown must
 * stay in step with cameraInUse and currentControlSettings.
 */
using UnityEngine;

public class MainMenuSettingsScript : MonoBehaviour {

    /// <summary>
    /// Fetched in Start; LateUpdate and every handler read and write it, so they rely on Start
    /// having run first.
    /// </summary>
    private GameStatistics stats;

    /// <summary>
    /// Highlight frame for the gamepad-selected item; each LateUpdate copies the position and inset
    /// of the button it marks.
    /// </summary>
    public GUITexture pointer;
    public GUITexture pauseBackground;
    /// <summary>
    /// Each *On GUITexture is paired with the Texture field after it: the GUITexture shows one
    /// image while the field parks the other, and SwapTextures trades them, so each pair always
    /// holds both images.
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
    public GUITexture graphicsHigh;
    public Texture graphicsLow;
    /// <summary>
    /// Start stores this as stats.currentCamera, and LateUpdate converts each button's viewport
    /// position to pixels through that shared reference.
    /// </summary>
    public Camera main;
    
    // Use this for initialization
    void Start () {
        // Every later step in Start reads stats, and so does all of LateUpdate, so this lookup has
        // to come first.
        stats = GameStatistics.GetInstance("MainMenuSettingsScript");
        // Screen.width / 1.0f is the full width, so on a 1280x720 display the background inset is
        // 1280x720 pixels.
        pauseBackground.pixelInset = new Rect(0, 0, (int)(Screen.width/1.0f), (int)(Screen.height / 1.0f));
        //left background
        // Each camera button is as tall as the step between them, .254 of the height, so a touch
        // lands on one button only.
        birdsEyeOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 3.75f), (int)(Screen.height / 3.937f));
        // At 1280x720 the inset above is 341x182 pixels (1280/3.75 = 341.3 and 720/3.937 = 182.9,
        // cut down by the int casts), and this position puts its lower-left corner at pixel (448,
        // 345.6); orthogonal starts at y 162.7, so its top edge at 344.7 stays below this button.
        birdsEyeOn.transform.position = new Vector3(.35f, .48f, .01f);
        orthogonalOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 3.75f), (int)(Screen.height / 3.937f));
        orthogonalOn.transform.position = new Vector3(.35f, .226f, .01f);
        firstPersonOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 3.75f), (int)(Screen.height / 3.937f));
        firstPersonOn.transform.position = new Vector3(.35f, -.04f, .01f);
        //right backtround
        joystickOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 6.0759f), (int)(Screen.height / 3.92638f));
        joystickOn.transform.position = new Vector3(.6f, .51f, .01f);
        // Sound and music heights come from Screen.width rather than Screen.height, so these two
        // buttons keep a width-to-height ratio of about 3.6 to 1 on any screen.
        musicOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 4.229f), (int)(Screen.width / 15.238f));
        musicOn.transform.position = new Vector3(.03f, .62f, .01f);
        tiltOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 6.0759f), (int)(Screen.height / 3.92638f));
        tiltOn.transform.position = new Vector3(.77f, .51f, .01f);
        soundFxOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 4.229f), (int)(Screen.width / 15.238f));
        soundFxOn.transform.position = new Vector3(.03f, .5f, .01f);
        simulatorOn.pixelInset = new Rect(0, 0, (int)(Screen.width / 6.0759f), (int)(Screen.height / 3.92638f));
        simulatorOn.transform.position = new Vector3(.685f, .31f, .01f);
        //options
        graphicsHigh.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.9875f), (int)(Screen.height / 3.9263f));
        // An x of -0.1 starts this rectangle left of the screen edge, so only the part from pixel
        // 0 onward can receive a touch; it also sits at z 1 where the other buttons use .01.
        graphicsHigh.transform.position = new Vector3(-0.1f, .09f, 1f);

        //update what camera is in use
        if (stats.currentCamSettings == 1)
        {
            // Values 1, 2 and 3 mean bird's-eye, orthogonal and first person, the same mapping
            // resetCamGUI uses; each branch swaps the two unselected buttons to their off image.
            // Any other value leaves all three lit and cameraInUse unchanged.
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
        
        //update what joystick is in use for movement control
        if (stats.currentControlSettings == 1)
        {
            // Control values 1, 2 and 3 select simulator, tilt and joystick, the same mapping
            // resetControlsGUI uses, and each branch sets exactly one of newTiltJoystick, oldTilt
            // and oldJoystick true. Any other value changes neither images nor flags.
            SwapTextures(ref tiltOn, ref tiltOff);
            SwapTextures(ref joystickOn, ref joystickOff);
            stats.newTiltJoystick = true;
            stats.oldJoystick = false;
            stats.oldTilt = false;
        }
        else if (stats.currentControlSettings == 2)
        {
            SwapTextures(ref simulatorOn, ref simulatorOff);
            SwapTextures(ref joystickOn, ref joystickOff);
            stats.oldTilt = true;
            stats.newTiltJoystick = false;
            stats.oldJoystick = false;
        }
        else if (stats.currentControlSettings == 3)
        {
            SwapTextures(ref simulatorOn, ref simulatorOff);
            SwapTextures(ref tiltOn, ref tiltOff);
            stats.oldJoystick = true;
            stats.oldTilt = false;
            stats.newTiltJoystick = false;
        }

        //update the current sound and music settings
        if (!stats.isSoundFxOn)
        {
            // An off setting shows the parked off image; an on setting keeps the image the
            // GUITexture started with.
            SwapTextures(ref soundFxOn, ref soundFxOff);
        }
        if (!stats.isMusicOn)
        {
            SwapTextures(ref musicOn, ref musicOff);
        }
        //update graphics settings
        if (stats.graphicsQuality == 0)
        {
            // Quality 0 shows the image parked in graphicsLow; any other value keeps the starting
            // image.
            SwapTextures(ref graphicsHigh, ref graphicsLow);
        }
        // Every hit test in LateUpdate converts through stats.currentCamera, so it must be set
        // before the first LateUpdate.
        stats.currentCamera = main;
        //assigned default pointer position
        stats.mogaPauseMenuItemId = 0;
    }//end Start()

    // Update is called once per frame
    void Update () {
        
    }//end update()

    void LateUpdate()
    {
        
        // Each block below runs the same test for one button: only the first touch counts, only in
        // the frame it ends, and only strictly inside the rectangle formed by the button's
        // viewport position in pixels plus its inset width and height, so a touch exactly on an
        // edge misses. At 1280x720, a release at (500, 400) lies inside bird's-eye's 448..789 by
        // 345.6..527.6 and calls BirdsEyeOnPressed.
        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > (stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position)).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position)).x + birdsEyeOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > (stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position)).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position)).y + birdsEyeOn.pixelInset.height)
                            {
                                BirdsEyeOnPressed();
                            }
                        }
                    }
                }
            }
        }//end if (birds eye)

        // The blocks are independent, so a touch inside two overlapping rectangles calls both
        // handlers in this frame, in the order written.
        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > (stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position)).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position)).x + orthogonalOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > (stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position)).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position)).y + orthogonalOn.pixelInset.height)
                            {
                                OrthogonalPressed();
                            }
                        }
                    }
                }
            }
        }// end if (Orthogonal)

        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > (stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position)).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position)).x + firstPersonOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > (stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position)).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position)).y + firstPersonOn.pixelInset.height)
                            {
                                FirstPersonPressed();
                            }
                        }
                    }
                }
            }
        }// end if(firstperson)

        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > (stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position)).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position)).x + tiltOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > (stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position)).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position)).y + tiltOn.pixelInset.height)
                            {
                                TiltOnPressed();
                            }
                        }
                    }
                }
            }
        }// end if (tilt)

        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > (stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position)).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position)).x + joystickOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > (stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position)).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position)).y + joystickOn.pixelInset.height)
                            {
                                JoystickOnPressed();
                            }
                        }
                    }
                }
            }
        }// end if (joystick)

        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > (stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position)).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position)).x + simulatorOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > (stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position)).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position)).y + simulatorOn.pixelInset.height)
                            {
                                SimulatorOnPressed();
                            }
                        }
                    }
                }
            }
        }// end if (simulator)

        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > (stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position)).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position)).x + soundFxOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > (stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position)).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position)).y + soundFxOn.pixelInset.height)
                            {
                                SoundFxButtonPressed();
                            }
                        }
                    }
                }
            }
        }// end if (sound fx)

        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > (stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position)).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position)).x + musicOn.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > (stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position)).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position)).y + musicOn.pixelInset.height)
                            {
                                MusicButtonPressed();
                            }
                        }
                    }
                }
            }
        }// end if (music)



        // Graphics quality is reachable only by touch; the pointer's eight gamepad items below
        // leave it out.
        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Moga_Input.GetTouch(0).position.x > (stats.currentCamera.ViewportToScreenPoint(graphicsHigh.transform.position)).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < (stats.currentCamera.ViewportToScreenPoint(graphicsHigh.transform.position)).x + graphicsHigh.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > (stats.currentCamera.ViewportToScreenPoint(graphicsHigh.transform.position)).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(graphicsHigh.transform.position)).y + graphicsHigh.pixelInset.height)
                            {
                                GraphicsQualityButtonPressed();
                            }
                        }
                    }
                }
            }
        }// end if (graphics)

        // This switch runs before the key checks below, so the pointer shows the item chosen in an
        // earlier frame, and a left or right press appears on the next frame.
        switch (stats.mogaPauseMenuItemId)
        {
        // Ids 0 to 7 map to joystick, tilt, simulator, bird's-eye, orthogonal, first person, sound
        // and music, the same order the B-button switch uses.
        case 0:
            pointer.transform.position = joystickOn.transform.position;
            pointer.pixelInset = joystickOn.pixelInset;
            break;
        case 1:
            pointer.transform.position = tiltOn.transform.position;
            pointer.pixelInset = tiltOn.pixelInset;
            break;
        case 2:
            pointer.transform.position = simulatorOn.transform.position;
            pointer.pixelInset = simulatorOn.pixelInset;
            break;
        case 3:
            // The camera items use fixed viewport points instead of the camera buttons' own
            // positions, and half a camera button's inset; at 1280x720 that is 341x182 halved to
            // 170.5x91.
            pointer.transform.position = new Vector3(.462f,.11f,.01f);
            pointer.pixelInset = birdsEyeOn.pixelInset;
            // Rect is a struct, so halving the pointer's copy leaves birdsEyeOn's own inset
            // unchanged.
            pointer.pixelInset = new Rect(0, 0, pointer.pixelInset.width/2, pointer.pixelInset.height/2);
            break;
        case 4:
            pointer.transform.position = new Vector3(.625f, .11f, .01f);
            pointer.pixelInset = orthogonalOn.pixelInset;
            pointer.pixelInset = new Rect(0, 0, pointer.pixelInset.width / 2, pointer.pixelInset.height / 2);
			break;
        case 5:
            pointer.transform.position = new Vector3(.79f, .11f, .01f);
            pointer.pixelInset = firstPersonOn.pixelInset;
            pointer.pixelInset = new Rect(0, 0, pointer.pixelInset.width / 2, pointer.pixelInset.height / 2);
			break;
        case 6:
            pointer.transform.position = soundFxOn.transform.position;
            pointer.pixelInset = soundFxOn.pixelInset;
			break;
        case 7:
            pointer.transform.position = musicOn.transform.position;
            pointer.pixelInset = musicOn.pixelInset;
			break;
        // Any id outside 0..7 leaves the pointer where it was.
        default:
			break;	
		}//end switch

        if (Moga_Input.GetKeyUp("right") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button5))
        {
            Debug.Log("---- right button pressed");
            // Wraps forward: 7 becomes 8 here and the next test resets it to 0, giving the cycle
            // 0, 1, ..., 7, 0.
            if (stats.mogaPauseMenuItemId <= 7)
            {
                stats.mogaPauseMenuItemId++;
            }
            if (stats.mogaPauseMenuItemId > 7)
            {
                stats.mogaPauseMenuItemId = 0;
            }
        }//end if (right Key up)
        
        if (Moga_Input.GetKeyUp("left") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button4))
        {
            Debug.Log("---- left button pressed");
            // Mirrors the right key: 0 becomes -1 and is reset to 7. If right and left are both
            // released in one frame they cancel, for example 7 goes to 0 and back to 7.
            if (stats.mogaPauseMenuItemId >= 0)
            {
                stats.mogaPauseMenuItemId--;
            }
            if (stats.mogaPauseMenuItemId < 0)
            {
                stats.mogaPauseMenuItemId = 7;
            }
        }//end if (left Key up)

        if (Moga_Input.GetKeyUp("b") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button14))
        {
			// Activates the highlighted item through the same handlers the touch tests call, so
			// both input routes make the same state changes.
			switch (stats.mogaPauseMenuItemId)
			{
			case 0:
				JoystickOnPressed();
				break;
			case 1:
				TiltOnPressed();
				break;
			case 2:
				SimulatorOnPressed();
				break;
			case 3:
				BirdsEyeOnPressed();
				break;
			case 4:
				OrthogonalPressed();
				break;
			case 5:
				FirstPersonPressed();
				break;
			case 6:
				SoundFxButtonPressed();
				break;
			case 7:
				MusicButtonPressed();
				break;
			default:
				break;	
			}//end switch
		}//end if (B button pressed)

    }//end late update

    /// <summary>
    /// Only the GUITexture's texture property changes, and the ref on sTexture writes the image
    /// that was showing back into the caller's parked field; without it that image would be lost.
    /// Calling it twice on one pair restores the original display, which is how every toggle here
    /// switches back.
    /// </summary>
    void SwapTextures(ref GUITexture gTexture, ref Texture sTexture)
    {
        Texture tempSwap = gTexture.texture;
        gTexture.texture = sTexture;
        sTexture = tempSwap;
    }//end SwapTexture()

    /// <summary>
    /// Turns off the camera button named by i (1 bird's-eye, 2 orthogonal, 3 first person) with one
    /// swap, and any other i does nothing. It relies on that button currently showing its on image,
    /// which holds when callers pass cameraInUse.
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
    }//end resetCamGUI()

    /// <summary>
    /// Same as resetCamGUI for the control group: 1 simulator, 2 tilt, 3 joystick, other values
    /// ignored.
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
    }//end resetControlsGUI()

    /// <summary>
    /// Logs every press, even when bird's-eye is already chosen; only a change of camera touches
    /// images or state.
    /// </summary>
    void BirdsEyeOnPressed()
    {
        LogScreenToGoogle("MainMenu Settings BirdsEye_Clicked");
        if (stats.cameraInUse == 1)
        {

        }
        else
        {
            // The old choice is unlit before cameraInUse is overwritten, because resetCamGUI needs
            // the old value to know which button to swap back.
            resetCamGUI(stats.cameraInUse);
            SwapTextures(ref birdsEyeOn, ref birdsEyeOff);
            // Only cameraInUse changes; currentCamSettings, which Start reads to rebuild this
            // screen, is not written anywhere in this class.
            stats.cameraInUse = 1;
        }
    }//end BirdsEyeOnPressed()

    /// <summary>
    /// Same pattern as BirdsEyeOnPressed, with camera value 2.
    /// </summary>
    void OrthogonalPressed()
    {
        LogScreenToGoogle("MainMenu Settings Orthogonal_Clicked");
        if (stats.cameraInUse == 2)
        {

        }
        else
        {
            resetCamGUI(stats.cameraInUse);
            SwapTextures(ref orthogonalOn, ref orthogonalOff);
            stats.cameraInUse = 2;
        }
    }//end orthogonalPressed()

    void FirstPersonPressed()
    {
        LogScreenToGoogle("MainMenu Settings FirstPerson_Clicked");
        if (stats.cameraInUse == 3)
        {

        }
        else
        {
            resetCamGUI(stats.cameraInUse);
            SwapTextures(ref firstPersonOn, ref firstPersonOff);
            stats.cameraInUse = 3;
        }
    }//end FirstPersonPressed()  
  

    /// <summary>
    /// Toggles graphicsQuality between 0 and 1 with one swap each way and saves right away; any
    /// other value gets no swap and no save. This is the only handler in this class that calls the
    /// save method.
    /// </summary>
    void GraphicsQualityButtonPressed()
    {
        //set to low
        if (stats.graphicsQuality == 0)
        {
            SwapTextures(ref graphicsHigh, ref graphicsLow);
            stats.graphicsQuality = 1;
            stats.SaveDataToFileSaveGamePartII();
        }
        //set to high
        else if (stats.graphicsQuality == 1)
        {
            SwapTextures(ref graphicsHigh, ref graphicsLow);
            stats.graphicsQuality = 0;
            stats.SaveDataToFileSaveGamePartII();
        }
    }//end GraphicsQualityButtonPressed()

    void SoundFxButtonPressed()
    {
        // Both branches swap once, so the image flips on every press and the flag follows it;
        // nothing is saved here.
        if (stats.isSoundFxOn == true)
        {
            SwapTextures(ref soundFxOn, ref soundFxOff);
            stats.isSoundFxOn = false;
        }
        else if (stats.isSoundFxOn == false)
        {
            SwapTextures(ref soundFxOn, ref soundFxOff);
            stats.isSoundFxOn = true;
        }
    }//end SoundFxButtonPressed()

    /// <summary>
    /// Same flip as SoundFxButtonPressed, applied to the music image and isMusicOn.
    /// </summary>
    void MusicButtonPressed()
    {
        if (stats.isMusicOn == true)
        {
            SwapTextures(ref musicOn, ref musicOff);
            stats.isMusicOn = false;            
        }
        else if (stats.isMusicOn == false)
        {
            SwapTextures(ref musicOn, ref musicOff);
            stats.isMusicOn = true;             
        }
    }//end MusicButtonPressed()

    /// <summary>
    /// A currentControlSettings of 3 means joystick is already lit, so no swap happens; otherwise
    /// the old control button is unlit first. This handler never writes currentControlSettings, so
    /// the next press passes resetControlsGUI whatever value SetJoystickControlsOn leaves there.
    /// </summary>
    void JoystickOnPressed()
    {
        LogScreenToGoogle("MainMenu Settings JoyStick_Clicked");
        if (stats.currentControlSettings == 3)
        {

        }
        else
        {
            resetControlsGUI(stats.currentControlSettings);
            SwapTextures(ref joystickOn, ref joystickOff);
            stats.oldJoystick = true;
            stats.SetJoystickControlsOn();                     
        }
        // These lines run on both paths, so oldTilt and newTiltJoystick always end false;
        // oldJoystick becomes true only on a change and otherwise keeps the value Start gave it.
        stats.oldTilt = false;
        stats.newTiltJoystick = false;
    }//end JoystickOnPressed()

    void TiltOnPressed()
    {
        LogScreenToGoogle("MainMenu Settings Tilt_Clicked");
        if (stats.currentControlSettings == 2)
        {

        }
        else
        {
            resetControlsGUI(stats.currentControlSettings);
            SwapTextures(ref tiltOn, ref tiltOff);
            stats.oldTilt = true;
            stats.SetTiltControlsOn();            
        }
        // As in JoystickOnPressed, the other two flags are cleared even when tilt was already
        // chosen.
        stats.oldJoystick = false;
        stats.newTiltJoystick = false;
    }//end TiltOnPressed()

    void SimulatorOnPressed()
    {
        LogScreenToGoogle("MainMenu Settings Simulator_Clicked");
        // Value 1 is the simulator; on a change newTiltJoystick is set true, and the lines after
        // the else clear the other two flags on every press.
        if (stats.currentControlSettings == 1)
        {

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
    }//end SimulatorOnPressed()

    /// <summary>
    /// The (bool) test below uses UnityEngine.Object's conversion, which is false for null and for
    /// a destroyed object alike, so LogScreen runs only on a live instance. In this class only the
    /// camera and control handlers call it.
    /// </summary>
    public void LogScreenToGoogle(string message)
    {
        // Only run if the author did not destroy the instance.  If they did,
        // instance will return null and get an error.
        if ((bool)GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen(message);
        }
    }
}//end MainMenuSettingsScript
