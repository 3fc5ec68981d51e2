/*
 * Holds a player character's profile values, movement state and allowed animation names. It
 * forwards animation requests to TellenoCharAnimation after checking them against that list. Awake
 * looks up the scene's camera object by name and its network manager. CharacterController hits
 * keep the terrain flag current for other components, such as the footstep sound.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class TellenoCharacter : MonoBehaviour
{

	public hagwallaNetworkManager networkManagerComponent;	

    /// <summary>
    /// State codes stored in STATE; TellenoJoystick shows its joystick only while STATE equals the
    /// on-foot code.
    /// </summary>
    public readonly byte CHARACTER_ON_FOOT_STATE = 0;
    public readonly byte CHARACTER_DRIVING_STATE = 1;
    public readonly byte CHARACTER_PASSENGER_STATE = 2;
    public readonly byte CHARACTER_RELAXING_STATE = 3;
    public readonly byte CHARACTER_TRANSITION_STATE = 4;
	
	/// <summary>
	/// Runs when Unity creates the component, before Awake, so these defaults hold on every
	/// instance; animationList holds the same 14 names that TellenoCharAnimation ranks.
	/// </summary>
	public TellenoCharacter() {
		username = "SemiTransperent";
		health = 100;
		speed = 3;
		rotationSpeed = 360;
		level = 0;
		STATE = CHARACTER_ON_FOOT_STATE;

		animationList = new string[14];
		animationList[0] = animationNames.idle();
		animationList[1] = animationNames.walking();
		animationList[2] = animationNames.running();
		animationList[3] = animationNames.run_to_stop();
		animationList[4] = animationNames.running_backward();
		animationList[5] = animationNames.jump_backward();
		animationList[6] = animationNames.jump();
		animationList[7] = animationNames.jump_1();
		animationList[8] = animationNames.jumping();
		animationList[9] = animationNames.driving();
		animationList[10] = animationNames.sitting_idle();
		animationList[11] = animationNames.sitting_idle_1();
		animationList[12] = animationNames.sitting_idle_2();
		animationList[13] = animationNames.Male_Sitting_Pose();
	}
    
	public string username { get; set; }
	public int health { get; set; }
	public int speed { get; set; }
	public int rotationSpeed { get; set; }
	public int level { get; set; }
    public byte STATE { get; set; }
    public string[] animationList { get; set; }

	public int photonViewIdOfTheSeatCharIsUsing;
	
	[HideInInspector]
	public carSeatIdentifier carSeatIdentifierRef;
	
	public GameObject currentSeatGameobject { get; set; }
	public GameObject currentSeatGameobjectChild { get; set; }//this is used for block view mode

	public TellenoCharAnimation AnimationClass; //animation and soun of the Character

	public CharacterController TellenoCharacterController; //character controller
	
	public charController charControllerComponent;		//the attached charactercontroller's reference
	public GameObject mainCamera;	//Only one mainCamera
	
	public bool onTerrain;

	void Awake() {
		// Needs an object named exactly "Main Camera" that carries hagwallaNetworkManager; if no
		// such object exists, the GetComponent call throws.
		mainCamera = GameObject.Find("Main Camera");
        networkManagerComponent = mainCamera.GetComponent<hagwallaNetworkManager>();
	}
	

	public override string ToString() {
		return "username: " + username
			+ "\nHealth: " + health
			+ "\nSpeed: " + speed
			+ "\nLevel: " + level
			+ "\nRotation Speed: " + rotationSpeed
			+ "\nCharachter Animation: \n " + getAnimationListAsString()
			+ "\nState: " + STATE;
	}

	public string getAnimationListAsString() {
		string returnedString = string.Empty;
		foreach (string aString in animationList) {
			returnedString += aString + "\n";
		}
		return returnedString;
	}

	public void animate(string animationName) {
		if (CanAnimate (animationName)) {
			AnimationClass.play(animationName);
		}
	}
	
	private bool CanAnimate(string animationName) {
		// Exact, case-sensitive match against the 14 names; animate ignores any other name.
		for (int i = 0; i < animationList.Length; i++) {
			if(animationList[i].Equals(animationName)) {
				return true;
			}
		}
		return false;
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Set by the latest collider hit, so touching any object not tagged Terrain, even a wall,
		// clears it.
		if (hit.gameObject.CompareTag ("Terrain"))
		{
			onTerrain = true;
		}else {
			onTerrain = false;
		}
	}
}
