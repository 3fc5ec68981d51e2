using UnityEngine;

/// <summary>
/// Holds a network manager reference and does nothing else.
/// </summary>
public class guiSkinController : MonoBehaviour {

	public hagwallaNetworkManager networkManager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
