/*
 * Moves a networked character: the owning client turns it from joystick input, lets its
 * CharacterController fall and pins it to its seat while riding, while other clients smooth it
 * toward synced poses or parent it to the seat named by the synced view id. OnPhotonSerializeView
 * exchanges position, rotation, seat view id and state, and Update on remote copies picks seat
 * parenting or interpolation from that state. OnPhotonInstantiate registers the local copy with
 * the network manager and tags it so seat triggers react to it.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class charController : Photon.MonoBehaviour
{


    public TellenoCharacter characterReference;
    private Vector3 charRotation;
    public hagwallaNetworkManager networkManagerComponent;

    /// <summary>
    /// Remote copy's state as last received; compared against the character's state constants.
    /// </summary>
    public byte networkPlayerState;
    public int photonViewIdOfTheSeatHeIsIn;
    /// <summary>
    /// Seat transform for a remote rider, looked up once per ride and cleared when the rider is on
    /// foot.
    /// </summary>
    GameObject networkSeatObject;
    /// <summary>
    /// Seat view id from the stream; zero means the character is not seated.
    /// </summary>
    public int photonViewIdOfTheSeatCharIsUsingNetwork;
    public PhotonAnimatorView photonAnimationView;
    public AudioListener OtherPlayersAudioListener;

    Vector3 characterNetworkPosition = Vector3.zero;
    Quaternion characterNetworkRotation = Quaternion.identity;

    private float angel;

    /// <summary>
    /// True until the first on-foot remote frame, which seeds the target pose from the current
    /// transform so the character does not slide toward Vector3.zero.
    /// </summary>
    private bool firstSpwan = true;




    // Use this for initialization
    void Awake()
    {


        // Needs an object named "Main Camera" carrying hagwallaNetworkManager to exist when the
        // character is created.
        networkManagerComponent = GameObject.Find("Main Camera").GetComponent<hagwallaNetworkManager>();


    }




    void Start()
    {



        charRotation = new Vector3(transform.localRotation.x, transform.localRotation.y, transform.localRotation.z);


        characterReference.animate(animationNames.idle());
        characterReference.AnimationClass.goToThisAnimation(animationNames.idle());


        characterReference.STATE = characterReference.CHARACTER_ON_FOOT_STATE;

        // For remote copies the firstSpwan pass in Update replaces this origin pose before
        // interpolation starts.
        characterNetworkPosition = Vector3.zero;
        characterNetworkRotation = Quaternion.identity;
    }


    void OnEnable()
    {
        if (photonView.isMine)
        {
            // Only the owner resets state and joystick, so remote copies keep their synced values.
            resetCharVars();

        }
    }


    public void resetCharVars()
    {
        characterReference.STATE = characterReference.CHARACTER_ON_FOOT_STATE;

        resetcControlVars();
    }
    public void resetcControlVars()
    {

        // Zeroing the shared joystick stops leftover input from turning the character when it is
        // controlled again.
        if (networkManagerComponent.tellenoJoystickReference != null)
        {
            networkManagerComponent.tellenoJoystickReference.x = 0;
            networkManagerComponent.tellenoJoystickReference.y = 0;
        }

    }




    // Update is called once per frame
    void Update()
    {

        if (photonView.isMine)
        {

            if(characterReference.STATE == characterReference.CHARACTER_ON_FOOT_STATE || characterReference.STATE == characterReference.CHARACTER_RELAXING_STATE)
            {

            
                // Joystick direction maps to a turn rate in degrees per second, with a dead zone
                // of ±0.1 per axis. x=0.5, y=0.5 gives 45; x=-0.5, y=0 gives -90; x=0, y=-0.5
                // gives 180. An axis at exactly ±0.1 matches no branch and gives 0.
                angel = 0;
                if (networkManagerComponent.tellenoJoystickReference.x < -0.1f && networkManagerComponent.tellenoJoystickReference.y > 0.1f) { angel = -45; }
                else if (networkManagerComponent.tellenoJoystickReference.x > -0.1f && networkManagerComponent.tellenoJoystickReference.x < 0.1f && networkManagerComponent.tellenoJoystickReference.y > 0.1f) { angel = 0; }
                else if (networkManagerComponent.tellenoJoystickReference.x > 0.1f && networkManagerComponent.tellenoJoystickReference.y > 0.1f) { angel = 45; }
                else if (networkManagerComponent.tellenoJoystickReference.x < -0.1f && networkManagerComponent.tellenoJoystickReference.y < 0.1f && networkManagerComponent.tellenoJoystickReference.y > -0.1f) { angel = -90; }
                else if (networkManagerComponent.tellenoJoystickReference.x > 0.1f && networkManagerComponent.tellenoJoystickReference.y < 0.1f && networkManagerComponent.tellenoJoystickReference.y > -0.1f) { angel = 90; }
                else if (networkManagerComponent.tellenoJoystickReference.x < -0.1f && networkManagerComponent.tellenoJoystickReference.y < -0.1f) { angel = -135; }
                else if (networkManagerComponent.tellenoJoystickReference.x > -0.1f && networkManagerComponent.tellenoJoystickReference.x < 0.1f && networkManagerComponent.tellenoJoystickReference.y < -0.1f) { angel = 180; }
                else if (networkManagerComponent.tellenoJoystickReference.x > 0.1f && networkManagerComponent.tellenoJoystickReference.y < -0.1f) { angel = 135; }
                else { angel = 0; }



                // Rate times frame time gives the yaw added this frame: 45 at 60 fps adds 0.75
                // degrees.
                charRotation = transform.eulerAngles;
                charRotation.y += angel * Time.deltaTime;
                transform.eulerAngles = charRotation;



                // SimpleMove ignores the y part of the speed it is given and applies gravity
                // itself, so with vertical gravity this call only lets the controller fall. While
                // jumping, that fall waits until the jump clip passes 60% of its length.
                if (characterReference.AnimationClass.isJumping() == false)
                {
                    characterReference.TellenoCharacterController.SimpleMove(Physics.gravity * Time.deltaTime);
                }
                else
                {
                    if (characterReference.AnimationClass.getNormalizedTime() > .6f)
                    {
                        characterReference.TellenoCharacterController.SimpleMove(Physics.gravity * Time.deltaTime);
                    }
                }


                // The drift dashboard is hidden whenever the local player is on foot.
                if (characterReference.networkManagerComponent.driftDistanceDashboard.activeSelf == true)
                {
                    characterReference.networkManagerComponent.driftDistanceDashboard.SetActive(false);
                }
            
            }
            else if(characterReference.STATE == characterReference.CHARACTER_TRANSITION_STATE)
            {
                // Holds idle while a seat or exit request waits for the owner's answer.
                characterReference.AnimationClass.goToThisAnimation(animationNames.idle());
            }
            else if (characterReference.STATE == characterReference.CHARACTER_DRIVING_STATE || characterReference.STATE == characterReference.CHARACTER_PASSENGER_STATE)
            {
                if (characterReference.currentSeatGameobjectChild != null)
                {
                    // Zeroing the local pose each frame keeps the character at the seat it was
                    // parented to in getInsideTheCar.
                    characterReference.transform.localPosition = Vector3.zero;
                    characterReference.transform.localEulerAngles = Vector3.zero;

                    if (characterReference.STATE == characterReference.CHARACTER_DRIVING_STATE)
                    {
                        characterReference.animate(animationNames.driving());
                    }
                    else
                    {
                        characterReference.animate(animationNames.sitting_idle());
                    }
                }
            }



        }
        else
        {
            if (networkPlayerState == characterReference.CHARACTER_DRIVING_STATE || networkPlayerState == characterReference.CHARACTER_PASSENGER_STATE)
            {
                // getPlayerOutOfSeat writes zero on leaving, so only a real seat id is looked up.
                if (photonViewIdOfTheSeatCharIsUsingNetwork != 0)
                {
                    // The seat's view may not exist yet on this client, so the lookup repeats each
                    // frame until found; failures are printed.
                    if (networkSeatObject == null)
                    {
                        try
                        {
                            if (PhotonView.Find(photonViewIdOfTheSeatCharIsUsingNetwork) != null)
                            {
                                networkSeatObject = PhotonView.Find(photonViewIdOfTheSeatCharIsUsingNetwork).gameObject.GetComponent<carSeatIdentifier>().seat;

                            }
                        }
                        catch (UnityException e)
                        {
                            print(e);
                        }
                    }

                    // While seated the animation is picked locally from the synced state, so
                    // animator syncing is switched off.
                    if (photonAnimationView.enabled == true)
                    {
                        photonAnimationView.enabled = false;
                    }

                    try
                    {
                        // If the seat has not been found, the failed parenting is printed and
                        // tried again next frame.
                        characterReference.transform.parent = networkSeatObject.transform;
                        characterReference.transform.localPosition = Vector3.zero;
                        characterReference.transform.localEulerAngles = Vector3.zero;
                    }
                    catch (System.Exception e)
                    {
                        print(e);
                    }


                }


              

                if (networkPlayerState == characterReference.CHARACTER_DRIVING_STATE)
                {
                    characterReference.animate(animationNames.driving());
                }
                else
                {
                    characterReference.animate(animationNames.sitting_idle());
                }

            }
            else
            {


                if (firstSpwan == true)
                {
                    this.characterNetworkPosition = transform.position;
                    this.characterNetworkRotation = transform.rotation;
                    firstSpwan = false;
                }
                else
                {
                    // A factor of 6 times frame time closes about 10% of the remaining gap per
                    // frame at 60 fps.
                    transform.position = Vector3.Lerp(transform.position, this.characterNetworkPosition, 6 * Time.deltaTime);
                    transform.rotation = Quaternion.Lerp(transform.rotation, this.characterNetworkRotation, 6 * Time.deltaTime);
                }

                // Turns animator syncing back on after a ride, starting from idle.
                if (photonAnimationView.enabled == false)
                {
                    characterReference.animate(animationNames.idle());

                    photonAnimationView.enabled = true;
                }


                // Forgetting the seat makes the next ride look up its own seat.
                if (networkSeatObject != null)
                {
                    networkSeatObject = null;
                }


                //if we don't do so,when we walk from certain levels in certain places,we would become child of this new object or some random objects
                //like safety pylon or so we should forcefully become a child of our CrossRoadsSceneHolder
                try
                {
                    if (characterReference.transform.parent.CompareTag("crossRoadSceneHolder") == false)
                    {
                        characterReference.transform.parent = CrossRoadsSceneHolder.GameObjectInstance.transform;
                    }

                }
                catch (System.Exception e)
                {
                    print(e);
                }
            }
        }
    }

    void OnPhotonInstantiate(PhotonMessageInfo info)
    {


        if (photonView.isMine == true)
        {
            // The local copy becomes the network manager's local character and gets the tag that
            // seat triggers check.
            this.characterReference.networkManagerComponent.tellenoCharacterComponentForLocalPlayer = this.characterReference;
            gameObject.tag = "character";
        }
        else {
            // Remote copies get no audio listener, and their controller is disabled so only
            // interpolation moves them.
            OtherPlayersAudioListener.enabled = false;
            characterReference.TellenoCharacterController.enabled = false;
        }
        GameObject crossRoadsSceneHolder = GameObject.Find("CrossRoadsSceneObjects");

        // Expects an object named "CrossRoadsSceneObjects" in the scene.
        transform.parent = crossRoadsSceneHolder.transform;

    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // Reads must follow the write order: position, rotation, seat id, state. The state is
        // unboxed as byte, so STATE must be sent as a byte.
        if (stream.isWriting == true)
        {
            stream.SendNext(transform.position);
            stream.SendNext(transform.rotation);
            stream.SendNext(characterReference.photonViewIdOfTheSeatCharIsUsing);
            stream.SendNext(characterReference.STATE);

        }
        else
        {
            this.characterNetworkPosition= (Vector3)stream.ReceiveNext();
            this.characterNetworkRotation= (Quaternion)stream.ReceiveNext();
            this.photonViewIdOfTheSeatCharIsUsingNetwork=(int)stream.ReceiveNext();
            this.networkPlayerState = (byte)stream.ReceiveNext();
        }
    }









    void OnDestroy()
    {

        if (photonView.isMine == true)
        {
            resetCharVars();
        }
    }
}
