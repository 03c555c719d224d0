/*
 * Shows a temporary bullet or missile mark as a GUITexture overlay, which is placed and sized at
 * start, faded by a fixed alpha step each frame once a second has passed, and destroyed after
 * fadeTime seconds.
 */
using UnityEngine;

public class BulletMark : MonoBehaviour
{
    private float startTime;
    public float fadeTime = 1.0f;
    public float decreaseConstant;
    public bool isRandomeSize;
    public bool isMissile;
    private float tempSize;
	Color color;
	
    void Start()
    {
        // Put Bullet in Random Position
        if (!isMissile)
        {
        // Positions are normalized screen coordinates, so marks land between 1% and 90% of the
        // width and height.
        transform.position = new Vector3(Random.Range(0.01f,0.9f),Random.Range(0.01f, 0.9f), 0.0f);
        }


        // This is the side length in pixels, e.g. a 1280-wide screen divided by 32 gives 40.
        tempSize = Screen.width / Random.Range(22.0f, 38.0f);
        if (isRandomeSize && !isMissile)
        gameObject.GetComponent<GUITexture>().pixelInset = new Rect(0,0, tempSize, tempSize);

        if (isMissile)
            gameObject.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height); // Scale Missile Display

        startTime = Time.time;
		color = guiTexture.color;
    }

    void Update()
    {
        
    }
	
	void LateUpdate ()
    {
        if (startTime + fadeTime < Time.time) // Time Up then Destroy
            Destroy(gameObject);

        if (Time.time > startTime + 1.0f) // Start Fading Mark
        {
            // The step is taken per frame rather than per second, and the fade is only visible
            // when fadeTime is greater than 1.
            color.a = color.a - decreaseConstant;
            gameObject.GetComponent<GUITexture>().color = color;
        }

	}
}
