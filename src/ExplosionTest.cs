/*
 * Once loopduration seconds have passed since Start, each LateUpdate raises the material's
 * _ChannelFactor colour by 0.07 per channel. It also sets the scale to 1 + increment, and
 * increment grows by 0.001 every frame.
 */
using UnityEngine;

public class ExplosionTest : MonoBehaviour {
	// Use this for initialization
	void Start () {
		start = Time.time;	
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public float loopduration;
	float r;
	float g;
	float b;
	float start; 
	public float increment = 0.01f;
	void LateUpdate () {
		if(start + loopduration < Time.time){
			// The vector is sent before r, g and b are raised, so the first frame applies zero.
			renderer.material.SetVector("_ChannelFactor",new Vector4(r,g,b,0.0f));
			r = r + 0.07f;
			g = g + 0.07f;
			b = b + 0.07f;
			transform.localScale = new Vector3(1+increment,1+increment,1+increment);
			increment = increment + 0.001f;
		}
	}
}
