/*
 * Shows or hides the jump button each frame and forwards its clicks to the local character's
 * AnimationClass. The button appears only after the player has spawned, while no map, full-screen
 * window, player list or settings panel is open, the character is on foot and the clothes-shop
 * flag is unset.
 */
using UnityEngine;

public class characterWalkingGUI : MonoBehaviour {

	public hagwallaNetworkManager networkManagerComponent;
	public GameObject jumpButtonGameobject;

	/// <summary>
	/// Set by switchJumpButtonPostion; while true, Update never reactivates the button.
	/// </summary>
	private bool gettingInsideTheClothesShop;

	//Character Walking GUI.
	void Update () {

		if(hagwallaNetworkManager.playerSpwaned && !PlayerMapManager.isMapOn  && !hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode && !HagwallahPlayerList.isWindowVisible && !PlayerSettingsManager.isSettingOn){
			if(networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE == networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_ON_FOOT_STATE){
				if(!jumpButtonGameobject.activeSelf && !gettingInsideTheClothesShop){
					jumpButtonGameobject.SetActive(true);
				}

				// Once the jumping animation is playing, the jump bool is cleared so it does not
				// stay set after the jump.
				if(networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.isThisAnimationPlaying(animationNames.jumping())){
					networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.charAnimator.SetBool("jump",false);
				}
			}else{
				if(jumpButtonGameobject.activeSelf){
					jumpButtonGameobject.SetActive(false);
				}
			}
		}else{
			if(jumpButtonGameobject.activeSelf){
				jumpButtonGameobject.SetActive(false);
			}
		}

	}

	/// <summary>
	/// Clearing the flag shows the button at once even if Update's other conditions fail, in which
	/// case Update hides it again on the next frame.
	/// </summary>
	public void switchJumpButtonPostion(bool gettingInsideTheClothesShopParam){
		gettingInsideTheClothesShop = gettingInsideTheClothesShopParam;
		if(gettingInsideTheClothesShop){
			if(jumpButtonGameobject.activeSelf){
				jumpButtonGameobject.SetActive(false);
			}
		}else{
			if(!jumpButtonGameobject.activeSelf){
				jumpButtonGameobject.SetActive(true);
			}
		}
	}


	public void jumpButtonOnClickEventHandler(){
		networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.playJump();
	}

}
