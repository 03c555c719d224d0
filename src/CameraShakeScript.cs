/*
 * Jitters the camera's local position around the position it had when enabled for as long as shake
 * stays positive, then snaps it back.
 */
using UnityEngine;

public class CameraShakeScript : MonoBehaviour
{
    public Transform camTransform;
    public float shakeAmount = 0.7f;

    public float decreaseFactor = 1.0f;

    public float shake;
    Vector3 originalPos;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = (Transform)GetComponent(typeof(Transform));
        }
    }

    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    /// <summary>Starts a one-second shake (an enemy missile hit on the jet).</summary>
    public void DoShake()
    {
        shake = 1f;
    }

    void Update()
    {
        if (shake > 0)
        {
            // Offsets fall within a sphere of radius shakeAmount, e.g. up to 0.7 units away.
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
            // This reset runs on every idle frame, so any other change to the local position is
            // overwritten.
            camTransform.localPosition = originalPos;
        }
    }
}
