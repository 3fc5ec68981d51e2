/*
 * Moves the local player into the car shop when a character enters this trigger, and closes the
 * shop whenever the active scene is build index 0 or 1. A player car entering only gets a toast
 * telling it to exit first.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Net.NetworkInformation;


public class CarShopTrigger : MonoBehaviour {

	public hagwallaNetworkManager networkManager;
	public characterPassengerGUI charPassngerGui;
	public GameObject lookAtTargetWhenTransitioning;
	public GameObject storeGameObject;
	public TellenoProductsManager tellenoProductManager;
	// Use this for initialization
	void Awake () {
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The check runs every frame; the shop is closed only while storeGameObject is active, so
		// the close steps happen once per opening.
		if(SceneManager.GetActiveScene().buildIndex == 0 || SceneManager.GetActiveScene().buildIndex == 1)
		{
			if(storeGameObject.activeSelf)
			{
				hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode = false;
				storeGameObject.SetActive(false);
				tellenoProductManager.closeShop();
			}
		}
	}


	void OnTriggerEnter(Collider hit)
	{
			// The references are looked up by scene object name if either is missing, and both are
			// reassigned even when only one was null.
			if (networkManager == null || charPassngerGui == null)
			{
				networkManager = GameObject.Find("Main Camera").GetComponent<hagwallaNetworkManager>();
				charPassngerGui = GameObject.Find("Exit the car event").GetComponent<characterPassengerGUI>();
			}

		if (hit.CompareTag("playercar"))
		{
			networkManager.toastNotificationManagerComponent.showToastMassege(hagwallah_strings.youMustExitCarToEnterShop);
			return;
		}

		if(hit.CompareTag("character"))
		{
			networkManager.toastNotificationManagerComponent.showToastMassege(" ");
			networkManager.mainCamera.enabled = false;
			hagwallaNetworkManager.playerSpwaned = false;
			networkManager.carStoreGameObject.SetActive(true);
			// Destroys the local player's networked objects, then resets the character controller
			// and parks the player at a fixed position while the shop is open.
			PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
			networkManager.tellenoCharacterComponentForLocalPlayer.charControllerComponent.resetCharVars();
			networkManager.player.gameObject.transform.position = new Vector3(3123,.36f,1623f);
			networkManager.cameraSmoothFollowComponent.target = lookAtTargetWhenTransitioning.transform;
			// Find returns the first equipped product whose base type is named "allCars_1", or
			// null if there is none. That result is added to tryOnList either way.
			TellenoProduct carSelected = networkManager.userInformationComponent.userInformation.equipedProducts.Find(element => element.GetType().BaseType.Name.Equals("allCars_1"));
			networkManager.productManager.tryOnList.Add(carSelected);
			// Two fresh instances of the "allCars_1" type are created just to be passed to
			// openShop.
			networkManager.productManager.openShop((TellenoProduct) ScriptableObject.CreateInstance("allCars_1"), (TellenoProduct) ScriptableObject.CreateInstance("allCars_1") );
			networkManager.soundManagerComponent.fadInSoundTrack(20,20);

		}


	}
	

	void OnTriggerExit(Collider hit){

	}


}
