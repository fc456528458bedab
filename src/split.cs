/*
 * Sets the Plane object's main texture to the Image/Anjing resource.
 */
using UnityEngine;

public class split : MonoBehaviour
{

	public GameObject plane;
	void Start ()
	{
		plane = GameObject.Find("Plane");
		Texture2D tex = Resources.Load<Texture2D>("Image/Anjing");
		plane.renderer.material.mainTexture= tex;
	}
}
