using UnityEngine;

public class HackDetection : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void obscureVariableHackDetected(){
		// Either detection closes the application at once without saving anything.
		Application.Quit ();
	}
	
	public void speedHackDetected(){
		Application.Quit ();
	}
}
