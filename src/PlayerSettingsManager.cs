/*
 * Draws an in-game settings window with immediate-mode GUI and applies its choices to audio,
 * camera, wheel friction and quality level. FixedUpdate shows a settings button GameObject only
 * while the player is in a room, spawned, and no full-screen window is open. showSettingsGuiEvent
 * flips the static isSettingOn flag that OnGUI checks. OnGUI draws the main panel or one of three
 * sub-panels, picked by mode flags that the main buttons set and each back button clears. Awake
 * must run first, since it sizes every rectangle from the screen, sets font sizes and applies the
 * starting quality.
 */
using UnityEngine;
using ExitGames.UtilityScripts;
using UnityEngine.SceneManagement;
using UnityEngine.Events;


public class PlayerSettingsManager : Photon.MonoBehaviour
{
	
	#region quality variable

	/// <summary>
	/// QUALITY_STATE and SHADOW_QUALITY_STATE hold these codes, and changeQuality combines the two
	/// into one quality level.
	/// </summary>
	private const int LOW_QUALITY = 0;
	private const int HIGH_QUALITY = 1;

	private const int SHADOW_ON = 0;
	private const int SHADOW_OFF = 1;


	#endregion
	/// <summary>
	/// These display texts are copied from hagwallah_strings once, when the instance is created.
	/// </summary>
	string settingsInArabicTitle = hagwallah_strings.settingString;
	string settingsAdjustCarButton = hagwallah_strings.changeHandlingString;
	string settingsAdjustingCamera = hagwallah_strings.cameraString;
	string settingAdjustQuality = hagwallah_strings.settingAdjustQuality;
	string settingPictureQualityString = hagwallah_strings.settingPictureQualityString;
	string settingShadowQualityString = hagwallah_strings.settingShadowQualityString;
	string settingMotionBlur = hagwallah_strings.settingMotionBlur;
	string settingExitButton = hagwallah_strings.mainPageString;
	string settingFrontWheelAdjust = hagwallah_strings.frontString;
	string settingRearWheelAdjust = hagwallah_strings.rearString;
	string settingCameraDistanceAdjust = hagwallah_strings.distanceString;
	string settingCameraHeightAdjust = hagwallah_strings.heightString;
    string settingBackButton = hagwallah_strings.backString;
	public hagwallaNetworkManager networkManager;

	public GUISkin car_gui_skin;

	public Texture imageSetting;
	Rect guiSetting_BoxRec;
	Rect guiSetting_adjustQualityButton;
	Rect guiSetting_exit;

	Rect guiSetting_adjustCarSideWaysSlip;
	Rect guiSetting_adjustCameraView;
	Rect guiSetting_frontSlipSlider;
	Rect guiSetting_rearSlipSlider;
	Rect guiSetting_adjust_BackButton;
	Rect guiSetting_adjust_top_lable;
	Rect guiSetting_adjust_middle_lable;
	Rect guiSetting_adjust_bottom_lable;

	/// <summary>
	/// Sub-panel mode flags; OnGUI shows the main panel only while all three are false, and checks
	/// them in this order if more than one is set.
	/// </summary>
	bool isAdjusitngSidewaySlip;
	bool isAdjustingCameraViewAngle;
	bool isAdjustingQualityAndShadow;

	/// <summary>
	/// Static, so the open state is shared by every instance and keeps its value across scene
	/// loads.
	/// </summary>
	public static bool isSettingOn = false;

	/// <summary>
	/// Wheel friction values edited by sliders in the range 0.25 to 1; Awake resets both to 0.5.
	/// </summary>
	public static float SideWayFriction_front;
	public static float SideWayFriction_rear;


	public Texture2D soundOn_image;
	public Texture2D soundMute_image;
	private Rect guiSetting_muteSound_Rect;
	/// <summary>
	/// Holds SOUND_ON_STATE or SOUND_MUTE_STATE and picks which icon the mute button shows.
	/// </summary>
	private int SOUND_STATE;
	private int SOUND_ON_STATE = 0;
	private int SOUND_MUTE_STATE = 1;

