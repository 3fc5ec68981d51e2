using UnityEngine;

public class trailRendererMove : MonoBehaviour {

	/// <summary>
	/// Moves forward for 0.15 seconds after spawning, then stays put.
	/// </summary>
	float time = 0.15f;

	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
			// Moves one unit per second along its own forward axis.
			transform.Translate (Vector3.forward * Time.deltaTime);
		}
	}
}
