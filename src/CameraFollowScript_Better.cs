/*
 * Each frame eases the camera toward a point height above and distance behind the target in the
 * target's own space, and turns it to face the target using the target's up vector, so the camera
 * banks with the target.
 */
using UnityEngine;

public class CameraFollowScript_Better : MonoBehaviour
{
    private GameStatistics stats;
    public Transform target;
    Quaternion rotate;

    public float distance = 3.0f;
    public float height = 3.0f;
    public float damping = 5.0f;
    public bool smoothRotation = true;
    public float rotationDamping = 10.0f;

    void Update()
    {
        if (target != null)
        {
            Vector3 wantedPosition = target.TransformPoint(0, height, -distance);
            // With damping 5 and a 0.02 s frame, 10% of the remaining gap is closed each frame.
            transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

            if (smoothRotation)
            {
                Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
                rotate = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
                transform.rotation = rotate;
            }
            else transform.LookAt(target, target.up);
        }
    }

    void Start()
    {
        stats = GameStatistics.GetInstance("CameraFollowScript_Better");
    }
}
