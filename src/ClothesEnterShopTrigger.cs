/*
 * On trigger enter, a car gets a toast telling the player to exit it. A character on foot is moved
 * into the clothes store at a random point between x 2900–2915 and z 1587–1593, at y 7. Its
 * equipped character products are copied into the try-on list, and the shop opens on a base
 * "character_3". The camera is then pulled closer, with look-around pivoting on the player.
 * ClothesExitShopTrigger reverses these camera settings and clears enteredClothesShop.
 */
using UnityEngine;
using System.Collections.Generic;


public class ClothesEnterShopTrigger : MonoBehaviour
{

	public hagwallaNetworkManager networkManager;
	public bool enteredClothesShop;
	public characterPassengerGUI charPassngerGui;

	void OnTriggerEnter(Collider hit)
	{
		if (hit.CompareTag("playercar"))
		{
			networkManager.toastNotificationManagerComponent.showToastMassege(hagwallah_strings.youMustExitCarToEnterShop);
		}
		else if(hit.CompareTag("character") && networkManager.tellenoCharacterComponentForLocalPlayer.STATE == networkManager.tellenoCharacterComponentForLocalPlayer.CHARACTER_ON_FOOT_STATE)
		{
			// Disabled here and re-enabled on exit, so both triggers must stay paired.
			networkManager.CameraCollider.enabled = false;
			networkManager.soundManagerComponent.fadInSoundTrack(20.0f, 20.0f);
			networkManager.clothesStore.SetActive(true);

			//spawn in clothes shop.
			float posX = Random.Range(2900f, 2915f);
			float posY = 7.0f;
			float posZ = Random.Range(1587f, 1593f);
			networkManager.player.gameObject.transform.position = new Vector3(posX, posY, posZ);
			enteredClothesShop = true;


			// store a copy of the products users already have.
			List<TellenoProduct> playerProducts = networkManager.userInformationComponent.userInformation.equipedProducts.FindAll(element => networkManager.productManager.isCharacterProduct(element));
			for(int i=0; i<playerProducts.Count; i++)
			{
				networkManager.productManager.tryOnList.Add(playerProducts[i]);
			}

			//switch to base character, remove all products.
			networkManager.productManager.openShop((TellenoProduct)ScriptableObject.CreateInstance("character_3"),(TellenoProduct)ScriptableObject.CreateInstance("character_3"));


			networkManager.cameraSmoothFollowComponent.distance = 2.217f;
			networkManager.cameraSmoothFollowComponent.collisionDistance = 2.217f;
			networkManager.cameraSmoothFollowComponent.height = 0.5f;
			networkManager.characterWalkingGUIComponent.switchJumpButtonPostion(true);
			networkManager.lookAroundClothesShopComponent.enabled = true;
			// The player transform needs at least three children; otherwise GetChild(2) throws.
			networkManager.lookAroundClothesShopComponent.pivotPoint = networkManager.player.transform.GetChild(2).transform;
		}
	}

}
