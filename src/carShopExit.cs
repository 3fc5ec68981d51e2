/*
 * Returns the player from the car shop to gameplay when the exit button fires. It refreshes player
 * properties, respawns the player at a fixed point, and restores the camera and flags. It then
 * closes the shop, syncs user data and fades the game audio back in.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class carShopExit : MonoBehaviour {

	private hagwallaNetworkManager networkManager;

	public TellenoProductsManager tellenoProductManager;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void carShopExitButtonEventHandler() {

		if (networkManager == null) {
			networkManager = GameObject.Find("Main Camera").GetComponent<hagwallaNetworkManager> ();
		}

		networkManager.setPlayerProp ();

		Quaternion returnedQuaternion = Quaternion.Euler (0f, 180f, 0f);

		Vector3 spwanPosition = networkManager.testNewPoint (0f,0f,3138f, 1608f,3168f,1592f);
		Vector3 spwanPosition1 = spwanPosition;
		// The second spawn point sits 1.37 units along x from the first.
		spwanPosition1.x += 1.37f;

		bool isthereAwindow = false;

		networkManager.spwanPlayer (spwanPosition, spwanPosition1, returnedQuaternion);

		// Clearing this flag lets TellenoJoystick and TellenoCameraLookAround accept input again.
		hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode = isthereAwindow;

		networkManager.mainCamera.enabled = true;

		networkManager.carStoreGameObject.SetActive (false);

		tellenoProductManager.closeShop ();
        networkManager.userInformationComponent.syncWhileInGameplay();
        
        networkManager.soundManagerComponent.fadInGamePlay(20.0f,20.0f);
	}
}
