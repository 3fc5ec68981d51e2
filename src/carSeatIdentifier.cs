/*
 * Manages one seat of a networked car and settles entering and leaving it with the client that
 * owns the seat's PhotonView, whose copy keeps the occupied flag and the lock state. A trigger
 * hands the seat to the local character, characterCarRide then calls requestSettingInThisSeat, the
 * owner answers through requestSettingInThisSeatRpc, and settingInThisSeatResponse seats the
 * player or sends them back on foot. A request for a non-driver seat is first routed through the
 * sibling seat named "carSeat_1", so a free driver seat is taken before the asked-for seat.
 * Leaving follows the same request, owner RPC and response path, and the owner's exit can lock or
 * unlock all sibling seats together.
 */
using System.Collections.Generic;
using UnityEngine;

public class carSeatIdentifier : Photon.MonoBehaviour
{
    /// <summary>
    /// Meaningful on the owner's client, where the request RPCs set and clear it and FixedUpdate
    /// clears it when the occupant has left the room.
    /// </summary>
    public bool occupied;
    /// <summary>
    /// Read only when the owner answers a seat request; a locked seat refuses every sender but the
    /// owner. It is changed for all seats together when the owner leaves a seat.
    /// </summary>
    public bool isThisSeatLocked;

    /// <summary>
    /// The player granted this seat, recorded on the owner's client so FixedUpdate can notice that
    /// player leaving the room.
    /// </summary>
    private PhotonPlayer occuipant;

    public Car_Move carMoveComponent;
    public GameObject seat;
    public GameObject positionOutside;

    public List<string> playerUsernameCurrentlySitting;

    /// <summary>
    /// Holds every carSeatIdentifier under the same parent, this one included, so any seat can
    /// reach the driver seat or change the lock on all seats.
    /// </summary>
    private carSeatIdentifier[] allSeatsInThisCar;

    /// <summary>
    /// Set on the wanted seat once the driver seat has refused, so the second
    /// requestSettingInThisSeat call skips the detour; gettingOutOfThisSeatResponse clears it on
    /// all seats.
    /// </summary>
    public bool loopBackRequestdone = false;
    /// <summary>
    /// Set on the driver seat while it is asked on behalf of another seat, so
    /// settingInThisSeatResponse retries with carSeatWeTryingToSitIn if the driver seat is refused.
    /// </summary>
    public bool iAmloopingBack = false;
    public GameObject carSeatWeTryingToSitIn;

    /// <summary>
    /// Set only on the client that was seated here; OnDestroy uses it to tell whether the local
    /// player rode in this seat.
    /// </summary>
    PhotonPlayer playerCurrentlySettingInThisSeat;
    private bool playerexist;

	// Use this for initialization
	void Start ()
    {

        // Only the owner's client sets the lock here, and only that client reads it when answering
        // requests.
        if (photonView.isMine == true)
        {
            isThisSeatLocked = true;
        }


        //now we could save the siblings in an array to set all of them lock or unlock from any individual seat
        allSeatsInThisCar = gameObject.transform.parent.GetComponentsInChildren<carSeatIdentifier>();




    }
	
    void OnTriggerEnter(Collider other)
    {
        // charController tags the local player's character "character", so this trigger hands the
        // seat to the local player.
        if (other.CompareTag("character") == true)
        {
            if (PlayerPrefs.HasKey("hintDriverSeat") == false)
            {
                if (this.gameObject.name.Equals("carSeat_1"))
                {
                    carMoveComponent.networkManagerComponent.toastNotificationManagerComponent.showToastMassege(" ");
                }
                
            }
            // These references are what getInsideTheCarGuiEvent and charController's network sync
            // later read to know which seat is meant.
            carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.currentSeatGameobject = this.gameObject;
            carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.currentSeatGameobjectChild = this.seat;
            carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.photonViewIdOfTheSeatCharIsUsing = this.photonView.viewID;
            carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.carSeatIdentifierRef = this;
        }
    }

