using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// On-screen stick. x and y are the touch offset from the background centre in half-size units;
/// they also switch the local player between run, walk and idle.
/// </summary>
public class TellenoJoystick : MonoBehaviour
{
	public hagwallaNetworkManager networkManagerComponent;

	public GameObject joystickBackground;           //A circular background in the canvas

	public RectTransform joystickBackgroundRectTransform;

	public RectTransform joystickInnerRect;           //the circular inner rectangle attached to the background rect

	public Canvas theCanvas;                        //the Canvas (internal canvas aspect ratio)

	float horizontalRectCenterPoint;                //x-value of the center of background circular rectangle
	float verticalRectCenterPoint;
	float rectangleWidthDividedByTwo;
	float rectangleHeightDividedByTwo;              //y distance from the center to either top or bottom

	float currentVerticalInput;
	float currentHorizontalInput;

	[HideInInspector]
	public float x;
	[HideInInspector]
	public float y;

	Vector2 joystickInnerPostion;

	PointerEventData data;

	void Start()
	{
		rectangleWidthDividedByTwo = joystickBackgroundRectTransform.rect.width * theCanvas.scaleFactor / 2; //Actual width of the rect divided by 2, as offset is calculated from the middle of rect
		rectangleHeightDividedByTwo = joystickBackgroundRectTransform.rect.height * theCanvas.scaleFactor / 2;

		horizontalRectCenterPoint = joystickBackgroundRectTransform.position.x;  //the position.x and position.y take into account the pivot of joystickBackgroundRectTransform rect
		verticalRectCenterPoint = joystickBackgroundRectTransform.position.y;

		// The knob's rest position is recorded here and restored on pointer up.
		joystickInnerPostion = joystickInnerRect.position;
	}

	void Update()
	{
		
		// The stick shows only when the player is spawned, no map, window, player list or settings
		// overlay is open, and the local character is on foot. SetActive is called only when
		// visibility changes.
		if ( hagwallaNetworkManager.playerSpwaned && !PlayerMapManager.isMapOn && !hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode && !HagwallahPlayerList.isWindowVisible && !PlayerSettingsManager.isSettingOn ) {
            if (networkManagerComponent.tellenoCharacterComponentForLocalPlayer.STATE == networkManagerComponent.tellenoCharacterComponentForLocalPlayer.CHARACTER_ON_FOOT_STATE)
			{
				if (!joystickBackground.activeSelf) {
					joystickBackground.SetActive (true);
				}
			} else {

				if (joystickBackground.activeSelf) {
					joystickBackground.SetActive (false);
				}
			}
		} else {
			if (joystickBackground.activeSelf) {
				joystickBackground.SetActive (false);
			}
		}
	}

	public void onPointerDownJoystick(BaseEventData eventData)
	{
		handleJoystickEvent(eventData);
	}

	public void onDragJoystick(BaseEventData eventData)
	{
		handleJoystickEvent(eventData);
	}

	public void onPointerUpJoystick(BaseEventData eventData)
	{
		currentHorizontalInput = 0;
		currentVerticalInput = 0;

		x = currentHorizontalInput;
		y = currentVerticalInput;

		// Releasing the stick recentres the knob and sends the character to idle.
		joystickInnerRect.position = joystickInnerPostion;
		//animate idle
		networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.goToThisAnimation ("idle");
	}

	public void handleJoystickEvent(BaseEventData eventData)
	{
		data = eventData as PointerEventData;

		// For example, a 200x200 background at scale 2 has a half-size of 200 px, so a touch 170
		// px right of centre gives x = 0.85. Values are not clamped, and the knob follows the
		// finger past the edge.
		currentHorizontalInput = (data.position.x - horizontalRectCenterPoint) / rectangleWidthDividedByTwo;
		currentVerticalInput = (data.position.y - verticalRectCenterPoint) / rectangleHeightDividedByTwo;

		x = currentHorizontalInput;
		y = currentVerticalInput;

		joystickInnerRect.position = new Vector2(data.position.x, data.position.y);
		
		// Beyond 0.85 on either axis means run.
		if ((y > 0.85f || y < -0.85f || x > 0.85f || x < -0.85f) ) {
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.goToThisAnimation("run");
		}
		else if ((y < 0.85f || y > -0.85f || x < 0.85f || x > -0.85f) ) {
            // Any offset within 0.85 on both axes selects walk.
            networkManagerComponent.tellenoCharacterComponentForLocalPlayer.AnimationClass.goToThisAnimation("walk");
		}
	}
	private void OnDisable (){
	}
}
