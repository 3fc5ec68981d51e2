using UnityEngine;

public class HagSunMovement : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns half a degree per second around the local X axis, so a full turn takes 720
		// seconds.
		transform.Rotate(Vector3.right * (Time.deltaTime / 2));
	}
}
