/*
 * Sets a map-marker texture, picking the local or other-player set by whether the parent
 * PhotonView is owned here. With fewer than two local textures it is set once in Start; otherwise
 * it cycles while the map is open.
 */
using UnityEngine;

public class HagwallaCarMapSignal : Photon.MonoBehaviour {

	public float changeInterval = 0.33f;
	public Texture[] signalTexturesLocalPlayer;
	public Texture[] signalTexturesOtherPlayers;
	public Renderer rend;
	int index;
	private PhotonView currentPhotonView;
	
	// Use this for initialization
	void Start () {
		currentPhotonView = gameObject.GetComponentInParent<PhotonView>();
		if (signalTexturesLocalPlayer.Length < 2) {
			if (currentPhotonView.isMine == true) {
				rend.material.mainTexture = signalTexturesLocalPlayer [0];
			} else {
				rend.material.mainTexture = signalTexturesOtherPlayers [0];
			}
		}
	}

	// Update is called once per frame
	void FixedUpdate () {
		if (PlayerMapManager.isMapOn == true) {
			if(signalTexturesLocalPlayer.Length < 2){
				return;
			}
			// Example: with changeInterval 0.33 and four textures, Time.time 1.0 gives floor(3.03)
			// = 3, and 1.32 gives 4 % 4 = 0.
			index = Mathf.FloorToInt(Time.time / changeInterval);
			index = index % signalTexturesLocalPlayer.Length;
			if (currentPhotonView.isMine == true) {
				rend.material.mainTexture = signalTexturesLocalPlayer [index];
			} else {
				// The other-player array is indexed using the local array's length, so it needs at
				// least as many entries.
				rend.material.mainTexture = signalTexturesOtherPlayers [index];
			}
		}
	}
}
