using UnityEngine;
using GooglePlayGames;


public class gameServicesInitializer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Makes Play Games the active Social platform for later Social calls.
		PlayGamesPlatform.Activate();//for initialaziling goolge+ execution
		Debug.Log("g+ game service Activated");
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
