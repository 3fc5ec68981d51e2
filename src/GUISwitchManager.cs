/*
 * Each frame, works out which in-game HUD pieces should be visible and switches each GameObject to
 * match. The inputs are the static spawn, full-screen-window and map flags, the local character's
 * STATE, the touch manager's car, and the clothes-shop trigger. The first block handles the car
 * controls: passenger dashboard, steering area, driver dashboard and pedals. The second handles
 * the general dashboard, the coin and ruby bar, chat, and the enter-car, sit, stand and
 * shuffle-sit buttons. Nothing is kept between frames. Each object is switched with SetActive only
 * when its current flag differs from the wanted one.
 */
using UnityEngine;

public class GUISwitchManager : MonoBehaviour
{
	//first step get all the scripts we need to listen to regarding gui diplay and hide
	public hagwallaNetworkManager networkManagerComponent;
	//the gameobjects we need to listen to regarding gui diplay and hide
	public GameObject steeringArea;
	public GameObject carDashboardDriver;
	public GameObject carDashboardPassenger;
	public GameObject characterGetInsideTheCarButton;
	public GameObject carBrakeAndGasPadel;
	//the rest of the buttons
	public GameObject generalGameplayDashbord;
	public GameObject coinsAndRubysDashboard;
	public GameObject chatWindow;
	public GameObject sitButton;
	public GameObject standButton;
	public GameObject shuffleSitButton;
	public guiTouchesManager guiTouchComponent;

	void Start ()
	{
	
	}

