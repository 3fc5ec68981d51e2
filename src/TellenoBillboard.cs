using UnityEngine;

/// <summary>
/// The name label copies the main camera's rotation every frame, so the text reads the same from
/// any angle; characterReference must be set.
/// </summary>
public class TellenoBillboard : MonoBehaviour {
	public TellenoCharacter characterReference;
	public TextMesh usernameTextmesh;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//always face the main camera
		transform.LookAt(transform.position + characterReference.mainCamera.transform.rotation * Vector3.forward, characterReference.mainCamera.transform.rotation * Vector3.up);
	}
}
