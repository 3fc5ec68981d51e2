/*
 * Drives a networked car with Unity WheelColliders. On the owning client, a gas state becomes
 * front-wheel motor torque, rear-wheel brake torque, steering and an integer km/h speed; the gas
 * state is set from the keyboard in editor mode or by other code. Remote copies instead lerp
 * toward a pose and slip values received over Photon. Once the rear-left wheel has touched ground,
 * each physics step samples the ground hits of all four wheels, and these drive the surface and
 * drift sounds, smoke or dust, skid trails and sparks near gear thresholds. For a local driver,
 * sustained rear sideways slip above 100 km/h off terrain builds drift distance and coins. A
 * four-second cooldown ends the run, and a once-per-second timer raises the multipliers by
 * distance tier.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

// This import is for reflection mainly, so I can filter though TellenoProducts and return 
// different objects of class that inherits TellenoProduct
using System.Linq;
using System.Text;
// cheap hackers
using CodeStage.AntiCheat.ObscuredTypes;
using ArabicSupport;

/// <summary>
/// Photon-aware component. photonView.isMine decides whether this instance simulates the car or
/// only mirrors the state streamed by its owner.
/// </summary>
public class Car_Move : Photon.MonoBehaviour {

    
    /// <summary>
    /// Rear-wheel brake torque applied only in BRAKING_STATE; this large value effectively locks
    /// the rear wheels.
    /// </summary>
    private float brakeValue = 1000000000;

    // angle of wheel
    public float MaxAngle = 25;

    /// <summary>
    /// Possible values of GAS_STATE. They are compared in frontWheelDrive, in the editor input of
    /// FixedUpdate and in playEngineSound.
    /// </summary>
    [HideInInspector]
    public const int FLOORING_IT_STATE = 0;
    public const int BRAKING_STATE = 1;
    public const int IDLE_GAS_STATE = 2;
    public const int REVERSE_STATE = 3;

    [HideInInspector]
    public hagwallaNetworkManager networkManagerComponent;

    public bool frontWheelDriveCar = false;
    /// <summary>
    /// When true, setUpSounds switches the spark emitters off at start and FixedUpdate calls
    /// manageSparks.
    /// </summary>
    public bool rearWheelDriveCar = false;
    public Rigidbody carRigidbody;
    public GameObject FR_WheelTransform;
    public GameObject FL_WheelTransform;
    public GameObject RR_WheelTransform;
    public GameObject RL_WheelTransform;
    /// <summary>
    /// Reused out targets for GetWorldPose; only the rotation is copied onto the wheel meshes,
    /// never the position.
    /// </summary>
    Vector3 visualWheel_position = new Vector3();
    Quaternion visualWheel_rotation = new Quaternion();
    public WheelCollider FR_wheel;
    public WheelCollider FL_wheel;
    public WheelCollider RR_wheel;
    public WheelCollider RL_wheel;

    // only used for front wheel cars
  
    float incrementSpeed = 0.0f;
    // used for networking, setting and geting the values form the matterit photonstream"

    // here we lerp the position, so we have optimized posisiton updating on other machiens
    // does the same with the rotation, so we don't need to update the transform at the speed it's refreshed
    // in the photonstream
    [HideInInspector]
    Vector3 networkPosition = new Vector3();
    /// <summary>
    /// Target pose for remote copies, written by OnPhotonSerializeView and approached in Update; on
    /// the owner it only mirrors the last grounded transform.
    /// </summary>
    [HideInInspector]
    Quaternion networkRotation = new Quaternion();

    /// <summary>
    /// Applied to both front WheelColliders in frontWheelDrive; in editor mode it is set to -25, 0
    /// or 25.
    /// </summary>
    public float steerAngle = 0;
    public int GAS_STATE = 0;
    /// <summary>
    /// Speed in km/h, truncated to an integer by frontWheelDrive on the owner and taken from the
    /// stream on remote copies.
    /// </summary>
    public int currentSpeed = 0;

    /// <summary>
    /// Drift distance of the current run, held in the anti-cheat library's obscured float. Coins
    /// and multipliers read it, and checkDriftingCooldown sets it back to 0.
    /// </summary>
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat currentDistance = 0.0f;

    public GasTank carGasTankComponent;

    /// <summary>
    /// Ascending km/h thresholds filled by setUpGearRatio; used for engine pitch bands, spark
    /// windows and the reverse speed limit.
    /// </summary>
    int[] gears;


    // side ways friction
    WheelFrictionCurve sidewaysFriction_Rear;
    /// <summary>
    /// WheelFrictionCurve is a struct, so a wheel holds its own copy and every stiffness change
    /// must be assigned to the wheels again.
    /// </summary>
    WheelFrictionCurve sidewaysFriction_Front;
    /// <summary>
    /// Rear-left sideways slip must leave the range -0.4 to 0.4 before drift distance and coins
    /// start counting.
    /// </summary>
    private float sideWayPointStartCountingMax = 0.4f;
    private float sideWayPointStartCountingMin = -0.4f;
    /// <summary>
    /// Ground hits cached per physics step. On remote copies, RL sidewaysSlip and FL forwardSlip
    /// are overwritten from the network.
    /// </summary>
    private WheelHit RL_wheel_hit;
    private WheelHit RR_wheel_hit;
    private WheelHit FR_wheel_hit;
    private WheelHit FL_wheel_hit;

    //--------------------------------
    // audio things
    // --------------------------------

    public AudioSource engineSound;
    public AudioSource sideDriftSound;
    public AudioSource gravel;
    public AudioSource coinGainSound;
    /// <summary>
    /// Set by manageParticles from whether the front-right wheel's collider has the "Terrain" tag.
    /// It chooses gravel versus drift sound and dust versus smoke, and it blocks coin earning.
    /// </summary>
    private bool isTerrain = true;

    //--------------------------------
    // particle things
    // --------------------------------

    // the partical part of the drifting
    public ParticleSystem FR_particle;
    public ParticleSystem FL_particle;
    public ParticleSystem RR_particle;
    public ParticleSystem RL_particle;

    // sparks only from the rear wheels if they exist
    public ParticleSystem R_spark_particle;
    public ParticleSystem L_spark_particle;
    /// <summary>
    /// EmissionModule is a struct that writes through to the particle system it was read from, so
    /// each toggle first re-reads the target's emission.
    /// </summary>
    ParticleSystem.EmissionModule em;

    public Material smokeMat;
    public Material dustMat;

    // the skid tracks
    public TrailRenderer FR_skid;
    public TrailRenderer FL_skid;
    public TrailRenderer RR_skid;
    public TrailRenderer RL_skid;

    public Material street_skid;
    public Material desert_skid;

    /// <summary>
    /// Trail lifetime in seconds while skidding; a time of -1 is used to hide the trail.
    /// </summary>
    int skidLiveTime = 4;
    /// <summary>
    /// While true, driftingUpdate reloads both stiffness values from PlayerSettingsManager on every
    /// step.
    /// </summary>
    bool isAdjusitngSidewaySlip = false;
    /// <summary>
    /// True from the first qualifying drift step until the cooldown resets the run; manageGUIUpdate
    /// uses it to show or hide the distance dashboard.
    /// </summary>
    private bool distanceDrifting = false;

    // to fix flipping over
    public Quaternion fixFlip;
    /// <summary>
    /// Set at the end of Start; until then FixedUpdate skips wheel sampling, effects and input.
    /// </summary>
    private bool isReady = false;

    /// <summary>
    /// When true, FixedUpdate reads W, S, E, Q, A and D keys for the local driver.
    /// </summary>
    public bool isEditor = false;
    public Texture imageSetting;

    // These parameters are a refrence to other scripts attched to the game object
    public CarLightManager CarLightManagerInstance;
    private PlayerDriftManager playerDriftManager;

    public allCars_1 equippedCar;

	/// <summary>
	/// Gates GUI updates, coin and distance counting, drifting tweaks and editor input;
	/// resetCarMoveVars clears it.
	/// </summary>
	public bool hasLocalDriver = false;
    /// <summary>
    /// Hold the two networked slip values while GetGroundHit replaces the hit structs on remote
    /// copies.
    /// </summary>
    private float tempoSidwaySlip = 0.0f;
    private float tempoForwardSlip = 0.0f;
    /// <summary>
    /// Once the rear-left wheel has been grounded, wheel sampling and effects keep running every
    /// step even while airborne.
    /// </summary>
    private bool carLandedAlready = false;
    /// <summary>
    /// Set by playSound when rear-left sideways slip passes 0.25 in either direction off terrain;
    /// particleController uses it to emit smoke.
    /// </summary>
    private bool isDrifting = false;


    /// <summary>
    /// Seconds of non-drifting left before checkDriftingCooldown resets the run; restored to 4 on
    /// reset.
    /// </summary>
    private float driftTimer = 4f;
    /// <summary>
    /// Distance added per second while drifting; 10 is the base, and tiers raise it up to 640. The
    /// dashboard shows it divided by 10.
    /// </summary>
    private int driftMultiplier = 10;
    /// <summary>
    /// Coins earned per second of qualifying drift.
    /// </summary>
    private int coinMultiplier = 1;
    private float engineSoundPitchRatio = 0;
    /// <summary>
    /// Fractional coin accumulator; reaching 1 awards one coin and sets it back to 0, so any
    /// remainder is dropped.
    /// </summary>
    private float coinsHolder = 0f;
    /// <summary>
    /// Divisor from m/s velocity to engine pitch; outside FLOORING_IT_STATE the last band's value
    /// is reused.
    /// </summary>
    public float audioClipSpeed = 3.0f;

    public static bool isSettingOn = false;

    // for bug fix
    private bool firstSpwan = true;

    /// <summary>
    /// Requires an object named "Main Camera" that carries the network manager and drift manager.
    /// GameObject.Find returns null otherwise, and the GetComponent calls then throw.
    /// </summary>
    void Awake()
    {


        networkPosition = Vector3.zero;
        networkRotation = new Quaternion();

        GameObject mainCameraObj = GameObject.Find("Main Camera");

        networkManagerComponent = mainCameraObj.GetComponent<hagwallaNetworkManager>();
        playerDriftManager = mainCameraObj.GetComponent<PlayerDriftManager>();

        GAS_STATE = IDLE_GAS_STATE;
    }

    /// <summary>
    /// Order matters: wheel sampling waits for isReady, which is set only after sounds, gears,
    /// hidden skids and friction curves are ready.
    /// </summary>
    void Start () {
        setUpSounds();
        setUpGearRatio();

        // A trail time of -1 keeps all skid marks hidden until particleController enables them.
        FR_skid.time = -1;
        FL_skid.time = -1;
        RR_skid.time = -1;
        RL_skid.time = -1;

        GAS_STATE = IDLE_GAS_STATE;

        setUpSideWayFriction();
        // From here FixedUpdate begins sampling, and updateDriftScoreByMultiplier is then
        // scheduled once per second after a one-second delay.
        isReady = true;

        // make sure not to overkill this method 
        InvokeRepeating("updateDriftScoreByMultiplier", 1f, 1);

        // to fix car flip bug
        fixFlip = this.transform.rotation;

        // Load all crucila tuning
        if(photonView.isMine)
        {
            // Owner: takes the first equipped product whose type's base type is named like
            // allCars_1. If none matches, equippedCar is null, and frontWheelDrive reads its
            // maxSpeed when flooring.
            equippedCar = (allCars_1)(networkManagerComponent.userInformationComponent.userInformation.equipedProducts.Find((TellenoProduct element) =>
            {
                // Only the direct base type name is compared, so a class deriving from a subclass
                // of allCars_1 does not match.
                return element.GetType().BaseType.Name.Equals(typeof(allCars_1).Name);
            }));

        }else
        {
            // A remote copy learns the owner's car from the "equippedCar" ID in the owner's Photon
            // custom properties.
            ExitGames.Client.Photon.Hashtable carCustomProperty = photonView.owner.customProperties;
            if(carCustomProperty.ContainsKey("equippedCar"))
            {

                StringBuilder carIDForRemoteCarBuilder = new StringBuilder((string) carCustomProperty["equippedCar"]);

                TellenoProduct remoteCarProduct;
                // The ID is looked up in the local product list; if the key is missing,
                // equippedCar stays unset for this remote car.
                if (networkManagerComponent.userInformationComponent.products.pList.TryGetValue(
                    carIDForRemoteCarBuilder.ToString(), out remoteCarProduct))
                {
                    equippedCar = (allCars_1)remoteCarProduct;
                }
                else
                {
                    // no way to get known crucial info about the remote player info,
                }

            }
        }


       
    }

    /// <summary>
    /// On the owner, enable, disable and destroy all clear the driving state, so a reused car
    /// starts idle with no torque and no driver.
    /// </summary>
    void OnEnable()
    {
        
        if (photonView.isMine)
        {
            resetCarMoveVars();
        }
    }

    void OnDisable()
    {
        if (photonView.isMine)
        {
            resetCarMoveVars();
        }
    }

    void OnDestroy()
    {
        if (photonView.isMine)
        {
            resetCarMoveVars();
        }
    }


    /// <summary>
    /// Clears front motor torque and rear brake torque; steerAngle and the drift run state are left
    /// unchanged.
    /// </summary>
    private void resetCarMoveVars()
    {
        GAS_STATE = IDLE_GAS_STATE;
        incrementSpeed = 0;
        FR_wheel.motorTorque = 0;
        FL_wheel.motorTorque = 0;
        RR_wheel.brakeTorque = 0;
        RL_wheel.brakeTorque = 0;
        hasLocalDriver = false;
    }

    /// <summary>
    /// Starts the engine loop at once. Spark emitters start off because only manageSparks, run for
    /// rear-wheel cars, turns them on.
    /// </summary>
    void setUpSounds()
    {
        // engine 
        engineSound.playOnAwake = true;
        engineSound.Play();

        if (rearWheelDriveCar == true)
        {
            em = R_spark_particle.emission;
            em.enabled = false;

            em = L_spark_particle.emission;
            em.enabled = false;
        }
    }

    void setUpGearRatio()
    {
        // Thresholds in km/h: 25, 47, 75, 95 and 200. For example, gears[1] = 47 is also the
        // reverse speed limit.
        gears = new int[] { 25, 47 , 75, 95, 200};
    }

    /// <summary>
    /// Both axles share one curve shape: grip peaks at value 1 at slip 2 and falls to 0.5 at slip
    /// 3. Only the stiffness differs, and it is read from player settings.
    /// </summary>
    void setUpSideWayFriction()
    {
        sidewaysFriction_Rear.extremumSlip = 2f;
        sidewaysFriction_Rear.extremumValue = 1f;
        sidewaysFriction_Rear.asymptoteSlip = 3f;
        sidewaysFriction_Rear.asymptoteValue = .5f;
        sidewaysFriction_Rear.stiffness = PlayerSettingsManager.SideWayFriction_rear;

        sidewaysFriction_Front.extremumSlip = 2f;
        sidewaysFriction_Front.extremumValue = 1f;
        sidewaysFriction_Front.asymptoteSlip = 3f;
        sidewaysFriction_Front.asymptoteValue = .5f;
        sidewaysFriction_Front.stiffness = PlayerSettingsManager.SideWayFriction_front;

        RR_wheel.sidewaysFriction = sidewaysFriction_Rear;
        RL_wheel.sidewaysFriction = sidewaysFriction_Rear;
        FR_wheel.sidewaysFriction = sidewaysFriction_Front;
        FL_wheel.sidewaysFriction = sidewaysFriction_Front;

    }

    /// <summary>
    /// Runs each grounded step for the local driver and chooses stiffness from speed and rear-right
    /// sideways slip, then copies the curves onto all four wheels.
    /// </summary>
    void driftingUpdate()
    {
        // if you change the sleekness, adjust the values and keep them moving bitch


        // this case is true when the settings are adjusted in realtime
        if (isAdjusitngSidewaySlip == true)
        {

            sidewaysFriction_Rear.stiffness = PlayerSettingsManager.SideWayFriction_rear;
            sidewaysFriction_Front.stiffness = PlayerSettingsManager.SideWayFriction_front;

            RR_wheel.sidewaysFriction = sidewaysFriction_Rear;
            RL_wheel.sidewaysFriction = sidewaysFriction_Rear;
            FR_wheel.sidewaysFriction = sidewaysFriction_Front;
            FL_wheel.sidewaysFriction = sidewaysFriction_Front;
        }

        // Example: at 90 km/h with slip 0.1, the second branch gives rear 1 and front 0.6. At 130
        // km/h, or with slip beyond ±0.25, the settings values apply, so looser grip returns once
        // the car is already sliding.
        if (currentSpeed < 80 && RR_wheel_hit.sidewaysSlip < 0.25f && RR_wheel_hit.sidewaysSlip > -0.25f)
        {
            sidewaysFriction_Rear.stiffness = 1f;
            sidewaysFriction_Front.stiffness = 0.60f;

            RR_wheel.sidewaysFriction = sidewaysFriction_Rear;
            RL_wheel.sidewaysFriction = sidewaysFriction_Rear;
            FR_wheel.sidewaysFriction = sidewaysFriction_Front;
            FL_wheel.sidewaysFriction = sidewaysFriction_Front;
        }
        else if (currentSpeed < 120 && RR_wheel_hit.sidewaysSlip < 0.25f && RR_wheel_hit.sidewaysSlip > -0.25f)
        {
            sidewaysFriction_Rear.stiffness = 1f;
            sidewaysFriction_Front.stiffness = 0.6f;

            RR_wheel.sidewaysFriction = sidewaysFriction_Rear;
            RL_wheel.sidewaysFriction = sidewaysFriction_Rear;
            FR_wheel.sidewaysFriction = sidewaysFriction_Front;
            FL_wheel.sidewaysFriction = sidewaysFriction_Front;
        }
        else
        {
            sidewaysFriction_Rear.stiffness = PlayerSettingsManager.SideWayFriction_rear;
            sidewaysFriction_Front.stiffness = PlayerSettingsManager.SideWayFriction_front;
            
            RR_wheel.sidewaysFriction = sidewaysFriction_Rear;
            RL_wheel.sidewaysFriction = sidewaysFriction_Rear;
            FR_wheel.sidewaysFriction = sidewaysFriction_Front;
            FL_wheel.sidewaysFriction = sidewaysFriction_Front;
        }
    }

    public bool hasAlocalDriver()
    {
        return hasLocalDriver ? true : false;
    }

    /** NOte: this function is optimized so it saves 2 per frame 
     *  calls to GetGroundHits
     * */
    void FixedUpdate()
    {
        // Nothing here runs before Start finishes, but the drive and wheel-visual code below runs
        // regardless of isReady.
        if (isReady == true)
        {

            if (RL_wheel.isGrounded == true || carLandedAlready == true)
            {
                // local player can calculate the GetGroundHits directly
                if (photonView.isMine)
                {
                    // The owner reads all four hits straight from physics; these values are later
                    // streamed to other clients.
                    RL_wheel.GetGroundHit(out RL_wheel_hit);
                    RR_wheel.GetGroundHit(out RR_wheel_hit);
                    FR_wheel.GetGroundHit(out FR_wheel_hit);
                    FL_wheel.GetGroundHit(out FL_wheel_hit);
                }
                else
                {
                    //nonlocal player has not a chance, they must take carLandedAlready what the owner
                    // wrote on playstream

                    // store the calculated information, then override it, then place it back after we call all 
                    // wheel hits
                    tempoSidwaySlip = RL_wheel_hit.sidewaysSlip;
                    // Keeps the two slip values received in OnPhotonSerializeView, because the
                    // GetGroundHit calls below replace each hit struct and they are written back
                    // afterwards.
                    tempoForwardSlip = FL_wheel_hit.forwardSlip;

                    // now update all wheel hits
                    RL_wheel.GetGroundHit(out RL_wheel_hit);
                    RR_wheel.GetGroundHit(out RR_wheel_hit);
                    FR_wheel.GetGroundHit(out FR_wheel_hit);
                    FL_wheel.GetGroundHit(out FL_wheel_hit);

                    // bring back the original values for 
                    RL_wheel_hit.sidewaysSlip = tempoSidwaySlip;
                    FL_wheel_hit.forwardSlip = tempoForwardSlip;
                }
                // manage the particles
                manageParticles();

                // play sound
                playSound();

                // manage sparks, only if necessary
                if (rearWheelDriveCar == true)
                {
                    // Spark particles exist only for rear-wheel cars, so other cars skip this.
                    manageSparks();
                }
                carLandedAlready = true;
            }

			// 1- Check if player has the driving privilages
			if (hasLocalDriver == true)
            {
                // GUI, coins and friction tweaks run only while the rear-left wheel is grounded,
                // so jumps pause drift scoring.
                if (RL_wheel.isGrounded == true)
                {
                    manageGUIUpdate();
                    coins_and_distance();

                    // use only for drifting tweak in runtime
                    driftingUpdate();

                    // send data to other for manageing this car over standard network
                    networkPosition = this.transform.position;
                    networkRotation = this.transform.rotation;
                }

                // we use our own input contorls
                if (isEditor == true)
                {
                    // W floors it, S brakes and E reverses. Holding Q keeps whatever state was set
                    // before, and no key returns to idle; D and A steer to 25 and -25 degrees.
                    if (Input.GetKey(KeyCode.W))
                    {
                        GAS_STATE = FLOORING_IT_STATE;
                    }
                    else if (Input.GetKey(KeyCode.S))
                    {
                        GAS_STATE = BRAKING_STATE;
                    }
                    // reverse gear
                    else if (Input.GetKey(KeyCode.E))
                    {
                        GAS_STATE = REVERSE_STATE;
                    }
                    else if (!Input.GetKey(KeyCode.Q))
                    {
                        GAS_STATE = IDLE_GAS_STATE;
                    }

                    if (Input.GetKey(KeyCode.D))
                    {
                        steerAngle = 25;
                    }
                    else if (Input.GetKey(KeyCode.A))
                    {
                        steerAngle = -25;
                    }
                    else
                    {
                        steerAngle = 0;
                    }

                }
            }
			else
			{
				// assume the best
				GAS_STATE = IDLE_GAS_STATE;
			}
        }

		// The owner applies torque every physics step even without a driver, because GAS_STATE is
		// forced to idle in that case.
		if(photonView.isMine)
		{
            frontWheelDrive();
            carGasTankComponent.checkIfPlayerHasNoPetrol();
        }


		// update the transform of each tire from the fronWheelDrive wheel

		if (photonView.isMine)
		{
			// Only rotation is copied, so the wheel meshes turn and steer but keep their modelled
			// positions.
			FL_wheel.GetWorldPose(out visualWheel_position, out visualWheel_rotation);
			FL_WheelTransform.transform.rotation = visualWheel_rotation;

			FR_wheel.GetWorldPose(out visualWheel_position, out visualWheel_rotation);
			FR_WheelTransform.transform.rotation = visualWheel_rotation;

			RL_wheel.GetWorldPose(out visualWheel_position, out visualWheel_rotation);
			RL_WheelTransform.transform.rotation = visualWheel_rotation;

			RR_wheel.GetWorldPose(out visualWheel_position, out visualWheel_rotation);
			RR_WheelTransform.transform.rotation = visualWheel_rotation;



			// The owner's rigidbody must be simulated. Remote copies are made kinematic so only
			// the transform writes in Update move them.
			if (RR_wheel.attachedRigidbody.isKinematic == true)
			{
				RR_wheel.attachedRigidbody.isKinematic = false;
			}
		}
		else
		{
			// This fixes a bug on android where a car would drive in reverse when you move
			// catch ray for remote player, will unify a way to make it work better later on
			if (RR_wheel.attachedRigidbody.isKinematic == false)
			{
				RR_wheel.attachedRigidbody.isKinematic = true;
			}

		}

    }


    /// <summary>
    /// Motor torque goes only to the front wheels and brake torque only to the rear ones. The
    /// method also applies steering and recomputes currentSpeed every call.
    /// </summary>
    void frontWheelDrive()
    {
        //-------------------------------
        // MOTOR
        //-------------------------------
        if (GAS_STATE == FLOORING_IT_STATE)
        {
            // The speed cap comes from the equipped car; above it, all torque is cleared and the
            // car coasts.
            if (currentSpeed <= equippedCar.maxSpeed)
            {
                // Torque is written only when both front wheels are grounded; otherwise the
                // previous torque value stays on the colliders.
                if (FR_wheel.isGrounded == true && FL_wheel.isGrounded == true)
                {
                    // Inside FixedUpdate, Time.deltaTime returns the fixed step. For example, 0.02
                    // × acceleration 5000 gives 100 N·m, recomputed each step and not summed.
                    incrementSpeed = Time.deltaTime * equippedCar.acceleration;
                    FR_wheel.motorTorque = incrementSpeed;
                    FL_wheel.motorTorque = incrementSpeed;
                }


                RR_wheel.brakeTorque = 0;
                RL_wheel.brakeTorque = 0;
            }
            else
            {
                incrementSpeed = 0;
                FR_wheel.motorTorque = 0;
                FL_wheel.motorTorque = 0;
                RR_wheel.brakeTorque = 0;
                RL_wheel.brakeTorque = 0;
            }

            CarLightManagerInstance.isBrakeOn = false;
            CarLightManagerInstance.isReverseOn = false;
        }
        else if (GAS_STATE == REVERSE_STATE)
        {
            // Reverse drives with a fixed -100 torque only below gears[1] = 47 km/h; at or above
            // it, torque is cleared.
            if (currentSpeed < gears[1])
            {
                if (FR_wheel.isGrounded == true && FL_wheel.isGrounded == true)
                {
                    incrementSpeed = -100;
                    FR_wheel.motorTorque = incrementSpeed;
                    FL_wheel.motorTorque = incrementSpeed;
                }

                RR_wheel.brakeTorque = 0;
                RL_wheel.brakeTorque = 0;
            }
            else
            {
                incrementSpeed = 0;
                FR_wheel.motorTorque = 0;
                FL_wheel.motorTorque = 0;
                RR_wheel.brakeTorque = 0;
                RL_wheel.brakeTorque = 0;
            }

            CarLightManagerInstance.isBrakeOn = false;
            CarLightManagerInstance.isReverseOn = true;
        }
        else if (GAS_STATE == BRAKING_STATE)
        {
            // Braking also zeroes front motor torque, and the light manager shows brake lights.
            RR_wheel.brakeTorque = brakeValue;
            RL_wheel.brakeTorque = brakeValue;
            FR_wheel.motorTorque = 0;
            FL_wheel.motorTorque = 0;

            incrementSpeed = 0;

            CarLightManagerInstance.isBrakeOn = true;
            CarLightManagerInstance.isReverseOn = false;
        }
        else if (GAS_STATE == IDLE_GAS_STATE)
        {
            // Idle removes motor torque but leaves the rear brake torque as it was; the next
            // flooring or reverse step clears it.
            FR_wheel.motorTorque = 0;
            FL_wheel.motorTorque = 0;

            // release to accelerate
            incrementSpeed = 0;

            CarLightManagerInstance.isBrakeOn = false;
            CarLightManagerInstance.isReverseOn = false;
        }

        FR_wheel.steerAngle = steerAngle;
        FL_wheel.steerAngle = steerAngle;
        // Rigidbody speed in m/s × 3.6 gives km/h. For example, 20.9 m/s gives 75.24, which is
        // truncated to 75.
        currentSpeed = (int)(FR_wheel.attachedRigidbody.velocity.magnitude * 3.6f);
    }


    /// <summary>
    /// Sparks fire in the 4 km/h just below each gear threshold, with both ends exclusive. For
    /// example, at 43 km/h, 42 &lt; 43 &lt; 47 holds and sparks show; at exactly 47 they do not.
    /// </summary>
    void manageSparks()
    {
        bool trigger = false;
        // NOTE: all these computations contribute to the effect, tweak them, dude.
        if ((gears[0] - 5) < currentSpeed && currentSpeed < gears[0])
        {
            trigger = true;
        }
        else if ((gears[1] - 5) < currentSpeed && currentSpeed < gears[1])
        {
            trigger = true;
        }
        else if ((gears[2] - 5) < currentSpeed && currentSpeed < gears[2])
        {
            trigger = true;
        }
        else if ((gears[3] - 5) < currentSpeed && currentSpeed < gears[3])
        {
            trigger = true;
        }
        else if ((gears[4] - 5) < currentSpeed && currentSpeed < gears[4])
        {
            trigger = true;
        }
        else
        {
            trigger = false;
        }


        if (trigger == true)
        {
            em = R_spark_particle.emission;
            em.enabled = true;

            em = L_spark_particle.emission;
            em.enabled = true;
        }
        else
        {
            em = R_spark_particle.emission;
            em.enabled = false;

            em = L_spark_particle.emission;
            em.enabled = false;
        }
    }

    /// <summary>
    /// Runs only when the front-right wheel touches a collider. Off terrain, it swaps gravel for
    /// drift sound on rear-left slip beyond ±0.25; on terrain, it plays gravel and stops drifting.
    /// </summary>
    void playSound()
    {
        if (FR_wheel_hit.collider != null)
        {

            // determine terrain
            if (isTerrain == false)
            {
                // stop the surface sound
                if(gravel.isPlaying == true)
                {
                    gravel.Stop();
                }

                if (RL_wheel_hit.sidewaysSlip > 0.25f || RL_wheel_hit.sidewaysSlip < -0.25f)
                {
                    if (sideDriftSound.isPlaying == false)
                    {
                        sideDriftSound.Play();
                    }

                    // Pitch is re-randomised every physics step while sliding, which makes the
                    // screech waver.
                    sideDriftSound.pitch = UnityEngine.Random.Range(0.75f, 1.35f);
                    isDrifting = true;
                }
                else
                {
                    if (sideDriftSound.isPlaying == true)
                    {
                        sideDriftSound.Stop();
                    }
                    isDrifting = false;
                }

            }
            else
            {

                if (sideDriftSound.isPlaying == true)
                {
                    sideDriftSound.Stop();
                    isDrifting = false;
                }

                if(gravel.isPlaying == false)
                {
                    gravel.Play();

                }


            }

            playEngineSound();

        }
    }


    /// <summary>
    /// While flooring, the divisor steps up with each gear band. For example, 60 km/h (16.7 m/s) is
    /// under 75, so it divides by 9 for a ratio of 1.85. At 200 km/h or more, no band matches and
    /// the previous ratio stays.
    /// </summary>
    private void playEngineSound()
    {

        if (GAS_STATE == FLOORING_IT_STATE)
        {


            if (currentSpeed < gears[0])
            {
                audioClipSpeed = 3;
                engineSoundPitchRatio = carRigidbody.velocity.magnitude / audioClipSpeed;
            }
            else if (currentSpeed < gears[1])
            {
                audioClipSpeed = 6;
                engineSoundPitchRatio = carRigidbody.velocity.magnitude / audioClipSpeed;
            }
            else if (currentSpeed < gears[2])
            {
                audioClipSpeed = 9;
                engineSoundPitchRatio = carRigidbody.velocity.magnitude / audioClipSpeed;
            }
            else if (currentSpeed < gears[3])
            {
                audioClipSpeed = 12;
                engineSoundPitchRatio = carRigidbody.velocity.magnitude / audioClipSpeed;
            }
            else if (currentSpeed < gears[4])
            {
                audioClipSpeed = 15;
                engineSoundPitchRatio = carRigidbody.velocity.magnitude / audioClipSpeed;
            }
        }
        else
        {
            // Braking, idle and reverse reuse the last divisor, so pitch falls smoothly with
            // speed.
            engineSoundPitchRatio = carRigidbody.velocity.magnitude / audioClipSpeed;
        }

        // Clamped between 0.4 and 3.7; for example, a stationary car idles at 0.4.
        engineSound.pitch = Mathf.Clamp(engineSoundPitchRatio, 0.4f, 3.7f);
    }


    // manage to add smoke to class of smoke materials if you need this later
    void manageParticles()
    {
        // The surface type for all four wheels is decided from the front-right wheel only.
        if (FR_wheel_hit.collider != null)
        {
            // determin terrain
            if (FR_wheel_hit.collider.CompareTag("Terrain"))
            {
                isTerrain = true;
            }
            else
            {
                isTerrain = false;
            }

            particleController(FR_wheel, FR_particle, FR_skid);
            particleController(FL_wheel, FL_particle, FL_skid);
            particleController(RR_wheel, RR_particle, RR_skid);
            particleController(RL_wheel, RL_particle, RL_skid);
        }
    }

    /** This function controls the manners of each partical
     * in terms of wheel being grounded
     * 
     * Terrain or a path
     * Sliding or not
     * 
     * by owner or a remote player, these are all important to 0 4 the fuck out
     * */
    private void particleController(WheelCollider wheel, ParticleSystem patricle, TrailRenderer skid)
    {
        // wheel touching the road ?
        // just optimize boss, i mean it
        if (wheel.isGrounded == false)
        {
            // An airborne wheel emits nothing, and its trail time of -1 hides the skid.
            em = patricle.emission;
            em.enabled = false;
            skid.time = -1;
        }
        // on street
        else
        {
            if (isTerrain == false)
            {
                // On street, smoke and street skids appear only while drifting above 10 km/h; the
                // material is reassigned on each such step.
                if (isDrifting == true && currentSpeed > 10)
                {
                    patricle.GetComponent<Renderer>().material = smokeMat;
                    skid.material = street_skid;
                    em = patricle.emission;
                    em.enabled = true;
                    skid.time = skidLiveTime;
                }
                else
                {
                    em = patricle.emission;
                    em.enabled = false;
                    skid.time = -1;
                }
            }
            // terrain
            else
            {
                // On terrain, dust and desert skids appear whenever the speed is above 10 km/h,
                // whether or not the car is sliding.
                if (currentSpeed > 10)
                {
                    patricle.GetComponent<Renderer>().material = dustMat;
                    skid.material = desert_skid;
                    em = patricle.emission;
                    em.enabled = true;
                    skid.time = skidLiveTime;
                }
                else
                {
                    em = patricle.emission;
                    em.enabled = false;
                    skid.time = -1;
                }
            }
        }


    }



    /// <summary>
    /// A step qualifies when the timer is positive, speed is above 100 km/h, the surface is off
    /// terrain and rear-left slip is outside ±0.4. Qualifying steps add coins and distance and
    /// leave the timer untouched; other steps mostly count the timer down.
    /// </summary>
    void coins_and_distance()
    {
        if (hasLocalDriver == true)
        {
            if (driftTimer > 0 && currentSpeed > 100f && isTerrain == false)
            {
                if (RL_wheel_hit.sidewaysSlip > sideWayPointStartCountingMax ||
                    RL_wheel_hit.sidewaysSlip < sideWayPointStartCountingMin)
                {
                    if (currentDistance > 10)
                    {
                        // Example: with coinMultiplier 2 and a 0.02 s step, 0.04 is added per
                        // step; 25 steps reach 1, which gives 2 coins per second.
                        coinsHolder += coinMultiplier * Time.deltaTime;
                    }
                    else
                    {
                        coinsHolder += coinMultiplier * Time.deltaTime;
                    }

                    if (coinsHolder >= 1)
                    {

                        coinGainSound.Play();
                        networkManagerComponent.userInformationComponent.userInformation.coin++;
                        networkManagerComponent.userInformationComponent.userInformation.coinSession++;
                        coinsHolder = 0;

                    }

                    if (!distanceDrifting)
                    {

                        distanceDrifting = true;

                    }

                    // At the base multiplier of 10, distance grows 10 units per second;
                    // playerDriftManager keeps the best run.
                    currentDistance += driftMultiplier * Time.deltaTime;

                    if (currentDistance > playerDriftManager.distance)
                    {
                        playerDriftManager.distance = currentDistance;
                    }

                    checkDriftingCooldown();

                }
                else
                {
                    // side ways slip is less than the required to show agreesiveness
                    // wake up the user for faster acceleration
                    if (currentSpeed > 110f && currentSpeed < 140f)
                    {
                        // True during the first second of each ten-second window. For example,
                        // 40.5 % 10 = 0.5 shows the hint, and 31.4 does not; alpha is reset to 1
                        // each step in that second and then fades over one second.
                        if (Time.time % 10f < 1)
                        {
                            playerDriftManager.motivationStartDrift
                                .canvasRenderer.SetAlpha(1);

                            playerDriftManager.motivationStartDrift.CrossFadeAlpha(
                                0, 1, true);
                        }

                        // In the 110–140 km/h band without slip, the timer does not decrease, so
                        // the run survives.
                        checkDriftingCooldown();
                    }
                    else
                    {
                        checkDriftingCooldown();

                        driftTimer -= Time.deltaTime;
                    }
                }
            }
            else
            {
                // Below 100 km/h, on terrain or with the timer used up, the timer runs down. Once
                // it is negative, checkDriftingCooldown resets the run.
                driftTimer -= Time.deltaTime;
                checkDriftingCooldown();
            }
        }
    }

    /// <summary>
    /// The dashboard is turned on only once a tier has raised driftMultiplier above 10, and it is
    /// hidden again when the run ends.
    /// </summary>
    void manageGUIUpdate()
    {
        if (hasLocalDriver == true)
        {
            if (distanceDrifting == true)
            {
                if (driftMultiplier > 10)
                {

                    if (networkManagerComponent.driftDistanceDashboard.activeSelf == false)
                    {
                        networkManagerComponent.driftDistanceDashboard.SetActive(true);

                    }


                    // Integer division: 80 shows as 8 and 20 shows as 2.
                    playerDriftManager.driftDistanceMultipler.text = (driftMultiplier / 10).ToString();
                    playerDriftManager.driftDistance.text = currentDistance.ToString("0");


                }
                else
                {

                    playerDriftManager.driftDistance.text = currentDistance.ToString("0");

                }
            }
            else
            {

                if (networkManagerComponent.driftDistanceDashboard.activeSelf == true)
                {
                    networkManagerComponent.driftDistanceDashboard.SetActive(false);

                }
            }
        }
    }

    // I could probably impement a function by using statistic library, but fine as it is, lol
    void checkDriftingCooldown()
    {

        // Resets distance, both multipliers and the four-second timer; the next qualifying drift
        // starts a new run at base values.
        if (driftTimer < 0f)
        {
            distanceDrifting = false;
            currentDistance = 0f;
            driftMultiplier = 10;
            coinMultiplier = 1;
            driftTimer = 4f;

        }

    }

    /// <summary>
    /// Called once per second. Distances above 10, 100, 1,000, 10,000, 100,000 and 1,000,000 give
    /// drift/coin multipliers of 20/1, 40/2, 80/3, 160/4, 320/5 and 640/6. At 10 or below, nothing
    /// changes.
    /// </summary>
    void updateDriftScoreByMultiplier()
    {
        if (currentDistance > 1000000)
        {

            multiplierAdjuster(640, 6);

        }
        else if (currentDistance > 100000)
        {
            multiplierAdjuster(320, 5);

        }
        else if (currentDistance > 10000)
        {
            multiplierAdjuster(160, 4);

        }
        else if (currentDistance > 1000)
        {
            multiplierAdjuster(80, 3);

        }
        else if (currentDistance > 100)
        {
            multiplierAdjuster(40, 2);

        }
        else if (currentDistance > 10)
        {
            multiplierAdjuster(20, 1);

        }
    }

    void multiplierAdjuster(int driftMultiplierSent, int coinMultiplierSent)
    {

        // The praise flash and scale pop appear only when the tier changes, and never for the
        // first tier, 20.
        if (driftMultiplier != driftMultiplierSent && driftMultiplierSent != 20)
        {

            playerDriftManager.motivationGoodJob.canvasRenderer.SetAlpha(1);
            playerDriftManager.motivationGoodJob.CrossFadeAlpha(
                0, 1, true);

            playerDriftManager.driftMultiplayerTransform.localScale = new Vector3(1.4f, 1.4f, 1f);
        }

        driftMultiplier = driftMultiplierSent;
        coinMultiplier = coinMultiplierSent;
    }

    /// <summary>
    /// Only remote copies act here. The owner's transform comes from physics.
    /// </summary>
    void Update()
    {

        if (photonView.isMine == true)
        {

        }
        else
        {


            // On the first frame, the targets are set to the current pose so the car does not lerp
            // toward the zero defaults before any stream data arrives.
            if (firstSpwan == true)
            {
                networkPosition = transform.position;
                networkRotation = transform.rotation;
                firstSpwan = false;
            }
            else
            {
                // Moves 10% of the remaining gap each frame, so updates are smoothed but the rate
                // depends on frame rate.
                transform.position = Vector3.Lerp(transform.position, networkPosition, 0.1f);
                transform.rotation = Quaternion.Lerp(transform.rotation, networkRotation, 0.1f);
            }

            // Spins the wheel meshes about their local x axis at currentSpeed × 100 degrees per
            // second; for example, 60 km/h gives 6000.
            FL_WheelTransform.transform.Rotate(Vector3.right * Time.deltaTime * (currentSpeed * 100));
            FR_WheelTransform.transform.Rotate(Vector3.right * Time.deltaTime * (currentSpeed * 100));
            RL_WheelTransform.transform.Rotate(Vector3.right * Time.deltaTime * (currentSpeed * 100));
            RR_WheelTransform.transform.Rotate(Vector3.right * Time.deltaTime * (currentSpeed * 100));
        }
    }

    /// <summary>
    /// The writer and reader must keep the same order and types: position, rotation, two slips, int
    /// speed, two steer angles, then three light flags. Any change must be made on both sides.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(this.transform.position);
            stream.SendNext(this.transform.rotation);


            stream.SendNext(RL_wheel_hit.sidewaysSlip);
            stream.SendNext(FL_wheel_hit.forwardSlip);
            stream.SendNext(currentSpeed);
            stream.SendNext(FR_wheel.steerAngle);
            stream.SendNext(FL_wheel.steerAngle);


            stream.SendNext(CarLightManagerInstance.isBrakeOn);
            stream.SendNext(CarLightManagerInstance.isReverseOn);
            stream.SendNext(CarLightManagerInstance.startFlashing);


        }
        else
        {

            networkPosition = (Vector3)stream.ReceiveNext();
            networkRotation = (Quaternion)stream.ReceiveNext();

            RL_wheel_hit.sidewaysSlip = (float)stream.ReceiveNext();
            FL_wheel_hit.forwardSlip = (float)stream.ReceiveNext();
            currentSpeed = (int)stream.ReceiveNext();
            FR_wheel.steerAngle = (float)stream.ReceiveNext();
            FL_wheel.steerAngle = (float)stream.ReceiveNext();

            // Updates the front wheel meshes right away from the steer angles just received.
            FL_wheel.GetWorldPose(out visualWheel_position, out visualWheel_rotation);
            FL_WheelTransform.transform.rotation = visualWheel_rotation;

            FR_wheel.GetWorldPose(out visualWheel_position, out visualWheel_rotation);
            FR_WheelTransform.transform.rotation = visualWheel_rotation;

            CarLightManagerInstance.isBrakeOn = (bool)stream.ReceiveNext();
            CarLightManagerInstance.isReverseOn = (bool)stream.ReceiveNext();
            CarLightManagerInstance.startFlashing = (bool)stream.ReceiveNext();
        }
    }
}
