using UnityEngine;

public class changeGOnameToMatchPlayerName : Photon.MonoBehaviour {
	public GameObject playerCamera;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnPhotonInstantiate(PhotonMessageInfo info) {
		// Only remote copies rename the camera object to the sender's name; the local player's
		// keeps its own.
		if (!photonView.isMine) {
			playerCamera.name = info.sender.name;
		}
	}
}