    void OnTriggerExit(Collider other)
    {

        if (other.CompareTag("character") == true)
        {
            if (carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.currentSeatGameobject != null)
            {
                // Only the seat object and this reference are cleared; the seat child and view id
                // stay until getPlayerOutOfSeat resets the id.
                carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.currentSeatGameobject = null;
                carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.carSeatIdentifierRef = null;

            }
        }

    }


    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
    }


    public void requestSettingInThisSeat()
    {
        // The request goes to the seat's owner, whose copy holds the occupied and lock state.
        PhotonPlayer thePlayerOutSideTheCar = photonView.owner;

        // Detour: a request for any seat but the driver seat first asks the driver seat, marking
        // it as looping back and remembering the wanted seat. tryGetInsideTheCar then calls the
        // driver seat's requestSettingInThisSeat, which sends the real RPC. If the driver seat is
        // free, the player ends up driving instead of in the requested seat.
        if (gameObject.name.Equals("carSeat_1") == false&&loopBackRequestdone==false)
        {
            foreach (var item in allSeatsInThisCar)
            {
                if (item.gameObject.name.Equals("carSeat_1") == true)
                {
                    item.iAmloopingBack = true;
                    item.carSeatWeTryingToSitIn = this.gameObject;
                    carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.photonViewIdOfTheSeatCharIsUsing = item.photonView.viewID;
                    carMoveComponent.networkManagerComponent.characterCarRideComponent.tryGetInsideTheCar(item.gameObject);
                    return;
                }
            }
        }
        // Reached by the driver seat, or by another seat once loopBackRequestdone is set after the
        // driver seat refused.
        photonView.RPC("requestSettingInThisSeatRpc", thePlayerOutSideTheCar);
        
    }

    [PunRPC]
    void requestSettingInThisSeatRpc(PhotonMessageInfo info)
    {
        // Runs on the owner's client. Replies carry (occupied, locked): (true,false) when taken,
        // (false,true) when locked for a non-owner, (false,false) when granted, in which case the
        // seat is marked occupied and the sender recorded.
        if (occupied == false)//if seat not occupied
        {
            //if the car owner try to get the seat,no matter how,
            if (info.sender.Equals(photonView.owner))
            {
                occupied = true;
                occuipant = info.sender;
                photonView.RPC("settingInThisSeatResponse", info.sender, false, false);
            }

            //else if the car owner not:
            //first mark If this seat is open
            else if (isThisSeatLocked == false)
            {
                occupied = true;
                occuipant = info.sender;
                photonView.RPC("settingInThisSeatResponse", info.sender, false, false);
            }
            else
            {
                photonView.RPC("settingInThisSeatResponse", info.sender, false,true);

            }
        }
        else//if seat occupied
        {
            photonView.RPC("settingInThisSeatResponse", info.sender, true, false);
        }
    }

    [PunRPC]
    void settingInThisSeatResponse(bool isSeatOccupied, bool isSeatLocked)
    {

        // Detour result on the driver seat: if refused, the flag is cleared, the wanted seat is
        // marked to skip the detour and is requested instead; the return keeps the refusal toast
        // from showing. A free driver seat falls through and is taken.
        if (iAmloopingBack)
        {
            if (isSeatOccupied==true||isSeatLocked==true)
            {
                if (gameObject.name.Equals("carSeat_1") )
                {
                    
                    iAmloopingBack = false;
                    foreach (var item in allSeatsInThisCar)
                    {
                        if (item.gameObject.name.Equals(carSeatWeTryingToSitIn.name) == true)
                        {

                            item.loopBackRequestdone = true;
                            carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.photonViewIdOfTheSeatCharIsUsing = carSeatWeTryingToSitIn.GetPhotonView().viewID;
                            carMoveComponent.networkManagerComponent.characterCarRideComponent.tryGetInsideTheCar(carSeatWeTryingToSitIn);
                            return;

                        }
                    }
                }
            }
        }



        // Going back on foot ends the transition that tryGetInsideTheCar started.
        if (isSeatOccupied)
        {
            carMoveComponent.networkManagerComponent.toastNotificationManagerComponent.showToastMassege(hagwallah_strings.seatOccupied);
            carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE = carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_ON_FOOT_STATE;
        }

        if (isSeatLocked)
        {
            carMoveComponent.networkManagerComponent.toastNotificationManagerComponent.showToastMassege(hagwallah_strings.carIsLocked);
            carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE = carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_ON_FOOT_STATE;

        }

        if (isSeatOccupied == false && isSeatLocked == false)
        {
            // Storing the key stops OnTriggerEnter from showing its driver-seat toast again.
            if (gameObject.name.Equals("carSeat_1") == true)
            {
                PlayerPrefs.SetInt("hintDriverSeat", 1);
            }

            carMoveComponent.networkManagerComponent.characterCarRideComponent.getInsideTheCar();
            // Lets OnDestroy know that the local player sits here.
            playerCurrentlySettingInThisSeat = PhotonNetwork.player;
          


           



        }
    }


    public void requestGettingOutOfThisSeat(bool lockThisSeat = false)
    {
        // Sent to the seat's owner even when the local client is that owner, so info.sender can be
        // compared with the owner.
        PhotonPlayer thePlayerInSideTheCar = photonView.owner;

        photonView.RPC("requestGettingOutOfThisSeatRpc", thePlayerInSideTheCar, lockThisSeat);

    }



    [PunRPC]
    void requestGettingOutOfThisSeatRpc(bool lockThisSeat, PhotonMessageInfo info)
    {
        // The seat is freed whoever asks; only the owner's request changes the locks.
        occupied = false;
        occuipant = null;


        // A lock flag sent by a non-owner is ignored. When the owner leaves with lockThisSeat true
        // every sibling seat is locked, otherwise every one is unlocked; after a locking exit, a
        // passenger's request is answered (false,true).
        if (info.sender.Equals(photonView.owner) == true)
        {
            if (lockThisSeat)
            {
                foreach (var item in allSeatsInThisCar)
                {
                    item.isThisSeatLocked = true;
                }
            }
            else
            {
                foreach (var item in allSeatsInThisCar)
                {
                    item.isThisSeatLocked = false;
                }
            }
        }
        



        // The reply always carries true, so the leaver is taken out of the seat whether or not the
        // locks changed.
        photonView.RPC("gettingOutOfThisSeatResponse", info.sender, true);
    }


    [PunRPC]
    void gettingOutOfThisSeatResponse(bool confirmedOccuipiedStateChange=false)
    {
        if (confirmedOccuipiedStateChange)
        {
            // Places the character outside and back on foot, then resets the detour flags on every
            // seat so the next entry starts fresh.
            carMoveComponent.networkManagerComponent.passangerGui.getPlayerOutOfSeat();
            playerCurrentlySettingInThisSeat = null;

            foreach (var item in allSeatsInThisCar)
            {
                item.iAmloopingBack = false;
                item.loopBackRequestdone = false;

                this.carSeatWeTryingToSitIn = null;
            }
        }

        // Stops the exit timeout in characterPassengerGUI so it does not later force the on-foot
        // state.
        carMoveComponent.networkManagerComponent.passangerGui.requestGetOutOfCarTimerSwitch(true);

    }

	void FixedUpdate ()
    {
        // occuipant is only set on the owner's client. Each physics step, occupied follows whether
        // that player is still in the room list, so a seat whose rider disconnected is freed.
        if (occuipant != null)
        {

            playerexist = false;

            foreach (var item in PhotonNetwork.playerList)
            {
                if (item.Equals(occuipant) == true)
                {
                    playerexist = true;
                }
            }


            if (playerexist == false)
            {
                occupied = false;
            }
            else
            {
                occupied = true;
            }
        }

		
	}


    void OnDestroy()
    {
        //if this seat has the local player character in it and it's destroyed so we should do all the appropriate code 
        if (carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer != null
            && carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.gameObject.GetPhotonView().isMine == true
            && gameObject.transform.GetChild(0) != null
            && gameObject.transform.GetChild(0).childCount > 0
            && gameObject.transform.GetChild(0).transform.GetChild(0) != null)
        {

            if (carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE == carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_DRIVING_STATE ||
                carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE == carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_TRANSITION_STATE ||
                carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE == carMoveComponent.networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_PASSENGER_STATE
                )
            {

                // Only the client seated here respawns its character at the seat's position and
                // rotation, after a toast telling whether the owner left or removed the car.
                if (playerCurrentlySettingInThisSeat != null)
                {
                    // The owner still being among the players means the car was removed by the
                    // owner rather than by the owner leaving.
                    bool carOwnerLeftRoom = true;

                    foreach (var item in PhotonNetwork.playerList)
                    {
                        if (item.Equals(photonView.owner) == true)
                        {
                            carOwnerLeftRoom = false;
                        }
                    }


                    if (carOwnerLeftRoom == true)
                    {

                        carMoveComponent.networkManagerComponent.toastNotificationManagerComponent.showToastMassege(hagwallah_strings.carOwnerLeftRoom);

                    }
                    else
                    {
                        carMoveComponent.networkManagerComponent.toastNotificationManagerComponent.showToastMassege(hagwallah_strings.carOwnerWentToCarShop);
                    }

                    // Cleared before respawning; getInsideTheCar checks this flag before adjusting
                    // the camera.
                    hagwallaNetworkManager.playerSpwaned = false;
                    PhotonNetwork.Destroy(carMoveComponent.networkManagerComponent.player);
                    carMoveComponent.networkManagerComponent.spwanPlayerOnly(this.gameObject.transform.position, this.gameObject.transform.rotation);
                }


            }
        }
    }

}
