/*
 * Turns touches on a screen rectangle into a horizontal look value x, which is the pointer's
 * offset from the rectangle's center measured in half-widths. Update allows input only under the
 * room, spawn and window flags, pointer events write x, and pointer up resets it to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TellenoCameraLookAround : MonoBehaviour
{
	public RectTransform guiRectRectangle;           //the rect that receives the look around touches

	public Canvas theCanvas;

	float horizontalRectCenterPoint;
	float rectangleWidthDividedByTwo;

	[HideInInspector]
	public float x;

	bool ready;

	PointerEventData data;

	void Start()
	{
		// Half width in screen pixels: a 400-wide rect on a 1.5 scale canvas gives 300, so a touch
		// 150 px right of center yields x = 0.5.
		rectangleWidthDividedByTwo = guiRectRectangle.rect.width * theCanvas.scaleFactor / 2;
		horizontalRectCenterPoint = guiRectRectangle.position.x;
	}

	void Update()
	{
		if (PhotonNetwork.room != null && hagwallaNetworkManager.playerSpwaned && !hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode && !HagwallahPlayerList.isWindowVisible && !PlayerSettingsManager.isSettingOn) {
			ready = true;
		} else {
			ready = false;
			x = 0;
		}
	}

	public void TellenoCameraLookAroundPointerDown(BaseEventData eventData)
	{
		if (ready) {
			data = eventData as PointerEventData;
			// Not clamped here; only drag limits x to the range -1 to 1.
			x = (data.position.x - horizontalRectCenterPoint) / rectangleWidthDividedByTwo;
		}
	}

	public void TellenoCameraLookAroundDrag(BaseEventData eventData)
	{
		if (ready) {
			data = eventData as PointerEventData;
			x = (data.position.x - horizontalRectCenterPoint) / rectangleWidthDividedByTwo;

			//keep the input between -1 and 1
			if (x > 1) {
				x = 1;
			}
			if (x < -1) {
				x = -1;
			}
		}
	}

	public void TellenoCameraLookAroundPointerUp()
	{
		x = 0;
	}
}