	void Update ()
	{

		// The character's STATE is read only after these flags pass, so before spawning this block
		// never touches the local character reference.
		if (hagwallaNetworkManager.playerSpwaned == true && hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode == false && PlayerMapManager.isMapOn == false) {
			if (networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE == networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_PASSENGER_STATE) {
				if (carDashboardPassenger.activeSelf == false) {
					carDashboardPassenger.SetActive (true);
				}
			} else {
				if (carDashboardPassenger.activeSelf == true) {
					carDashboardPassenger.SetActive (false);
				}
			}

			if (networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE == networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_TRANSITION_STATE) {

			}


			// isCarGameObjectSet comes first so that carMove is only read when a car is set. The
			// driver controls need all three conditions: a car is set, that car reports a local
			// driver, and the character is in the driving state.
			if (guiTouchComponent.isCarGameObjectSet == true && guiTouchComponent.carMove.hasLocalDriver == true && networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE == networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_DRIVING_STATE) {
				// The steering area is tested with activeInHierarchy, which also depends on its
				// parents being active, unlike the activeSelf tests used for the other objects.
				if (steeringArea.activeInHierarchy == false) {
					steeringArea.SetActive (true);
				}
				if (carDashboardDriver.activeSelf == false) {
					carDashboardDriver.SetActive (true);
				}
				if (carBrakeAndGasPadel.activeSelf == false) {
					carBrakeAndGasPadel.SetActive (true);
				}
			} else {
				if (steeringArea.activeInHierarchy == true) {
					steeringArea.SetActive (false);
				}
				if (carDashboardDriver.activeSelf == true) {
					carDashboardDriver.SetActive (false);
				}
				if (carBrakeAndGasPadel.activeSelf == true) {
					carBrakeAndGasPadel.SetActive (false);
				}
			}



		} else {
			// Before spawning, or while the map or a full-screen window is open, every car control
			// is hidden whatever the character's state.
			if (steeringArea.activeInHierarchy == true) {
				steeringArea.SetActive (false);
			}
			if (carDashboardDriver.activeSelf == true) {
				carDashboardDriver.SetActive (false);
			}
			if (carBrakeAndGasPadel.activeSelf == true) {
				carBrakeAndGasPadel.SetActive (false);
			}
			if (carDashboardPassenger.activeSelf == true) {
				carDashboardPassenger.SetActive (false);
			}
		}






		// The general dashboard follows only the spawn flag, so it stays visible while the map or
		// a full-screen window is open.
		if (hagwallaNetworkManager.playerSpwaned == true) {
			if (generalGameplayDashbord.activeSelf == false) {
				generalGameplayDashbord.SetActive (true);
			}
			if (PlayerMapManager.isMapOn == false && hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode == false) {
				if (coinsAndRubysDashboard.activeSelf == false) {
					coinsAndRubysDashboard.SetActive (true);
				}
				if (chatWindow.activeSelf == false) {
					chatWindow.SetActive (true);
				}
				// The enter-car and sit buttons are offered only while the character is on foot;
				// any other state hides both.
				if (networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE == networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_ON_FOOT_STATE) {
					// Both a current seat object and a seat identifier reference are needed, and
					// if either is null the enter-car button is hidden.
					if (networkManagerComponent.tellenoCharacterComponentForLocalPlayer.currentSeatGameobject != null && networkManagerComponent.tellenoCharacterComponentForLocalPlayer.carSeatIdentifierRef != null) {
						if (characterGetInsideTheCarButton.activeSelf == false) {
							characterGetInsideTheCarButton.SetActive (true);
						}
					} else {
						if (characterGetInsideTheCarButton.activeSelf == true) {
							characterGetInsideTheCarButton.SetActive (false);
						}
					}
					// The sit button is hidden while the clothes-shop trigger reports the player
					// inside the shop.
					if (networkManagerComponent.clothesEnterShopTrigger.enteredClothesShop == false) {
						if (sitButton.activeSelf == false) {
							sitButton.SetActive (true);
						}
					} else {
						if (sitButton.activeSelf == true) {
							sitButton.SetActive (false);
						}
					}
				} else {
					if (characterGetInsideTheCarButton.activeSelf == true) {
						characterGetInsideTheCarButton.SetActive (false);
					}
					if (sitButton.activeSelf == true) {
						sitButton.SetActive (false);
					}
				}

				// Stand and shuffle-sit are shown together, and only in the relaxing state.
				if (networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE == networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_RELAXING_STATE) {
					if (standButton.activeSelf == false) {
						standButton.SetActive (true);
					}
					if (shuffleSitButton.activeSelf == false) {
						shuffleSitButton.SetActive (true);
					}
				} else {
					if (standButton.activeSelf == true) {
						standButton.SetActive (false);
					}
					if (shuffleSitButton.activeSelf == true) {
						shuffleSitButton.SetActive (false);
					}
				}
			} else {
				// An open map or full-screen window hides everything in this block except the
				// general dashboard.
				if (coinsAndRubysDashboard.activeSelf == true) {
					coinsAndRubysDashboard.SetActive (false);
				}
				if (chatWindow.activeSelf == true) {
					chatWindow.SetActive (false);
				}
				if (characterGetInsideTheCarButton.activeSelf == true) {
					characterGetInsideTheCarButton.SetActive (false);
				}
				if (sitButton.activeSelf == true) {
					sitButton.SetActive (false);
				}
				if (standButton.activeSelf == true) {
					standButton.SetActive (false);
				}
				if (shuffleSitButton.activeSelf == true) {
					shuffleSitButton.SetActive (false);
				}
			}
		} else {
			// Until the player has spawned, every object in this block is hidden.
			if (generalGameplayDashbord.activeSelf == true) {
				generalGameplayDashbord.SetActive (false);
			}
			if (coinsAndRubysDashboard.activeSelf == true) {
				coinsAndRubysDashboard.SetActive (false);
			}
			if (chatWindow.activeSelf == true) {
				chatWindow.SetActive (false);
			}
			if (characterGetInsideTheCarButton.activeSelf == true) {
				characterGetInsideTheCarButton.SetActive (false);
			}
			if (sitButton.activeSelf == true) {
				sitButton.SetActive (false);
			}
			if (standButton.activeSelf == true) {
				standButton.SetActive (false);
			}
			if (shuffleSitButton.activeSelf == true) {
				shuffleSitButton.SetActive (false);
			}

        }
	}
}
