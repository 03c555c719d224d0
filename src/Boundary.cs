using UnityEngine;

//This class will decide the movement area of the plane on the screen
[System.Serializable]
public class Boundary
{
	//Min boundary area for plane
	public Vector2 min = Vector2.zero;
	//Min [x,z]

	//Max boundary area for plane
	public Vector2 max = Vector2.zero;
	//Max [x,z]

}
