using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

/// <summary>
/// Burns one unit of fuel per minute while the player is spawned, and stores the level per equipped
/// car in ObscuredPrefs.
/// </summary>
public class GasTank : Photon.MonoBehaviour
{
	public Car_Move carMoveComponent;
	/// <summary>
	/// A full tank is 7 units; at one unit a minute a full tank lasts about 7 minutes.
	/// </summary>
	private int fullTank= 7;
	public int gasTank;
	private Camera mainCamera;
	private float initialDrag;
    public GameObject tagMeAsPlayerCarToGetSomeFuelifIsMine;
	static float oneMinute = 60f;
	private float timer = oneMinute;
	public float flipAnimationTimer = 2f;

	public bool showExpressFillButton;

	//for testing
	public int speed;
	[HideInInspector]
	public PopUpBuy popUpBuyComponent;



	void Start ()
	{
		popUpBuyComponent = GameObject.Find ("Pop up maneger").GetComponent<PopUpBuy> ();
			if (photonView.isMine) {
				initialDrag = carMoveComponent.carRigidbody.drag;
				getPetrolLevelFromPlayerPrefs ();
				checkIfPlayerHasNoPetrol ();
			}
	}

	void Update ()
	{
		if (photonView.isMine) {
			if (carMoveComponent.currentSpeed > 0) {
				speed = carMoveComponent.currentSpeed;
			}

			if (hagwallaNetworkManager.playerSpwaned == true) {
				timer -= Time.deltaTime;
				if (timer < 0f) {
					// Nothing is burned when the tank is empty or the car idles, but the timer
					// still restarts, so the next unit only goes a full minute later.
					if (gasTank > 0 && carMoveComponent.GAS_STATE != Car_Move.IDLE_GAS_STATE) {
						gasTank -= 1;
						// The new level is saved only while the local player drives, so a level
						// that dropped otherwise is not stored until the next save.
						if (carMoveComponent.hasLocalDriver == true) {
							saveNewPetrolLevel ();

						}
					} 
					timer = oneMinute;

				}

				// Runs every frame so the drag always matches the current fuel level and gas
				// state.
				checkIfPlayerHasNoPetrol ();
			}
		}
		// While inside a gas station the tag stays as it was, so a car that leaves its driver
		// mid-fill keeps the "playercar" tag.
		if (FillGasTank.isInsideGasStation == false) {
			if (carMoveComponent.hasLocalDriver == true) {
                    tagMeAsPlayerCarToGetSomeFuelifIsMine.tag = "playercar";
                
			} else {
                    tagMeAsPlayerCarToGetSomeFuelifIsMine.tag = ("iamacar");
				
			}
		}
	}

	public void showFillGazTankPopUpExpress ()
	{
		
		popUpBuyComponent.showBuyPopUp (PopUpBuy.requstedAction.ExpressFill, this, null, null, 0);
	}

	public void showFillGazTankPopUp ()
	{
		
		popUpBuyComponent.showBuyPopUp (PopUpBuy.requstedAction.FillTank, this, null, null, 0);
	}




	//get the most up to date information regarding the petrol level
	public void checkIfPlayerHasNoPetrol ()
	{
        if (photonView.isMine) {
            //drive
            if (carMoveComponent.GAS_STATE == Car_Move.BRAKING_STATE) {
                // Braking always uses drag 1, whatever the fuel level.
                carMoveComponent.carRigidbody.drag = 1f;

            } else if (gasTank < 1) {
                // An empty tank drops drag to 0.3.
                carMoveComponent.carRigidbody.drag = 0.3f;
            } else {
                // the drag the car had when it started.
                carMoveComponent.carRigidbody.drag = initialDrag;

            }
        }
	}

	//once the player in the gas station has filled up the tank restore things to normal
	public void filledTheTank ()
	{
        if (photonView.isMine) {
            timer = oneMinute;
            gasTank = fullTank;
            carMoveComponent.carRigidbody.drag = initialDrag;
            saveNewPetrolLevel ();
            showExpressFillButton = false;
        }
	}



	//sync variables across the network
	void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
	{                  
		if (stream.isWriting == true) {
			
			stream.SendNext (gasTank);
		} else {
			gasTank = (int)stream.ReceiveNext ();
		}
	}

	//get the right petrol level in the player prefrences
	private void getPetrolLevelFromPlayerPrefs ()
	{
        if (photonView.isMine) {
            // The key is the type name of the equipped product whose base type is named
            // "allCars_1", so each car keeps its own level.
            checkTankByCar (carMoveComponent.networkManagerComponent.userInformationComponent.userInformation.equipedProducts.Find (element => element.GetType ().BaseType.Name.Equals ("allCars_1")).GetType ().Name);
        }
	}

	private void checkTankByCar (String key)
	{
		if (ObscuredPrefs.HasKey (key)) {
			// A stored value above 7 or below 0 is treated as an empty tank, not clamped.
			if (ObscuredPrefs.GetInt (key) > fullTank || ObscuredPrefs.GetInt (key) < 0) {
				gasTank = 0;
			} else {
				gasTank = ObscuredPrefs.GetInt (key);
			}
		} else {
			// A car with no stored level starts full, and that level is saved at once.
			ObscuredPrefs.SetInt (key, fullTank);
			gasTank = fullTank;
		}
	}

	//save the right petrol level to player prefrences
	public void saveNewPetrolLevel ()
	{
        if (photonView.isMine) {
            ObscuredPrefs.SetInt (carMoveComponent.networkManagerComponent.userInformationComponent.userInformation.equipedProducts.Find (element => element.GetType ().BaseType.Name.Equals ("allCars_1")).GetType ().Name, gasTank);

            ObscuredPrefs.Save ();
        }
	}
}
