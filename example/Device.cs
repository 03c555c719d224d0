// The device: turns input lines into touches, keys, tilt and sticks, runs the frames between
// them, and prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Device
{
    readonly TextWriter output;
    int nextFinger;

    public Device(TextWriter output) { this.output = output; }

    /// <summary>Runs input lines until quit, the game's own Quit, or the end of input.</summary>
    public void Run(TextReader input)
    {
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
            if (!Do(line)) break;
    }

    /// <summary>Carries out one input line; false on quit.</summary>
    public bool Do(string line)
    {
        var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        switch (words[0])
        {
            case "tap": Touch(PointOf(words[1]), 0); break;
            case "hold": Touch(PointOf(words[1]), int.Parse(words[2])); break;
            case "touch":
                Input.Touches.Add(new Touch { fingerId = nextFinger++, position = new Vector2(F(words[1]), F(words[2])), phase = Enum.Parse<TouchPhase>(words[3], true) });
                Frame();
                break;
            case "key":
                var key = Input.KeyFromName(string.Join(" ", words.Skip(1)));
                Input.Down.Add(key); Input.Held.Add(key); Frame();
                Input.Up.Add(key); Frame();
                Frame();
                break;
            case "tilt": Input.acceleration = new Vector3(F(words[1]), F(words[2]), F(words[3])); Frame(); break;
            case "axis": Input.Axes[words[1]] = F(words[2]); Frame(); break;
            case "wait": Frames((int)Math.Ceiling(F(words[1]) / Time.FrameStep)); break;
            case "frames": Frames(int.Parse(words[1])); break;
            case "screen": Screen(); break;
            case "quit": Engine.Quit(); return false;
            default: output.WriteLine($"[device] unknown input: {line}"); break;
        }
        return true;
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public void Frames(int count) { for (int i = 0; i < count && !Engine.QuitRequested; i++) Frame(); }

    void Frame()
    {
        Engine.Frame();
        Input.Touches.Clear(); Input.Down.Clear(); Input.Up.Clear(); Input.Held.Clear();
    }

    /// <summary>A finger down, held for some frames, and up, at one point of the screen; then a frame without input.</summary>
    public void Touch(Vector2? point, int heldFrames)
    {
        if (point == null) return;
        int finger = nextFinger++;
        var p = point.Value;
        Input.Touches.Add(new Touch { fingerId = finger, position = p, phase = TouchPhase.Began }); Frame();
        for (int i = 0; i < heldFrames; i++) { Input.Touches.Add(new Touch { fingerId = finger, position = p, phase = TouchPhase.Stationary }); Frame(); }
        Input.Touches.Add(new Touch { fingerId = finger, position = p, phase = TouchPhase.Ended }); Frame();
        Frame();
    }

    /// <summary>The centre of a GUI element, or of a collider as the enabled camera sees it.</summary>
    public Vector2? PointOf(string name)
    {
        var go = GameObject.Find(name);
        if (go == null) { output.WriteLine($"[device] nothing named {name} is shown"); return null; }
        var gui = go.GetComponent<GUIElement>();
        if (gui != null) return gui.GetScreenRect().center;
        var camera = Engine.Visible<Camera>().FirstOrDefault();
        if (camera == null) return null;
        var target = go.GetComponent<Collider>()?.bounds.center ?? go.transform.position;
        return camera.WorldToScreenPoint(target);
    }

    /// <summary>What the stand-in renderer shows: the visible GUI textures and texts.</summary>
    public void Screen()
    {
        foreach (var gui in Engine.Visible<GUITexture>())
            output.WriteLine($"[screen] {gui.name} {gui.GetScreenRect()}" + (gui.texture != null ? " " + gui.texture.name : ""));
        foreach (var text in Engine.Visible<GUIText>())
            output.WriteLine($"[screen] {text.name} \"{text.text}\"");
    }
}
