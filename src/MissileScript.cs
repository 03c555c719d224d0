using UnityEngine;

/// <summary>
/// Homing missile. It flies forward along its local z axis, turns toward its target, gives up the
/// target once it falls within the back arrow's half-plane, and explodes on the first collision
/// with an object whose tag is not listed.
/// </summary>
public class MissileScript : MonoBehaviour {

	public Transform target;
	public bool smooth = true;
	public float damping;

	public float destroyAfterSeconds = 5;

	private float startTime;

	public GameObject explosion;

	private float transAmount;

    public float speed;

	public float explosionPitch = 1.0f;

	private float explosionTime;

	private bool missileHit;

	public float missileMaxSpeed = 65f;

	public float speedPickTime = .5f;

	public AudioClip explosionSound;
	AudioSource explosionSoundSource;

	public AudioClip missileLaunchSound;
    AudioSource missileLaunchSoundSource;

    public Transform locator;
    public Transform backArrow;



	// Use this for initialization
	void Start () {

        // Child 0 is taken as the back arrow and child 1 as the locator.
        if (transform.GetChild(0) != null)
        {
            backArrow = transform.GetChild(0);
        }

        if (transform.GetChild(1) != null)
        {
            locator = transform.GetChild(1);
        }
		startTime = Time.time;
		
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSound;
		explosionSoundSource.playOnAwake = false;
		explosionSoundSource.loop = false;
		explosionSoundSource.pitch = explosionPitch;
		explosionSoundSource.volume = .8f;
		
		missileLaunchSoundSource = gameObject.AddComponent<AudioSource>();
		missileLaunchSoundSource.clip = missileLaunchSound;
        missileLaunchSoundSource.loop = false;
        missileLaunchSoundSource.volume = .1f;
        missileLaunchSoundSource.playOnAwake = false;
        missileLaunchSoundSource.Play();

        // Launch speed is 5 above the assigned speed.
        speed = speed + 5;
    }//end void start

    void Update()
    {
        // Lifetime cap. This applies even if the missile never hits anything; after a hit,
        // LateUpdate removes it once the explosion sound has had its time.
        if (Time.time > startTime + destroyAfterSeconds && !missileHit)
        {
            Destroy(gameObject);
        }//end if (time > start + destroyAfterSeconds)
    }//end void update()

    void LateUpdate()
    {
        // Moves at a frame-rate independent rate. At a speed of 20 and 0.02 s per frame, that is
        // 0.4 units per frame.
        transAmount = speed * Time.deltaTime;

        transform.Translate(0, 0, transAmount);

        if (target)
        {
            if (smooth)
            {
                Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                // Turns part of the way each frame, by a fraction of deltaTime times damping. With
                // a damping of 0 the missile never turns.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);

            }
            else
            {
                if (target != null)
                {
                    transform.LookAt(target);
                }
            }
        }//end if (target)

		// After a hit, the object lives for 2.3 more seconds with its renderers hidden so the
		// explosion sound can finish.
		if(missileHit == true && explosionTime + 2.3f < Time.time)
		{
			missileHit = false;
			Destroy(gameObject);
		}

        if (target != null && locator != null)
        {
            locator.LookAt(target);

            // Drops the target when the locator's yaw is within 90 degrees of the back arrow's
            // yaw, across the 0/360 seam too. After that the missile flies straight.
            if (Mathf.Abs(Mathf.DeltaAngle(backArrow.eulerAngles.y, locator.eulerAngles.y)) < 90)//immelmann remove
            {
                target = null;
            }
        }//end if(target & locator != null)

    }//end void LateUpdate

    void OnCollisionEnter(Collision other)
    {
        // These tags never trigger an explosion.
        if (other.collider.tag == "Turret_Trigger")
        {
            return;
        }

        if (other.collider.tag == "BorderTrigger")
        {
            return;
        }

        //temporary fix
        if (other.collider.tag == "Void")
        {
            return;
        }

        if (other.collider.tag == "DropZone")
        {
            return;
        }

        if (other.collider.tag == "Plane_Missile")
        {
            return;
        }

        // A second contact during the explosion delay spawns nothing more.
        if (missileHit)
        {
            return;
        }
		
		if(gameObject != null && explosion != null)
			explosion = (GameObject)Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation);
		
		GameObject player = GameObject.FindGameObjectWithTag("PlayerPlane");
		
		if(player != null && explosion != null)
			explosion.GetComponent<SmoothLookAt>().target = player.transform;

		// Stops the missile without destroying it. LateUpdate removes it after the delay.
		speed = 0;

        gameObject.renderer.enabled = false;

        gameObject.GetComponent<ParticleRenderer>().enabled = false;

		missileHit = true;
		
		explosionTime = Time.time;
		missileLaunchSoundSource.Stop();
		explosionSoundSource.Play();
	
    }//end OnCollisionEnter()



}//end MissileScript();
