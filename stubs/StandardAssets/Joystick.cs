// Replacement for the Standard Assets mobile Joystick: a GUITexture pad that follows a touch
// that began on it and gives position in -1..1 on each axis.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 position;
    int finger = -1;

    void Update()
    {
        var gui = GetComponent<GUITexture>();
        if (finger >= 0 && System.Array.TrueForAll(Input.touches, t => t.fingerId != finger)) { finger = -1; position = Vector2.zero; }
        foreach (var touch in Input.touches)
        {
            if (finger < 0 && touch.phase == TouchPhase.Began && gui.HitTest(touch.position)) finger = touch.fingerId;
            if (touch.fingerId != finger) continue;
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) { finger = -1; position = Vector2.zero; continue; }
            var rect = gui.GetScreenRect();
            position = new Vector2(Mathf.Clamp((touch.position.x - rect.center.x) / (rect.width / 2), -1, 1),
                Mathf.Clamp((touch.position.y - rect.center.y) / (rect.height / 2), -1, 1));
        }
    }
}
