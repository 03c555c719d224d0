using UnityEngine;

/// <summary>
/// Scrolls the main texture and the bump map by changing their material offsets.
/// </summary>
public class MoveTexture : MonoBehaviour {

    public bool mainTexture = false; //determines if main texture object is on or off (moves main texture or not))

    public bool bumpTexture = false; //determines if bump object is on and moving (normal maps)

    public bool main_xAxis;//determines if the main texture scrolls along the x axis
    public bool main_yAxis; //determines if the main texture scrolls along the y axis

    public bool bump_xAxis;//determines if the bump map scrolls along the x axis
    public bool bump_yAxis; //determines if the bump map scrolls along the y axis

    public float offsetX; //current placement for x axis of default map
    public float offsetY; //current place for y axis of default map

    public float bumpOffsetX; //current placement for x axis of bump map
    public float bumpOffsetY; //current place for y axis of bump map


    /// <summary>
    /// The step is added once per frame, not scaled by time. At 60 frames per second, .001 moves
    /// the texture .06 per second.
    /// </summary>
    public float moveBaseConstant = .001f; //determines how quickly this object should look like it is moving
    public float moveBumpConstant = .001f; //determines how quickly this object should look like it is moving

	// Use this for initialization
	void Start () {
        offsetX = 0f;
        offsetY = 0f;

        bumpOffsetX = 0f;
        bumpOffsetY = 0f;
	}//end void Start()
	
	// Update is called once per frame
	void Update () {
        
		
	}//end void Update()

    void LateUpdate()
    {        

        // Offsets keep growing while their axis flag is on, whether or not the matching texture
        // flag is on.
        if (main_xAxis)
        {
            offsetX += moveBaseConstant;
        }

        if (main_yAxis)
        {
            offsetY += moveBaseConstant;
        }

        if (bump_xAxis)
        {
            bumpOffsetX += moveBumpConstant;
        }

        if (bump_yAxis)
        {
            bumpOffsetY += moveBumpConstant;
        }

        // Writes each enabled axis; the other axis keeps its own offset, 0 while its flag is off.
        if (mainTexture && main_xAxis)
        {
            // Animate the main texture horizontal position
            renderer.material.SetTextureOffset("_MainTex", new Vector2(offsetX, 0));
        }

        if (mainTexture && main_yAxis)
        {
            // Animate the main texture vertical position
            renderer.material.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
        }

        if (bumpTexture && bump_xAxis)
        {
            // Animate the bump map horizontal position
            renderer.material.SetTextureOffset("_BumpMap", new Vector2(bumpOffsetX, 0));
        }

        if (bumpTexture && bump_yAxis)
        {
            // Animate the bump map vertical position
            renderer.material.SetTextureOffset("_BumpMap", new Vector2(bumpOffsetX, bumpOffsetY));
        }
        

    }//end LateUpdate()



}//end MoveTexture
