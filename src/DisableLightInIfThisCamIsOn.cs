/*
 * Turns off the scene's "Directional light" just before this camera culls and back on after it
 * renders. As a result, only this camera's image is drawn without it.
 */
using UnityEngine;

public class DisableLightInIfThisCamIsOn : MonoBehaviour {

	public Light lightToManage;

	void Start ()
	{
		lightToManage = GameObject.Find("Directional light").GetComponent<Light>();
    }

	void Update ()
	{
	}

	void OnPreCull()
	{
		if(lightToManage == null)
		{
			lightToManage = GameObject.Find("Directional light").GetComponent<Light>();
		}

		lightToManage.enabled = false;
	}
	void OnPostRender()
	{
		lightToManage.enabled = true;
	}

}