	private void Start()
	{
	}
	private void FixedUpdate()
	{
		// The button is shown only when all three conditions hold and hidden otherwise; SetActive
		// is called only when the state differs.
		if (PhotonNetwork.room != null && hagwallaNetworkManager.playerSpwaned && hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode == false)
		{
			if (GameObjectExtensions.GetActive(settingsButton) == false)
			{
				settingsButton.SetActive(true);
			}

		}
		else
		{
			if (GameObjectExtensions.GetActive(settingsButton) == true)
			{
				settingsButton.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Toggles the settings window; both branches clear the player list window flag, so that window
	/// is not left showing with this one.
	/// </summary>
	public void showSettingsGuiEvent()
	{


		if (isSettingOn == false)
		{
			isSettingOn = true;
			HagwallahPlayerList.isWindowVisible = false;

		}
		else
		{
			isSettingOn = false;
			HagwallahPlayerList.isWindowVisible = false;

		}

	}

	/// <summary>
	/// Rectangles are fractions of the screen size read here, so they do not follow a later
	/// resolution change. At 1920x1080 the panel box sits at 480,270 with size 960x540.
	/// </summary>
	private void Awake()
	{
		guiSetting_BoxRec.x = Screen.width / 4f;
		guiSetting_BoxRec.y = Screen.height / 4f;
		guiSetting_BoxRec.width = Screen.width / 2f;
		guiSetting_BoxRec.height = Screen.height / 2f;

		guiSetting_adjustCameraView.x = Screen.width / 2.85f;
		guiSetting_adjustCameraView.y = Screen.height / 3.2f;
		guiSetting_adjustCameraView.width = Screen.width * 0.14f;
		guiSetting_adjustCameraView.height = Screen.height * 0.075f;

		guiSetting_adjustCarSideWaysSlip.x = Screen.width / 1.95f;
		guiSetting_adjustCarSideWaysSlip.y = Screen.height / 3.2f;
		guiSetting_adjustCarSideWaysSlip.width = Screen.width * 0.14f;
		guiSetting_adjustCarSideWaysSlip.height = Screen.height * 0.075f;

		guiSetting_adjustQualityButton.x = Screen.width / 1.95f;
		guiSetting_adjustQualityButton.y = Screen.height / 2.5f;
		guiSetting_adjustQualityButton.width = Screen.width * 0.14f;
		guiSetting_adjustQualityButton.height = Screen.height * 0.075f;

		guiSetting_exit.x = Screen.width / 2.85f;
		guiSetting_exit.y = Screen.height / 2.5f;
		guiSetting_exit.width = Screen.width * 0.14f;
		guiSetting_exit.height = Screen.height * 0.075f;


		guiSetting_adjust_top_lable.x = Screen.width / 1.75f;
		guiSetting_adjust_top_lable.y = Screen.height / 3.2f;
		guiSetting_adjust_top_lable.width = Screen.width * 0.15f;
		guiSetting_adjust_top_lable.height = Screen.height * 0.1f;

		guiSetting_frontSlipSlider.x = Screen.width / 3.5f;
		guiSetting_frontSlipSlider.y = Screen.height / 3.2f;
		// These are integer divisions, so at a height of 1080 the slider height is 1080 / 20 = 54
		// pixels.
		guiSetting_frontSlipSlider.width = Screen.width / 3;
		guiSetting_frontSlipSlider.height = Screen.height / 20;

		guiSetting_adjust_middle_lable.x = Screen.width / 1.75f;
		guiSetting_adjust_middle_lable.y = Screen.height / 2.6f;
		guiSetting_adjust_middle_lable.width = Screen.width * 0.15f;
		guiSetting_adjust_middle_lable.height = Screen.height * 0.1f;

		guiSetting_adjust_bottom_lable.x = Screen.width / 1.75f;
		guiSetting_adjust_bottom_lable.y = Screen.height / 2.2f;
		guiSetting_adjust_bottom_lable.width = Screen.width * 0.15f;
		guiSetting_adjust_bottom_lable.height = Screen.height * 0.1f;

		guiSetting_rearSlipSlider.x = Screen.width / 3.5f;
		guiSetting_rearSlipSlider.y = Screen.height / 2.6f;
		guiSetting_rearSlipSlider.width = Screen.width / 3;
		guiSetting_rearSlipSlider.height = Screen.height / 20;


		guiSetting_adjust_BackButton.x = Screen.width / 2.33f;
		guiSetting_adjust_BackButton.y = Screen.height / 1.7f;
		guiSetting_adjust_BackButton.width = Screen.width * 0.14f;
		guiSetting_adjust_BackButton.height = Screen.height * 0.07f;

		SideWayFriction_rear = 0.5f;
		SideWayFriction_front = 0.5f;

		// Integer division again: at a height of 1080, labels and boxes get size 36 and buttons
		// get 24.
		car_gui_skin.label.fontSize = Screen.height / 30;
		car_gui_skin.box.fontSize = Screen.height / 30;
		car_gui_skin.button.fontSize = Screen.height / 45;

		// Sound counts as muted only when the listener is both paused and at volume 0, the same
		// pair that the mute button sets.
		if (AudioListener.pause == true &&
                AudioListener.volume == 0)
		{
			SOUND_STATE = SOUND_MUTE_STATE;

		}
		else
		{
			SOUND_STATE = SOUND_ON_STATE;
		}
		// A square sized from the height: 108 by 108 pixels at 1080 high.
		guiSetting_muteSound_Rect = new Rect(Screen.width * 0.4725f, Screen.height * 0.5f, Screen.height * 0.1f, Screen.height * 0.1f);

		// Starts at low quality with shadows off, applied right away so the quality level matches
		// the button texts.
		current_quality_state = hagwallah_strings.lowString;
		QUALITY_STATE = LOW_QUALITY;
		SHADOW_QUALITY_STATE = SHADOW_OFF;
		current_shadow_quality = hagwallah_strings.notWorkingString;
		changeQuality();

		qualityButtonRect = new Rect(Screen.width * 0.4f, Screen.height / 3.2f, Screen.height * 0.3f, Screen.height * 0.05f);
		shadowButtonRect = new Rect(Screen.width * 0.4f, Screen.height / 2.6f, Screen.height * 0.3f, Screen.height * 0.05f);
		// Sits at the box's top right. At 1920x1080, x is 1440 - 81 = 1359 and the side is about
		// 68, so the button ends about 13 pixels inside the box edge.
		closeButtonRect = new Rect(Screen.width * 0.75f - Screen.height * 0.075f, Screen.height * 0.25f, Screen.height * 0.063f, Screen.height * 0.063f);
	}

	int QUALITY_STATE;
	string current_quality_state;
	Rect qualityButtonRect;
	public Light scene_light;

	int SHADOW_QUALITY_STATE;
	string current_shadow_quality;
	Rect shadowButtonRect;

	Rect closeButtonRect;
	public Texture closeButtonImage;
	public GameObject settingsButton;

	void OnGUI()
	{
		// Set on every call so that all controls below are drawn with car_gui_skin.
		GUI.skin = car_gui_skin;

		if (isSettingOn)
		{

			if (isAdjusitngSidewaySlip == false && isAdjustingCameraViewAngle == false && isAdjustingQualityAndShadow == false)
			{
				GUI.Box(guiSetting_BoxRec, settingsInArabicTitle);

				// Closing clears only isSettingOn; the mode flags are already false while this
				// panel is drawn.
				if (GUI.Button(closeButtonRect, closeButtonImage, GUIStyle.none))
				{

					isSettingOn = false;
                    HagwallahPlayerList.isWindowVisible = false;

                }

				if (GUI.Button(guiSetting_adjustCameraView, settingsAdjustingCamera))
				{

					isAdjustingCameraViewAngle = true;

				}
				if (GUI.Button(guiSetting_adjustCarSideWaysSlip, settingsAdjustCarButton))
				{

					isAdjusitngSidewaySlip = true;
				}

				if (GUI.Button(guiSetting_adjustQualityButton, settingAdjustQuality))
				{

					isAdjustingQualityAndShadow = true;
				}

				if (GUI.Button(guiSetting_exit, settingExitButton))
				{

					moveToLandingScene();
				}


				// The button shows the icon for the current state. A click flips SOUND_STATE and
				// either pauses and silences the listener or resumes it at volume 1. The skin
				// needs a custom style at index 0.
				if (SOUND_STATE == SOUND_ON_STATE)
				{
					if (GUI.Button(guiSetting_muteSound_Rect, soundOn_image, car_gui_skin.customStyles[0]) == true)
					{

						SOUND_STATE = SOUND_MUTE_STATE;
						AudioListener.pause = true;
						AudioListener.volume = 0;
					}


				}
				else if (SOUND_STATE == SOUND_MUTE_STATE)
				{
					if (GUI.Button(guiSetting_muteSound_Rect, soundMute_image, car_gui_skin.customStyles[0]) == true)
					{

						SOUND_STATE = SOUND_ON_STATE;
						AudioListener.pause = false;
						AudioListener.volume = 1;
					}
				}
			}
			else if (isAdjusitngSidewaySlip == true)
			{

				GUI.Box(guiSetting_BoxRec, settingsAdjustCarButton);

				// Shows the value as a percentage, so 0.5 becomes 50.
				GUI.Label(guiSetting_adjust_top_lable, (SideWayFriction_front / 1f * 100f).ToString("0") + " " + settingFrontWheelAdjust);
				SideWayFriction_front = GUI.HorizontalSlider(guiSetting_frontSlipSlider, SideWayFriction_front, 0.25f, 1f);

				GUI.Label(guiSetting_adjust_middle_lable, (SideWayFriction_rear / 1f * 100f).ToString("0") + " " + settingRearWheelAdjust);
				SideWayFriction_rear = GUI.HorizontalSlider(guiSetting_rearSlipSlider, SideWayFriction_rear, 0.25f, 1f);
				if (GUI.Button(guiSetting_adjust_BackButton, settingBackButton))
				{

					isAdjusitngSidewaySlip = false;

				}
			}
			else if (isAdjustingCameraViewAngle == true)
			{

				GUI.Box(guiSetting_BoxRec, settingsAdjustingCamera);


				GUI.Label(guiSetting_adjust_top_lable, settingCameraDistanceAdjust);
				// The slider edits collisionDistance from 1.5 to 8, and distance is copied from it
				// on each draw, so the two stay equal while this panel is open.
				networkManager.cameraSmoothFollowComponent.collisionDistance = GUI.HorizontalSlider(guiSetting_frontSlipSlider, networkManager.cameraSmoothFollowComponent.collisionDistance, 1.5f, 8);
				networkManager.cameraSmoothFollowComponent.distance = networkManager.cameraSmoothFollowComponent.collisionDistance;

				GUI.Label(guiSetting_adjust_middle_lable, settingCameraHeightAdjust);
				networkManager.cameraSmoothFollowComponent.height = GUI.HorizontalSlider(guiSetting_rearSlipSlider, networkManager.cameraSmoothFollowComponent.height, 0.5f, 5f);


				if (GUI.Button(guiSetting_adjust_BackButton, settingBackButton))
				{


					isAdjustingCameraViewAngle = false;
				}
			}
			else if (isAdjustingQualityAndShadow == true)
			{

				GUI.Box(guiSetting_BoxRec, settingAdjustQuality);

				GUI.Label(guiSetting_adjust_top_lable, settingPictureQualityString);
				// The button text names the current level. A click flips the level, updates that
				// text and reapplies the combined quality.
				if (GUI.Button(qualityButtonRect, current_quality_state))
				{

					if (QUALITY_STATE == LOW_QUALITY)
					{
						current_quality_state = hagwallah_strings.highString;
						QUALITY_STATE = HIGH_QUALITY;

					}
					else if (QUALITY_STATE == HIGH_QUALITY)
					{
						current_quality_state = hagwallah_strings.lowString;
						QUALITY_STATE = LOW_QUALITY;
					}
					changeQuality();
				}
				GUI.Label(guiSetting_adjust_middle_lable, settingShadowQualityString);
				// Same toggle for shadows; changeQuality reads both states, so either click can
				// change the level.
				if (GUI.Button(shadowButtonRect, current_shadow_quality))
				{
					if (SHADOW_QUALITY_STATE == SHADOW_OFF)
					{
						current_shadow_quality = hagwallah_strings.workingString;
						SHADOW_QUALITY_STATE = SHADOW_ON;

					}
					else if (SHADOW_QUALITY_STATE == SHADOW_ON)
					{
						current_shadow_quality = hagwallah_strings.notWorkingString;
						SHADOW_QUALITY_STATE = SHADOW_OFF;
					}
					changeQuality();

				}

				if (GUI.Button(guiSetting_adjust_BackButton, settingBackButton))
				{


					isAdjustingQualityAndShadow = false;
				}




			}
		}
	}

	/// <summary>
	/// Leaves the match and loads the scene at build index 1. The static flags are cleared because
	/// they keep their values across the load, and playerSpwaned set to false makes FixedUpdate
	/// hide the settings button.
	/// </summary>
	public void moveToLandingScene()
	{
		SOUND_STATE = SOUND_ON_STATE;
		// Writes preferences to disk before leaving.
		PlayerPrefs.Save();
		TellenoProductsManager.isShopOpen = false;
		PhotonNetwork.LeaveRoom();
		PhotonNetwork.Disconnect();
		isSettingOn = false;
		hagwallaNetworkManager.playerSpwaned = false;
		SceneManager.LoadScene(1);
	}

	/// <summary>
	/// Maps the two states to a quality index: low with shadows off gives 5, low with shadows on 6,
	/// high off 7, high on 8. Any other pair leaves the level unchanged.
	/// </summary>
	void changeQuality()
	{
		if (QUALITY_STATE == LOW_QUALITY)
		{
			if (SHADOW_QUALITY_STATE == SHADOW_OFF)
			{
				QualitySettings.SetQualityLevel(5);
			}
			else if (SHADOW_QUALITY_STATE == SHADOW_ON)
			{
				QualitySettings.SetQualityLevel(6);
			}
		}
		else if (QUALITY_STATE == HIGH_QUALITY)
		{
			if (SHADOW_QUALITY_STATE == SHADOW_OFF)
			{
				QualitySettings.SetQualityLevel(7);
			}
			else if (SHADOW_QUALITY_STATE == SHADOW_ON)
			{
				QualitySettings.SetQualityLevel(8);
			}
		}
	}
}
