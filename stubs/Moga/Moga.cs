// Stand-in for the MOGA controller plug-in: Moga_Input answers the game's Input calls from the
// engine's Input (where the host puts the pad's buttons and sticks), and Moga_ControllerManager
// holds the pad's button and axis names with a default mapping to joystick buttons.
using UnityEngine;

public static class Moga_Input
{
    /// <summary>The pad's input already arrives through the engine's Input: nothing to register.</summary>
    public static void RegisterMogaController() { }

    public static int touchCount => Input.touchCount;
    public static Touch GetTouch(int i) => Input.GetTouch(i);
    public static Vector3 acceleration => Input.acceleration;
    public static bool GetKey(string name) => Input.GetKey(name);
    public static bool GetKey(KeyCode key) => Input.GetKey(key);
    public static bool GetKeyDown(string name) => Input.GetKeyDown(name);
    public static bool GetKeyDown(KeyCode key) => Input.GetKeyDown(key);
    public static bool GetKeyUp(string name) => Input.GetKeyUp(name);
    public static bool GetKeyUp(KeyCode key) => Input.GetKeyUp(key);
    public static float GetAxis(string name) => Input.GetAxis(name);
}

public class Moga_ControllerManager : MonoBehaviour
{
    public KeyCode p1ButtonA = KeyCode.Joystick1Button0, p1ButtonB = KeyCode.Joystick1Button1,
        p1ButtonX = KeyCode.Joystick1Button2, p1ButtonY = KeyCode.Joystick1Button3,
        p1ButtonL1 = KeyCode.Joystick1Button4, p1ButtonR1 = KeyCode.Joystick1Button5;
    public string p1AxisL2 = "L2", p1AxisR2 = "R2";
}
