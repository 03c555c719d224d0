/*
 * Moves a bullet along its local z axis at speed units per second and destroys it after
 * destroyAfterSeconds; on hitting something it spawns a splash or sparks effect and is destroyed.
 */
using UnityEngine;

public class Bullet_Plane : MonoBehaviour
{
    
    private float startTime;
    public float destroyAfterSeconds = 1.0f;
	public GameObject sparks;
    public GameObject waterSplash;
    private Vector3 position;

    public float speed;
    private float transAmount;


	void Start () {
        startTime = Time.time;
	}
	

	void Update () {
        transAmount = speed * Time.deltaTime;    
        transform.Translate(0, 0, transAmount);

        // Destory The Bullet if time is up
   	    if (Time.time > startTime + destroyAfterSeconds)
            Destroy(gameObject);
	}

	void OnCollisionEnter (Collision other) 
	{
         
        // Colliders tagged Turret_Trigger, BorderTrigger, Void or DropZone are passed through
        // without effect, and the bullet keeps flying.
        if (other.collider.tag == "Turret_Trigger")
        { 
        // Do Nothing
        }
        else if (other.collider.tag == "BorderTrigger")
        {
            // Do Nothing
        }
        else if (other.collider.tag == "Void")
        {
            // Do Nothing
        }
          else if (other.collider.tag == "DropZone")
        {
            // Do Nothing
        }
        else if(other.collider.tag == "Water")
        {
            position = this.gameObject.transform.position;
            // The splash keeps the bullet's x and z but takes the water object's height, so it
            // sits on the surface.
            position.y = other.transform.position.y;
               GameObject clone = (GameObject)Instantiate(waterSplash, position, Quaternion.identity);
               Destroy(gameObject);
        }
        else
        {
            // Any other collider gets a sparks effect at the bullet's position and rotation.
            sparks = (GameObject)Instantiate(sparks, this.gameObject.transform.position, this.gameObject.transform.rotation);
            Destroy(gameObject);
        } 
	}
}
