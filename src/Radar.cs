using UnityEngine;

/// <summary>
/// Draws the radar background and one blip per tagged object, placed relative to the player's
/// position and heading.
/// </summary>
public class Radar : MonoBehaviour
{
	public Vector2 mapCenter = new Vector2 (50f, 50f);
	public float mapScale = 0.3f;
	// Path to the blip
	public Texture[] blip;
	
	// Background radar texture
	public Texture radarBG;
	
	// Set the center of your map
	public Transform centerObject;
	
	// Tags you need to place on each of your game objects
	public string[] tagFilter;
	
	// Maximum distance of objects showed in your radar
	public float maxDist = 200f;
	
	void Start ()
	{
		// The layout scales with screen width, replacing the defaults. At 960 pixels wide the
		// centre is (144, 112), maxDist is 220 and the radar square is 160 across.
		mapCenter.x = (int) (Screen.width / 6.66f);
		mapCenter.y = (int) (Screen.width / 8.571f);
		centerObject = GameObject.FindGameObjectWithTag("PlayerPlane").transform;
		maxDist = (int) (Screen.width / 4.363f);
	}

	private void LateUpdate ()
	{
		// Unity's null check is true for a destroyed object, so a replaced player plane is found
		// again. This throws if nothing is tagged.
		if (centerObject == null)
			centerObject = GameObject.FindGameObjectWithTag ("PlayerPlane").transform;
	}
	
	private void OnGUI ()
	{
		// Always shows the radar texture
		GUI.DrawTexture(new Rect(mapCenter.x-Screen.width/6/2,mapCenter.y-Screen.width/6/2, Screen.width/6,Screen.width/6), radarBG);
		DrawBlipsFor(tagFilter);
	}
	 
	private void DrawBlipsFor(string[] tagName)
	{
		// blip[i] is the texture for tagFilter[i], so blip needs at least as many entries.
		for(int i = 0; i < tagName.Length; i++)
		{
			GameObject[] objectsWithTag = GameObject.FindGameObjectsWithTag(tagName[i]);
			
			foreach(GameObject go in objectsWithTag)
			{
				drawBlip(go,blip[i]);
			}
		}
	}
	
	
	private void drawBlip(GameObject go, Texture aTexture)
	{
		Vector3 center = centerObject.position;
		Vector3 target = go.transform.position;
		float distCenterTarget = Vector3.Distance (center, target);
		float dx = center.x - target.x;
		float dz = center.z - target.z;
		// Rotates into the player's frame. With yaw 0, an object straight ahead along +Z gives -90
		// degrees and is drawn above the centre.
		float targetAngle = ((Mathf.Atan2(dx, dz) * Mathf.Rad2Deg - 270) - centerObject.eulerAngles.y);
		float angleCos = distCenterTarget * Mathf.Cos(targetAngle*Mathf.Deg2Rad);
		float angleSin = distCenterTarget * Mathf.Sin(targetAngle*Mathf.Deg2Rad);
		// At 0.3, an object 200 units away sits 60 pixels from the centre.
		angleCos *= mapScale;
		angleSin *= mapScale;
		
		// Shows all objects inside the max dist
		if(distCenterTarget <= maxDist)
		{
			GUI.DrawTexture(new Rect(mapCenter.x + angleCos, mapCenter.y + angleSin, Screen.width/96, Screen.width/96), aTexture); 
		}
	}
}
