/*
 * Shows the kicked-out pop-up with the message stored under the GKOBOP preference, then deletes
 * that key so it shows only once.
 */
using UnityEngine;

public class KickedPlayerHandler : MonoBehaviour {

	public popUpManager popUpManagerComponent;

	void Awake () {
		popUpManagerComponent = GameObject.Find("Pop up maneger").GetComponent<popUpManager>();
	}

	void Start () {
		if(PlayerPrefs.HasKey("GKOBOP")){
			popUpManagerComponent.enableKickedOutPopUp(PlayerPrefs.GetString("GKOBOP"));
			PlayerPrefs.DeleteKey("GKOBOP");
			PlayerPrefs.Save ();
		}
	}
}
