/*
 * Switches between the main camera and a map camera. Two static flags are shared with other
 * screens: isMapOn and hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode. FixedUpdate shows
 * the map button only while in a room with a spawned player, and only when no full-screen window
 * is open or the map itself is that window; otherwise it hides the button and the map layer.
 * showMapGuiEvent opens the map when nothing is full screen, closes it when the map is open, and
 * clears the player list and settings flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMapManager : MonoBehaviour
{
	/// <summary>
	/// Read by PinchZoom and PlayerDriftManager; true while the map camera is the active one.
	/// </summary>
	public  static bool isMapOn = false;
	public hagwallaNetworkManager networkManager;
	public Camera mapCamera;							//Reference to map camera
	public GameObject mapDashboard;						//Reference to map layer
	public GameObject mapButton;						//Reference to opening map button

	public Text legend;							
	public Text carShop;							
	public Text clothesShop;							
	public Text gasStation;							

	// Use this for initialization
	void Start () {
		legend.text = hagwallah_strings.legend;
		carShop.text = hagwallah_strings.buyCarsPopUpTitleString;
		clothesShop.text = hagwallah_strings.buyCharClothesPopUpTitleString;
		gasStation.text = hagwallah_strings.fillTankPopUpTitleString;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate(){
		// The condition reduces to: no full-screen window, or the map is the open one. This keeps
		// the button available so the map can be closed.
		if(PhotonNetwork.room != null && hagwallaNetworkManager.playerSpwaned &&
		   (!hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode || (hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode && isMapOn)))
		{
			if (!mapButton.GetActive ()) 
				mapButton.SetActive (true);
		}else if(mapButton.GetActive ()) {
			mapButton.SetActive (false);
			// Only the button and the layer are hidden here; isMapOn and the cameras stay as they
			// were.
			mapDashboard.SetActive (false);
		}
	}
	
	#region Map System
	public void showMapGuiEvent()
	{
		if(PhotonNetwork.room != null && hagwallaNetworkManager.playerSpwaned)
		{
			// When some other full-screen window is open, neither branch runs and the press is
			// ignored.
			if(!hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode)
			{
				mapCamera.enabled = true;
				networkManager.mainCamera.enabled = false;
				isMapOn = true;
				hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode = true;
				HagwallahPlayerList.isWindowVisible = false;
				PlayerSettingsManager.isSettingOn = false;
				mapDashboard.SetActive(true);
			}
			else if( hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode && isMapOn)
			{
				mapCamera.enabled = false;
				networkManager.mainCamera.enabled = true;
				isMapOn = false;
				hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode = false;
				HagwallahPlayerList.isWindowVisible = false;
				PlayerSettingsManager.isSettingOn = false;
				mapDashboard.SetActive(false);
			}
		}
	}
	#endregion
}
