using UnityEngine;

/// <summary>
/// Adds nothing to HagwallaServerConnectionManager; its Start and Update here are empty.
/// </summary>
public class testInhiritance : HagwallaServerConnectionManager {

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}


}
