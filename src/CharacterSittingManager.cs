/*
 * Handles the sit, stand and shuffle GUI events for the local player's character through the
 * network manager's character component. Sitting works only from the idle animation and enters the
 * relaxing state, standing returns to on-foot idle, and shuffling cycles the pose 1→2→3→1.
 */
using UnityEngine;

public class CharacterSittingManager : MonoBehaviour {

    public hagwallaNetworkManager networkManagerComponent;
    /// <summary>
    /// Current sitting pose from 1 to 3; standing resets it to 1, so the first shuffle after
    /// sitting plays pose 2.
    /// </summary>
    private byte currentSitPosistion = 1;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Presses during any animation other than idle are ignored.
    /// </summary>
    public void sitGuiEvent()
    {
        if (networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.getNameOfCurrentlyPlayingAnimation().Equals(animationNames.idle()))
        {
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE = networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_RELAXING_STATE;
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.goToThisAnimation(
                animationNames.sitting_idle_1());
        }
    }

    public void standGuiEvent()
    {
        // Acts only from the relaxing state, so a stand press while on foot does nothing.
        if (networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE == networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_RELAXING_STATE)
        {
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE = networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_ON_FOOT_STATE;
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.goToThisAnimation(animationNames.idle());

            currentSitPosistion = 1;
        }
    }

    /// <summary>
    /// Does not check STATE; it plays the next sitting animation whenever it is pressed.
    /// </summary>
    public void shuffleSitGuiEvent()
    {
        currentSitPosistion++;
        if (currentSitPosistion > 3) { currentSitPosistion = 1; }

        if (currentSitPosistion == 1)
        {
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.goToThisAnimation(
                animationNames.sitting_idle_1());
        }
        if (currentSitPosistion == 2)
        {
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.goToThisAnimation(
                animationNames.sitting_idle_2());
        }
        if (currentSitPosistion == 3)
        {
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.goToThisAnimation(
                animationNames.Male_Sitting_Pose());
        }
    

}
}
