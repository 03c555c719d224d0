using UnityEngine;

public class HideEverything : MonoBehaviour {

	public GameObject [] objects;
	bool hidden = true;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Deactivates the listed objects once, on the first LateUpdate; entries must be non-null.
	/// </summary>
	void LateUpdate(){
		if(hidden){
			for(int i=0;i<objects.Length;i++){
				objects[i].gameObject.SetActive(false);
			}
			hidden = false;
		}
	}
}//HideEverything ends
