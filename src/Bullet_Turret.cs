/*
 * Removes a turret bullet after destroyAfterSeconds or on its first collision with anything not
 * tagged Turret_Trigger, so it passes through turret trigger colliders.
 */
using UnityEngine;

public class Bullet_Turret : MonoBehaviour
{

    private float startTime;
    public float destroyAfterSeconds = 1.0f;


    void Start()
    {
        startTime = Time.time;
    }


    void Update()
    {
        // Destory The Bullet if time is up
        if (Time.time > startTime + destroyAfterSeconds)
            Destroy(gameObject);
    }

    void OnCollisionEnter(Collision other)
    {

        if (other.collider.tag == "Turret_Trigger")
        {
            // Do Nothing
        }
        else
        {
            Destroy(gameObject);
        }

    }
}
