/*
 * Exposes a Cubemap slot in the inspector; Start and Update have empty bodies.
 */
using UnityEngine;


public class CubeMapReplacer : MonoBehaviour
{

	GameObject jet;
	public Cubemap cubeMap;


	void Start()
	{

	}


	void Update()
	{
	}
}
