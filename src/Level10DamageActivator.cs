/*
 * Briefly shows this object's box collider and mesh plus the cylinder's mesh, then hides them one
 * second after start; once hidden, they come back only if the activation delay is at least one
 * second.
 */
using UnityEngine;

public class Level10DamageActivator : MonoBehaviour {

	private float startTime;
	public float delayBeforeActivation = 0;
	public GameObject solidHPCylinder;
	private bool deActivateColliders = true;
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LateUpdate () {
		// For example, a delay of 0.3 shows them from 0.3 to 1 second, while a delay of 2 hides
		// them at 1 and shows them from 2 onward.
		if (startTime + delayBeforeActivation < Time.time && (deActivateColliders || delayBeforeActivation >= 1f))
		{
			this.transform.GetComponent<BoxCollider>().enabled = true;
			this.transform.GetComponent<MeshRenderer>().enabled = true;
			solidHPCylinder.GetComponent<MeshRenderer>().enabled = true;
		}
		if (startTime + 1f < Time.time && deActivateColliders)
		{
			this.transform.GetComponent<BoxCollider>().enabled = false;
			this.transform.GetComponent<MeshRenderer>().enabled = false;
			solidHPCylinder.GetComponent<MeshRenderer>().enabled = false;
			deActivateColliders = false;
		}
	}
}
