// Replacement for the Standard Assets SmoothLookAt: turns its transform smoothly toward the target.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{
    public Transform target;
    public float damping = 6.0f;

    void LateUpdate()
    {
        if (!target) return;
        var look = Quaternion.LookRotation(target.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, look, Time.deltaTime * damping);
    }
}
