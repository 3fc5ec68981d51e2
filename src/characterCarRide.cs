/*
 * Carries the local character into a car seat: tryGetInsideTheCar puts it in transition and starts
 * a 5-second timeout before asking the seat, and getInsideTheCar, called by the seat once the
 * owner grants it, parents the character to the seat and sets driving or passenger state. The
 * driver also takes over the car's PhotonView and the camera. If no grant arrives in time, Update
 * drops the character back on foot.
 */
using UnityEngine;

public class characterCarRide : MonoBehaviour
{
    public hagwallaNetworkManager networkManagerComponent;
    public guiTouchesManager carGuiManager;

    public SmoothFollowCSharp hagwallahSmoothFollow;

    /// <summary>
    /// True while a seat request waits for an answer.
    /// </summary>
    bool tryingToSitInThisSeat = false;
    float requestTimer = 0;

    public GameObject seatGameObjectHolder;

    GameObject carGameObject;

    int repeatTimes;
    float timeOutInSeconds=5;
    // Update is called once per frame
    void Update()
    {
        if (tryingToSitInThisSeat == true)
        {
            requestTimer -= Time.deltaTime;
            if (requestTimer < 0) {
                requestGetInsideCarTimerSwitch(true);
                networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE = networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_ON_FOOT_STATE;
            }
        }
    }

    /// <summary>
    /// true stops the timeout, false starts it; both reload the full five seconds.
    /// </summary>
    public void requestGetInsideCarTimerSwitch(bool reset)
    {
        if (reset == true)
        {
            tryingToSitInThisSeat = false;
        }
        else
        {
            tryingToSitInThisSeat = true;
        }

        requestTimer = timeOutInSeconds;
    }



    void Start()
    {
        requestGetInsideCarTimerSwitch(true);
    }


    public void getInsideTheCarGuiEvent()
    {

        // Uses the seat last set by carSeatIdentifier.OnTriggerEnter.
        tryGetInsideTheCar(networkManagerComponent.tellenoCharacterComponentForLocalPlayer.currentSeatGameobject);


        

    }




    public void tryGetInsideTheCar(GameObject currentSeatGameObjectPassed)
    {
        // Kept for getInsideTheCar and characterPassengerGUI; the driver-seat detour calls this
        // again for the wanted seat, which restarts the timer.
        seatGameObjectHolder = currentSeatGameObjectPassed;


        networkManagerComponent.tellenoCharacterComponentForLocalPlayer.charControllerComponent.resetcControlVars();
        networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE = networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_TRANSITION_STATE;

        requestGetInsideCarTimerSwitch(false);

        seatGameObjectHolder.GetComponent<carSeatIdentifier>().requestSettingInThisSeat();

    }

    public void getInsideTheCar()
    {

        if (seatGameObjectHolder != null)
        {
            // Disabled while seated; getPlayerOutOfSeat enables it again.
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.TellenoCharacterController.enabled = false;

            if (hagwallaNetworkManager.playerSpwaned == true)
            {
                adjustSmoothFollow();
            }

            

            if (seatGameObjectHolder.name.Equals("carSeat_1") == true)
            {
                networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE = networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_DRIVING_STATE;
                networkManagerComponent.tellenoCharacterComponentForLocalPlayer.animate(animationNames.driving());

                // The car root is the seat's grandparent; it carries Car_Move and the car's
                // PhotonView.
                carGameObject = seatGameObjectHolder.transform.parent.transform.parent.gameObject;

                carGuiManager.setCarGameObject(carGameObject);



                Car_Move carMoveComp =  seatGameObjectHolder.transform.parent.transform.parent.gameObject.GetComponent<Car_Move>();

                carMoveComp.hasLocalDriver = true;

                carMoveComp.RR_wheel.attachedRigidbody.isKinematic = false;

                carMoveComp.currentDistance = 0;


                repeatTimes = 0;
                // Takes ownership every 0.3 s: repeatTimes 0 to 5 give six transfers from 0 to 1.5
                // s, and the seventh tick at 1.8 s cancels the repeat.
                InvokeRepeating("getCarPhotonViewOwnership", 0, 0.3f);

            }
            else
            {
                networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE = networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_PASSENGER_STATE;
                networkManagerComponent.tellenoCharacterComponentForLocalPlayer.animate(animationNames.sitting_idle());
            }




            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.transform.parent = seatGameObjectHolder.GetComponent<carSeatIdentifier>().seat.transform;

            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.transform.localPosition = new Vector3(0, 0, 0);
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.transform.localEulerAngles = new Vector3(0, 0, 0);

            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.transform.localRotation = Quaternion.Euler(new Vector3(0, 0 , 0));

            // The seat was granted, so the timeout stops.
            requestGetInsideCarTimerSwitch(true);
        }
    }

    void getCarPhotonViewOwnership()
    {
        if (repeatTimes <= 5)
        {
            repeatTimes++;
            if (seatGameObjectHolder != null)
            {
                seatGameObjectHolder.transform.parent.transform.parent.gameObject.GetPhotonView().TransferOwnership(PhotonNetwork.player.ID);
            }
        }
        else
        {
            CancelInvoke("getCarPhotonViewOwnership");
        }
    }



    public void adjustSmoothFollow()
    {
        // Camera distances come from the equipped car's settings.
        if (seatGameObjectHolder != null)
            hagwallahSmoothFollow.target = seatGameObjectHolder.transform.parent.transform.parent;
        hagwallahSmoothFollow.targetCar = true;

        Car_Move carMove = seatGameObjectHolder.transform.parent.transform.parent.GetComponent<Car_Move>();
        hagwallahSmoothFollow.collisionDistance = carMove.equippedCar.cameraCollisionDistance;
        hagwallahSmoothFollow.distance = carMove.equippedCar.cameraDistance;
        hagwallahSmoothFollow.height = carMove.equippedCar.cameraHeight;

    }
    
}
