/*
 * Starting after 0.5 s, toggles every light in the array once a second. Lights that start in
 * opposite states therefore blink alternately.
 */
using UnityEngine;

public class ExlightFlicker : MonoBehaviour {

	public Light[] constructionHazerdsLight;

	void Start ()
	{
        //0.5s delay, repeat every 1s
		InvokeRepeating("flickLights", 0.5f, 1f);
	}

	void Update ()
 	{
    }

	void flickLights()
	{

		foreach (Light light in constructionHazerdsLight)
			{
				if(light.enabled == true)
				{
					light.enabled = false;
				}
				else
				{
					light.enabled = true;
				}
			}
	}
}
