/*
 * Rotates the object from a Moga controller's sticks and tints its material by face button. Start
 * looks up the object named MogaControllerManager, registers the controller and copies player
 * one's A, B, X and Y key codes. Update then reads the axes and buttons through Moga_Input every
 * frame.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
	KeyCode aButtonKeyCode;
	KeyCode bButtonKeyCode;
	KeyCode xButtonKeyCode;
	KeyCode yButtonKeyCode;	
	GameObject mogaManagerObject;	
	Moga_ControllerManager mogaManagerScript;	
	/// <summary>
	/// Set only when both the manager object and its component exist, and Update does nothing while
	/// it is false.
	/// </summary>
	bool mogaFound;
	

	void Start ()
	{
		mogaManagerObject = GameObject.Find("MogaControllerManager");
		if(mogaManagerObject != null)
		{
			mogaManagerScript = mogaManagerObject.GetComponent<Moga_ControllerManager>();
			if(mogaManagerScript != null)
			{
				Moga_Input.RegisterMogaController();
				aButtonKeyCode = mogaManagerScript.p1ButtonA;
				bButtonKeyCode = mogaManagerScript.p1ButtonB;
				xButtonKeyCode = mogaManagerScript.p1ButtonX;
				yButtonKeyCode = mogaManagerScript.p1ButtonY;
				mogaFound = true;
			}
		}
	}

	void Update ()
	{
		if(mogaFound)
		{
			// The axis value times 100 gives up to 100 degrees per second, with horizontal yawing
			// about y and vertical pitching about x.
			transform.Rotate (0, Moga_Input.GetAxis ("Horizontal") * Time.deltaTime * 100, 0);
			transform.Rotate (Moga_Input.GetAxis ("Vertical") * Time.deltaTime * 100, 0, 0);
		
				
			// Pressing A is read from JoystickButton14 and from aButtonKeyCode, and so is its release.
			if(Moga_Input.GetKeyDown(KeyCode.JoystickButton14))			
			{
				Debug.Log("Button A");
                renderer.material.color = Color.red;
			}
			if(Moga_Input.GetKeyDown(aButtonKeyCode))			
			{
				Debug.Log("Button A");
                renderer.material.color = Color.red;
			}
			else if(Moga_Input.GetKeyUp(aButtonKeyCode))			
			{
                renderer.material.color = Color.white;
			}
			
			// Buttons are checked in the order A, B, X, Y, so when several change in the same
			// frame the later one's colour wins.
			if(Moga_Input.GetKeyDown(bButtonKeyCode))			
			{
				Debug.Log("Button B");
                renderer.material.color = Color.blue;
			}
			else if(Moga_Input.GetKeyUp(bButtonKeyCode))			
			{
                renderer.material.color = Color.white;
			}
			
			if(Moga_Input.GetKeyDown(xButtonKeyCode))			
			{
				Debug.Log("Button X");
                renderer.material.color = Color.yellow;
			}
			else if(Moga_Input.GetKeyUp(xButtonKeyCode))			
			{
                renderer.material.color = Color.white;
			}
			
			
			if(Moga_Input.GetKeyDown(yButtonKeyCode))			
			{
				Debug.Log("Button Y");
                renderer.material.color = Color.green;
			}
			else if(Moga_Input.GetKeyUp(yButtonKeyCode))			
			{
                renderer.material.color = Color.white;
			}

			if(Moga_Input.GetAxis("LookHorizontal") > 0)			
			{
				Debug.Log("LookHorizontal Working");
			}
			
			
			// R1's key code is read from the manager each frame rather than cached, and only its
			// release is logged.
			if(Moga_Input.GetKeyUp(mogaManagerScript.p1ButtonR1))			
			{
				Debug.Log("R1 Key Pressed");
			}
		}
	}	
}
