/*
 * Spins a loading indicator at 90 degrees per second while it is shown, picking the show condition
 * by the active scene's build index; in other scenes its active state is left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class connectingGIF : MonoBehaviour {

	public GameObject loadingGameobject;
	public Image loadingImage;

	void Update () {

		if (SceneManager.GetActiveScene().buildIndex == 1) {

			if (NetworkGuiScript.disableButtonsOnScreen && NetworkGuiScript.isAnimationDone) {
				loadingGameobject.SetActive (true);
				loadingGameobject.transform.Rotate (Vector3.forward * 90 * Time.deltaTime);
			} else {
				loadingGameobject.SetActive (false);
			}
		} else if (SceneManager.GetActiveScene().buildIndex == 2) {
			// Shows when Photon isn't connected and ready, or when no player has spawned and
			// either gameMode isn't 1 with no room, or gameMode is 1 inside a room; a full-screen
			// window suppresses each case.
			if ((!PhotonNetwork.connectedAndReady && NetworkGuiScript.isAnimationDone && !hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode)
				|| (!hagwallaNetworkManager.playerSpwaned && NetworkGuiScript.gameMode != 1 && !hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode && PhotonNetwork.room == null)
				|| (!hagwallaNetworkManager.playerSpwaned && NetworkGuiScript.gameMode == 1 && PhotonNetwork.room != null && !hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode)) {		
				loadingGameobject.SetActive (true);
				loadingGameobject.transform.Rotate (Vector3.forward * 90 * Time.deltaTime);
			} else {
				loadingGameobject.SetActive (false);
			}
		}
	}
}
