/*
 * While a collider tagged "playercar" is inside the trigger, the main camera clears to a solid
 * colour instead of the skybox. Leaving the trigger restores the skybox.
 */
using UnityEngine;

public class ExTunnelLoadManager : MonoBehaviour {

	public Camera mainCam;

	void Start () {}

	void Update () {}

	void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.tag == "playercar")
		{
			mainCam.clearFlags = CameraClearFlags.SolidColor;
		}
	}

	void OnTriggerExit(Collider hit)
	{
		if(hit.gameObject.tag == "playercar")
		{
			mainCam.clearFlags = CameraClearFlags.Skybox;
		}
	}


}
