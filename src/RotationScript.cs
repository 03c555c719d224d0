/*
 * Draws a texture in the GUI, rotated by angle degrees about its own center. The texture is placed
 * from the object's local position scaled by the screen size, and in the editor that placement is
 * recomputed on every GUI pass.
 */
using UnityEngine;

public enum Alignment {
	None,
	LeftTop,
	RightTop,
	LeftBot,
	RightBot,
}
	[ExecuteInEditMode]
public class RotationScript : MonoBehaviour {
public Texture2D texture;
	public float angle;
	public Vector2 size = new Vector2(128, 128);
	
	private Vector2 pos = new Vector2(0, 0);
	private Rect rect;
	private Vector2 pivot;
	private Vector3 currentTouch;
	private Vector3 oldTouch;
	public float incrementFactor;

		
	void Start () {
		UpdateSettings();
		RotateTexture ();
		
	}
	
	void RotateTexture ()
	{
		if (Input.touchCount > 0)
		{
		}
	}
	
	void UpdateSettings() {
		pos = new Vector2(transform.localPosition.x, transform.localPosition.y);
		rect = new Rect(Screen.width * pos.x, Screen.height * -pos.y, size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}
		
	void OnGUI() {
		if(Application.isEditor)
		UpdateSettings();
		
		// The GUI matrix is saved and restored so the rotation applies only to this texture.
		Matrix4x4 saveMatrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(angle, pivot);
		GUI.DrawTexture(rect, texture);
		GUI.matrix = saveMatrix;
	}
}
