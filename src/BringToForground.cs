using UnityEngine;

/// <summary>
/// Needs a ParticleSystem on this object and a sorting layer named Foreground.
/// </summary>
public class BringToForground : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// allows the transparency to go in front of th eplane regardless of the order layer
		particleSystem.renderer.sortingLayerName = "Foreground";
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
