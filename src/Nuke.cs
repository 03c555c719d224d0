/*
 * Plays a blast effect, with its sound only when sound effects are on. Each late update shows the
 * shockwave. Once DelayTime seconds have passed, it switches on the fire, smoke and stem a single
 * time, then lifts them 0.1 units per frame until they reach fixed heights above this object.
 */
using UnityEngine;

public class Nuke : MonoBehaviour
{
	GameStatistics stats;

	public GameObject mushroom_smoke;
	public GameObject mushroom_fire;
	public GameObject stem;
	public GameObject baseFire;
	public GameObject glow;
	public GameObject shockwave;
	public Vector3 mushroomPosition;
	public float startTime;
	public float DelayTime;
	private bool isActive;
	private Vector3 position;
	public AudioClip nukeSound;
	private AudioSource nukeSoundSource;


	// Use this for initialization
	void Start ()
	{
		stats = GameStatistics.GetInstance ("Nuke");
		startTime = Time.timeSinceLevelLoad;
		if (nukeSound != null) {
			nukeSoundSource = gameObject.AddComponent<AudioSource>();
			nukeSoundSource.clip = nukeSound;
			nukeSoundSource.loop = false;
			nukeSoundSource.volume = 0.8f;
		}
		if (stats.isSoundFxOn && nukeSoundSource != null)
				nukeSoundSource.Play ();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void LateUpdate ()
	{
		mushroomPosition = mushroom_smoke.transform.position;
		position = transform.position;

		if(shockwave != null)
			shockwave.gameObject.SetActive(true);

		if(startTime + DelayTime < Time.timeSinceLevelLoad)
		{
			if(!isActive)
			{
				baseFire.gameObject.SetActive(true);
				mushroom_fire.gameObject.SetActive(true);
				mushroom_smoke.gameObject.SetActive(true);
				stem.gameObject.SetActive(true);
				isActive = true;
			}

			// Both checks use the mushroom height read at the start of this frame, so the stem
			// stops once the mushroom passes 15.6 units above this object, while the mushroom
			// keeps rising to 24.
			if(mushroomPosition.y < position.y + 24)
			{
				mushroom_fire.transform.Translate(0f, 0.1f , 0f);
				mushroom_smoke.transform.Translate(0f, 0.1f , 0f);
			}
			if(mushroomPosition.y <= position.y + 15.6f)
			{
				stem.transform.Translate(0f, 0.1f , 0f);
			}


		}
	}
}
