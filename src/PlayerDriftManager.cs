/*
 * Shows the player's coin and ruby balances on the main view and opens the buy-coins or buy-rubies
 * windows. Every 60 seconds it reports the drift distance: manageNetworkUpdates, scheduled from
 * Awake, raises the player's "drift" custom property when distance beats it. It also grows
 * driftMaxSession so that driftMax plus driftMaxSession covers distance, then syncs the user
 * information. FixedUpdate also shrinks the drift multiplier transform back toward scale 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerDriftManager : MonoBehaviour
{
	public hagwallaNetworkManager networkManagerComponent;
	public Text coinsViewText;							//Cash text
	public Text rubyViewText;							//Cash text
	public GameObject CoinsAndRubysDashboard;			//Cash text layer
	public Text motivationStartDrift;
	public Text motivationGoodJob;
	public Text driftDistanceMultipler;
	public Text driftDistance;
	public Transform driftMultiplayerTransform;
	/// <summary>
	/// Held as an ObscuredFloat from the anti-cheat library, and cast to int when compared and
	/// sent.
	/// </summary>
	[HideInInspector] public ObscuredFloat distance = 0;
	[HideInInspector]
	public static float PHOTON_TIMEOUT_PAYMENT = 120;  //2 mins

	// Use this for initialization
	void Awake () {
		// The first call comes one second after Awake, then one every 60 seconds.
		InvokeRepeating ("manageNetworkUpdates", 1, 60f);  //send driftmax to server every 60 seconds
	}
	
	void OnEnable(){
		motivationStartDrift.text = hagwallah_strings.encourgnment;
		// Each enable resets both motivation texts to fully transparent.
		motivationStartDrift.canvasRenderer.SetAlpha(0.0f);

		motivationGoodJob.text = hagwallah_strings.cheeringOne;
		motivationGoodJob.canvasRenderer.SetAlpha(0.0f);

	}

	void FixedUpdate (){
		// The dashboard shows only when a player has spawned, the map is closed and no full-screen
		// window is open. While it is visible, the balances are rewritten every physics step.
		if(hagwallaNetworkManager.playerSpwaned && !PlayerMapManager.isMapOn && !hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode){
			if(!CoinsAndRubysDashboard.GetActive())
				CoinsAndRubysDashboard.SetActive(true);
			rubyViewText.text = networkManagerComponent.userInformationComponent.userInformation.ruby.ToString();
			coinsViewText.text = networkManagerComponent.userInformationComponent.userInformation.coin.ToString();
		}else if(CoinsAndRubysDashboard.GetActive()){
			CoinsAndRubysDashboard.SetActive(false);
		}

		// x and y drop by deltaTime per step until x is no longer above 1. For example, from 1.5
		// at 0.02 s per step this takes 25 steps.
		if(driftMultiplayerTransform.localScale.x > 1){
			driftMultiplayerTransform.localScale = new Vector3 (driftMultiplayerTransform.localScale.x-Time.deltaTime,driftMultiplayerTransform.localScale.y-Time.deltaTime,1);
		}
	}
	
	public void getMoreCoinGuiEvent(){
		if(!HagwallahPlayerList.isWindowVisible && !PlayerSettingsManager.isSettingOn){
			networkManagerComponent.hagwallaGetMoreCoinsComponent.getMoreCoins_ROOT.SetActive(true);
			// Setting this flag hides the dashboard above and the map button in PlayerMapManager.
			hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode = true;
		}
	}
	public void getMoreRubyGuiEvent(){
		if(!HagwallahPlayerList.isWindowVisible && !PlayerSettingsManager.isSettingOn){
			// Unlike the coins window, this one leaves the full-screen flag untouched.
			networkManagerComponent.hagwallaGetMoreDiamondsComponent.showMeSomeDiamonds = true;
		}
	}

	void manageNetworkUpdates(){
		if(PhotonNetwork.connected)
		{
			ExitGames.Client.Photon.Hashtable _myCustomProperties = PhotonNetwork.player.customProperties;
			// The property is only raised once the key already exists. Both sides are truncated:
			// distance 152.8 against a stored 150 sends 152.
			if (_myCustomProperties.ContainsKey ("drift")){
				if((int)distance > (int)_myCustomProperties["drift"]){
					ExitGames.Client.Photon.Hashtable props = new ExitGames.Client.Photon.Hashtable
					{			
						{ "drift", (int)distance },
					};
					PhotonNetwork.player.SetCustomProperties(props);
				}
			}

			// driftMaxSession holds the excess over driftMax. With driftMax 400, session 100 and
			// distance 530.6, the check 530.6 > 500 passes and the session becomes 130.
			if(distance > networkManagerComponent.userInformationComponent.userInformation.driftMax +
			   networkManagerComponent.userInformationComponent.userInformation.driftMaxSession ){
				networkManagerComponent.userInformationComponent.userInformation.driftMaxSession = (int)(distance -
					networkManagerComponent.userInformationComponent.userInformation.driftMax);
			}


			// Runs on every tick while connected, whether or not any value changed.
			networkManagerComponent.userInformationComponent.syncWhileInGameplay();
		}
	}

	void OnApplicationQuit(){
		// Writes PlayerPrefs to disk before the app exits.
		PlayerPrefs.Save();
	}
}
