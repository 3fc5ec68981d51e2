/*
 * When a car or character enters, restores gameplay sound, hides the store and drops the player
 * near playerExitArea. It then closes the shop, resets the camera to its normal values and
 * re-enables the camera collider. Clearing enteredClothesShop lets the enter trigger work again.
 */
using UnityEngine;

public class ClothesExitShopTrigger : MonoBehaviour {

	public hagwallaNetworkManager networkManager;
	public GameObject playerExitArea;
	public ClothesEnterShopTrigger clothesEnterShopTrigger;

	void OnTriggerEnter(Collider hit)
	{
		if (hit.CompareTag("playercar") || hit.CompareTag("character"))
		{
			networkManager.soundManagerComponent.fadInGamePlay(20.0f, 20.0f);
			networkManager.clothesStore.SetActive(false);

			//exit plaeyer from clothes shop in back looby.
			Vector3 randomExitPos = playerExitArea.transform.position;
				// The exit x falls within ±11 of the area's x, and z runs from its z up to 6
				// beyond, so players don't stack on one point.
				randomExitPos.x = Random.Range(randomExitPos.x-11, randomExitPos.x+11);
				randomExitPos.z = Random.Range(randomExitPos.z, randomExitPos.z+6);
			networkManager.player.gameObject.transform.position = randomExitPos;

			// allow user to enter shop.
			clothesEnterShopTrigger.enteredClothesShop = false;

			networkManager.productManager.closeShop();


			//returnss cam to normal.
			networkManager.cameraSmoothFollowComponent.distance = 4.5f;
			networkManager.cameraSmoothFollowComponent.collisionDistance = 4.2f;
			networkManager.cameraSmoothFollowComponent.height = 1.6f;
			networkManager.characterWalkingGUIComponent.switchJumpButtonPostion(false);
			networkManager.tellenoCameraLookAroundComponent.x = 0.0f;
			networkManager.lookAroundClothesShopComponent.enabled = false;
			networkManager.CameraCollider.enabled = true;
		}
	}
}
