/*
 * Handles the local player leaving a car: the exit button either opens the lock popup or asks the
 * seat's owner to free the seat, with a 5-second timeout, and getPlayerOutOfSeat, run once the
 * owner confirms, moves the character outside and restores on-foot control and the walking camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class characterPassengerGUI : MonoBehaviour
{

    public hagwallaNetworkManager networkManagerComponent;

    public SmoothFollowCSharp hagwallahSmoothFollow;

    public Button exitButtonPassanger;
    public Button exitButtonDriver;

    /// <summary>
    /// Tracks a pending exit request in this class.
    /// </summary>
    bool tryingToSitInThisSeat = false;
    float requestTimer = 0;
    float timeOutInSeconds=5;

    // Update is called once per frame
    void Update()
    {
        if (tryingToSitInThisSeat == true)
        {
            requestTimer -= Time.deltaTime;
            // No confirmation within the timeout: the request is dropped and the character goes
            // back on foot.
            if (requestTimer < 0)
            {
                requestGetOutOfCarTimerSwitch(true);
                networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE = networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_ON_FOOT_STATE;
            }
        }
    }

    /// <summary>
    /// true stops the timeout, false starts it; both reload the full five seconds.
    /// </summary>
    public void requestGetOutOfCarTimerSwitch(bool reset)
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
        exitButtonDriver.interactable = true;
        exitButtonPassanger.interactable = true;
        requestGetOutOfCarTimerSwitch(true);
    }


    public void getOutOfTheCarGuiEvent()
    {
        // A driver whose seat view belongs to this client picks the lock through the popup; every
        // other rider leaves with the default of no lock.
        if (networkManagerComponent.characterCarRideComponent.seatGameObjectHolder.name.Equals("carSeat_1")
            && networkManagerComponent.characterCarRideComponent.seatGameObjectHolder.GetPhotonView().isMine
            )
        {

            networkManagerComponent.popUpBuyComponent.showCarLockPopUp();

        }
        else
        {
            getOutOfTheCar();
        }
    

    }


    public void getOutOfTheCar(bool lockThisSeat=false)
    {
        networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE = networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_TRANSITION_STATE;

        requestGetOutOfCarTimerSwitch(false);

        // Reaches the seat owner's requestGettingOutOfThisSeatRpc, which applies the lock choice
        // only when the owner sent it.
        networkManagerComponent.characterCarRideComponent.seatGameObjectHolder.GetComponent<carSeatIdentifier>().requestGettingOutOfThisSeat(lockThisSeat);


    }

    public void getPlayerOutOfSeat()
    {
        // The character is moved back under the scene holder before it is placed outside.
        detachPlayerGameObjectFromSeatObject();

        if(networkManagerComponent.characterCarRideComponent.seatGameObjectHolder != null)
        {
            networkManagerComponent.characterCarRideComponent.seatGameObjectHolder.transform.parent.transform.parent.gameObject.GetComponent<Car_Move>().hasLocalDriver = false;

            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.transform.position = networkManagerComponent.characterCarRideComponent.seatGameObjectHolder.GetComponent<carSeatIdentifier>().positionOutside.transform.position;
            // Only the car's yaw is kept, so the character stands upright beside a tilted car.
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.transform.rotation = Quaternion.Euler(0, networkManagerComponent.characterCarRideComponent.seatGameObjectHolder.transform.parent.transform.parent.gameObject.transform.eulerAngles.y, 0);
        }
        


        networkManagerComponent.tellenoCharacterComponentForLocalPlayer.TellenoCharacterController.enabled = true;

        networkManagerComponent.tellenoCharacterComponentForLocalPlayer.animate(animationNames.idle());
        networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.goToThisAnimation(animationNames.idle());

        
        // Zero tells remote copies in charController that the character no longer sits anywhere.
        networkManagerComponent.tellenoCharacterComponentForLocalPlayer.photonViewIdOfTheSeatCharIsUsing = 0;
        networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE = networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_ON_FOOT_STATE;


        // The camera follows the character's third child with fixed walking distances.
        hagwallahSmoothFollow.target = networkManagerComponent.tellenoCharacterComponentForLocalPlayer.gameObject.transform.GetChild(2).transform;
        hagwallahSmoothFollow.targetCar = false;
        hagwallahSmoothFollow.collisionDistance = 4.2f;
        hagwallahSmoothFollow.distance = 4.5f;
        hagwallahSmoothFollow.height = 1.6f;


        requestGetOutOfCarTimerSwitch(true);


    }


    void detachPlayerGameObjectFromSeatObject()
    {
        // Compared by name, so a parent with the holder's name is left in place.
        if (networkManagerComponent.tellenoCharacterComponentForLocalPlayer.transform.parent.name.Equals(CrossRoadsSceneHolder.GameObjectInstance.name) == false)
        {
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.transform.parent = CrossRoadsSceneHolder.GameObjectInstance.transform;
        }
    }

}
