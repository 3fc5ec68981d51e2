/*
 * Keeps one Photon connection alive across scene loads: the first instance survives, and any later
 * copy destroys itself. A disconnect, a failed connect or a connection failure all run the same
 * two steps. First the UI returns to the landing screen, unless the player paused. Then a
 * coroutine waits one second and calls connectToPhoton again. connectToPhoton only starts a
 * connection when none exists, and once connected both send rates are set to 20 per second.
 */
using UnityEngine;
using System.Collections;



public class PhotonConnectionManager : Photon.MonoBehaviour {

	private static PhotonConnectionManager instance = null;
	public static PhotonConnectionManager Instance
	{
		get {
				return instance;
		}
	}


	void Awake()
	{
		// A second copy, such as one placed in a later scene, destroys its own GameObject and
		// returns before DontDestroyOnLoad, so Instance keeps pointing at the first one.
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		} else {
				instance = this;
		}
		DontDestroyOnLoad(this.gameObject);

	}
	
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Lets the game keep updating while the app is unfocused.
		Application.runInBackground = true;
		PhotonNetwork.logLevel = PhotonLogLevel.ErrorsOnly;
		// With autoJoinLobby off, connecting does not enter the lobby on its own.
		PhotonNetwork.autoJoinLobby = false;
	}

	void connectionStateNow()
	{
	}

	void OnEnable () {
	}

	public void connectToPhoton () 
	{
		// Skips the attempt when already connected, so a retry that fires after the connection
		// came back does nothing.
		if (!PhotonNetwork.connected) 
		{
			try
			{
				PhotonNetwork.ConnectUsingSettings("1.9");
			}
			catch
			{
			}
		}
	}

	void OnConnectedToPhoton () {
		PhotonNetwork.sendRate = 20;
		PhotonNetwork.sendRateOnSerialize = 20;
	}
	
	void OnDisconnectedFromPhoton () 
	{
		resetPlayMode ();
		// If the retry also fails, Photon raises a failure callback again, so attempts repeat one
		// second apart until one succeeds.
		StartCoroutine ("reConnectCoroutine");
	}
	void OnFailedToConnectToPhoton (DisconnectCause cause) {
		resetPlayMode ();
		StartCoroutine ("reConnectCoroutine");
	}
	
	void OnConnectionFail (DisconnectCause cause) {
		resetPlayMode ();
		StartCoroutine ("reConnectCoroutine");
	}

	// Resets the game back to the main menu if something has gone wrong
	void resetPlayMode(){
		// While the player has paused, the UI is left as it is. Otherwise the room is left, the
		// spawn and full-screen flags are cleared, the landing screen is shown and the crossroads
		// screen is hidden.
		if(!hagwallaNetworkManager.playerPausedThegame)
		{
			if (PhotonNetwork.inRoom)
			{
				PhotonNetwork.LeaveRoom();
			}
			if (hagwallaNetworkManager.playerSpwaned){
				hagwallaNetworkManager.playerSpwaned = false;
			} 

			if(LandingSceneHolder.GameObjectInstance){
				LandingSceneHolder.GameObjectInstance.SetActive(true);

			}
			hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode = false;

			if(CrossRoadsSceneHolder.GameObjectInstance != null){
				CrossRoadsSceneHolder.GameObjectInstance.SetActive(false);
			}
		}
	}

	IEnumerator reConnectCoroutine()
	{
		yield return new WaitForSeconds (1);
		connectToPhoton ();
	}

	void OnLeftLobby () {
		// Reconnects after leaving the lobby only when the connection itself was lost.
		if (!PhotonNetwork.connected) {
			connectToPhoton ();
		}
	}
	
	void OnPhotonMaxCccuReached () {
	
	}
	
	void OnJoinedLobby () {

	}
	


	// Update is called once per frame
	void Update () {
	
	}
}
