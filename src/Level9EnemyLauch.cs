using UnityEngine;

public class Level9EnemyLauch : MonoBehaviour {

	public GameObject[] commanche = new GameObject[12];
	private float time;
	private int count = 0;
	private float delay = 30;
	// Use this for initialization
	void Start () {
		time = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LateUpdate () {
		// One helicopter every 30 seconds, the first 30 seconds after Start.
		if (time + delay < Time.time && count < commanche.Length) {
			commanche[count].SetActive(true);
			time = Time.time;
			count++;
		}
	}
}
