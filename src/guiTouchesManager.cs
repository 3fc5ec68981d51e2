/*
 * Turns touches on UI elements into driving input for the car passed to setCarGameObject, and
 * draws a speedometer and fuel gauge with immediate-mode GUI. Pointer handlers only set pressed
 * flags or the steering angle; Update turns the flags into carMove.GAS_STATE and runs the
 * empty-tank flicker, while OnGUI reads the GasTank component to pick textures and rotate the
 * needle. Gauge rects and steering geometry are computed once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class guiTouchesManager : Photon.MonoBehaviour {

	public RectTransform steeringAreaRect;
	public Canvas theCanvas;
	[HideInInspector]public float steeringAngle;
	public GameObject fingerPositionGameobject;
	public bool isCarGameObjectSet;
	[HideInInspector]public Car_Move carMove;
	private CarLightManager carLightManagaerComponent;
	private GasTank gasTankComponent;

	Rect speedoRect;
	Rect speedoNeedleRect;
	Rect petrolMeterRect;
	Rect petrolMeterNeedleRect;
	Rect petrolMeterRectLightOn;
	public Texture speedoImage;
	public Texture speedoNeedleImage;
	public Texture petrolMeterImage;
	public Texture petrolMeterNeedleImage;
	public Texture petrolMeterNeedleLightOnImage;

	public Texture expressFillImage;
	public Texture normalFillImage;

	public Texture petrolMeterNeedleImageTwo;
	public Texture petrolMeterNeedleImageThree;
	public Texture petrolMeterNeedleImageFour;
	public Texture petrolMeterNeedleImageFive;
	public Texture petrolMeterImageHolder; // used to hold petrolMeterImage and expressFillImage to switch between them


	float speedoImageHeight;
	float speedoImageWidth;

	float petroImageHeight;
	float petroImageWidth;


	Vector2 speedoCenterPointVector2;
	float horizontalRectCenterPoint;
	float rectangleWidthDividedByTwo;
	Vector2 fingerImageOriginalPosition;

	bool isReversePressed;
	bool isBrakePressed;
	bool isGasPadelPressed;


	// Use this for initialization
	void Awake () {

		//for speedometer
		speedoImageHeight = Screen.height * 0.25f;
		speedoImageWidth = speedoImageHeight;

		// The speedometer is square at a quarter of the screen height; on 1920x1080 it is 270
		// pixels with its left edge at 1920 - 270*1.16 = 1606.8.
		speedoRect =  new Rect(Screen.width - speedoImageWidth * 1.16f, Screen.height - Screen.height*0.87f, speedoImageWidth, speedoImageHeight);
		speedoNeedleRect = new Rect(Screen.width - speedoImageWidth * 1.16f, Screen.height - Screen.height*0.87f, speedoImageWidth, speedoImageHeight);

		//for petrol meter
		petroImageHeight = Screen.height * 0.13f;
		petroImageWidth =  petroImageHeight;
		// The gauge, its needle and its warning light share one identical rect, so these layers
		// draw on top of each other.
		petrolMeterRect =  new Rect(Screen.width - petroImageWidth * 1.1f, Screen.height - Screen.height*0.985f, petroImageWidth, petroImageHeight);
		petrolMeterNeedleRect = new Rect(Screen.width - petroImageWidth * 1.1f, Screen.height - Screen.height*0.985f, petroImageWidth, petroImageHeight);
		petrolMeterRectLightOn = new Rect(Screen.width - petroImageWidth * 1.1f, Screen.height - Screen.height*0.985f, petroImageWidth, petroImageHeight);

		// Update swaps this holder between expressFillImage and this normal face while the tank is
		// empty.
		petrolMeterImageHolder = petrolMeterImage;

		// Multiplied by the canvas scale factor so it is in the same screen pixels as pointer
		// positions.
		rectangleWidthDividedByTwo = steeringAreaRect.rect.width * theCanvas.scaleFactor / 2;
		horizontalRectCenterPoint = steeringAreaRect.transform.position.x;
		fingerImageOriginalPosition = fingerPositionGameobject.transform.position;

	}

	public void flashLightSwitchGuiEvent(){
		carLightManagaerComponent.switchFlashLight ();
	}

	public void flipCarGuiEvent(){
		carMove.gameObject.transform.position = new Vector3(carMove.gameObject.transform.position.x,carMove.gameObject.transform.position.y + 1.5f,carMove.gameObject.transform.position.z);
		carMove.gameObject.transform.rotation = carMove.fixFlip;
	}

	public void pointerDownOnReverseImageGuiEvent(){
		isReversePressed = true;
	}

	public void pointerUpOnReverseImageGuiEvent(){
		isReversePressed = false;
	}

	public void pointerDownOnGasPadelImageGuiEvent(){		
		isGasPadelPressed = true;
	}

	public void pointerUpOnGasPadelImageGuiEvent(){
		isGasPadelPressed = false;
	}


	public void pointerDownOnBrakeImageGuiEvent(){
		isBrakePressed = true;
	}

	public void pointerUpOnBrakeImageGuiEvent(){
		isBrakePressed = false;
	}

	/// <summary>
	/// With all three flags cleared, the next Update sets IDLE_GAS_STATE when a local driver is
	/// present outside the editor.
	/// </summary>
	public void resetTouchValues(){
		isReversePressed = false;
		isBrakePressed = false;
		isGasPadelPressed = false;
	}

	//new event triggers on 10/4/2017
	public void pointerDownSteerGuiEventHandler(BaseEventData eventData){
		fingerPositionGameobject.SetActive (true);
		handleSteerAngleCalculations(eventData as PointerEventData);	
	}

	public void onDragSteeringGuiEventHandler(BaseEventData eventData){
		handleSteerAngleCalculations(eventData as PointerEventData);	
	}

	/// <summary>
	/// Releasing the steering area pushes an angle of 0 to carMove and hides the marker at its
	/// saved starting position.
	/// </summary>
	public void pointerUpSteerTouchesGuiEventHandler(){
		steeringAngle = 0;
		fingerPositionGameobject.transform.position = fingerImageOriginalPosition;
		carMove.steerAngle = steeringAngle;
		fingerPositionGameobject.SetActive (false);
	}


	void handleSteerAngleCalculations(PointerEventData data){
		// The finger's offset from the area's centre, as a fraction of half its width, is clamped
		// to -1..1 and scaled to ±35; with centre 500 and half width 200, x = 600 gives 17.5, and
		// x = 800 gives 1.5, clamped to 1, so 35.
		steeringAngle = (data.position.x - horizontalRectCenterPoint) / rectangleWidthDividedByTwo;

		if (steeringAngle > 1) {
			steeringAngle = 1;
		}

		if (steeringAngle < -1) {
			steeringAngle = -1;
		}

		steeringAngle = steeringAngle * 35;

		fingerPositionGameobject.transform.position = data.position;
		carMove.steerAngle = steeringAngle;

	}


	void OnGUI(){

		if(hagwallaNetworkManager.playerSpwaned && !hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode && isCarGameObjectSet && carMove.hasLocalDriver){

			// At a gas station the gauge becomes a button that opens the fill pop-up instead of
			// showing the level.
			if(FillGasTank.isInsideGasStation){
				//this is the Gas station case
				if(GUI.Button(petrolMeterRect, normalFillImage , GUIStyle.none)){
					gasTankComponent.showFillGazTankPopUp();
				}	

			}else{

				if(!gasTankComponent.showExpressFillButton){
					GUI.DrawTexture (petrolMeterRect, petrolMeterImageHolder);
				}


				// Needles step by whole tank levels: 4 or more picks Five, 3 Four, 2 Three, 1 Two.
				if(gasTankComponent.gasTank >= 4){
					GUI.DrawTexture (petrolMeterNeedleRect, petrolMeterNeedleImageFive);
				}else if(gasTankComponent.gasTank == 3){
					GUI.DrawTexture (petrolMeterNeedleRect, petrolMeterNeedleImageFour);
				}else if(gasTankComponent.gasTank == 2){
					GUI.DrawTexture (petrolMeterNeedleRect, petrolMeterNeedleImageThree);
				}else if(gasTankComponent.gasTank == 1){
					GUI.DrawTexture (petrolMeterNeedleRect, petrolMeterNeedleImageTwo);
				}else if(gasTankComponent.gasTank <= 0){

					// With an empty tank the gauge area is an invisible express-fill button, and
					// the warning light and needle alternate with the holder image as Update flips
					// showExpressFillButton.
					if(GUI.Button(petrolMeterRect, string.Empty , GUIStyle.none)){
						gasTankComponent.showFillGazTankPopUpExpress();
					}	

					if(!gasTankComponent.showExpressFillButton){
						GUI.DrawTexture (petrolMeterRectLightOn, petrolMeterNeedleLightOnImage);
						GUI.DrawTexture (petrolMeterNeedleRect, petrolMeterNeedleImage);
					}else{
						GUI.DrawTexture (petrolMeterRect, petrolMeterImageHolder);
					}
				}
			}


			GUI.DrawTexture (speedoRect, speedoImage);

			// The pivot is the speedometer rect's centre; on 1920x1080 that is (1606.8 + 135,
			// 140.4 + 135) = (1741.8, 275.4).
			speedoCenterPointVector2.x = Screen.width - speedoImageWidth * 1.16f + speedoImageWidth / 2;
			speedoCenterPointVector2.y = Screen.height - Screen.height*0.87f + speedoImageHeight / 2;

			// Rotating after the face is drawn turns only the needle drawn next, by
			// gasTankComponent.speed degrees.
			GUIUtility.RotateAroundPivot ( gasTankComponent.speed , speedoCenterPointVector2);
			GUI.DrawTexture (speedoNeedleRect, speedoNeedleImage);

		}
	
    }


	void Update () {

		if(isCarGameObjectSet){

			if (carMove.hasLocalDriver) {

				//to make sure we're not uisng the editor
				if (!carMove.isEditor) {

					// Gas takes priority over brake, and brake over reverse; with nothing pressed
					// the car idles.
					if (isGasPadelPressed) {
						carMove.GAS_STATE = Car_Move.FLOORING_IT_STATE;
					} else if (isBrakePressed) {
						carMove.GAS_STATE = Car_Move.BRAKING_STATE;
					} else if (isReversePressed) {
						carMove.GAS_STATE = Car_Move.REVERSE_STATE;
					} else {
						carMove.GAS_STATE = Car_Move.IDLE_GAS_STATE;
					}

				}

				// While the tank is empty the gauge face toggles between expressFillImage and
				// petrolMeterImage each time flipAnimationTimer passes zero, then waits 2 seconds;
				// a non-empty tank restores the normal face.
				if(gasTankComponent.gasTank <= 0){
					//make fill gas flicker
					gasTankComponent.flipAnimationTimer -= Time.deltaTime;

					if(gasTankComponent.flipAnimationTimer < 0){

						if(!gasTankComponent.showExpressFillButton){
							gasTankComponent.showExpressFillButton = true;
							petrolMeterImageHolder = expressFillImage;

						}else{
							gasTankComponent.showExpressFillButton = false;
							petrolMeterImageHolder = petrolMeterImage;
						}
						gasTankComponent.flipAnimationTimer = 2.0f;
					}
				}else{
					petrolMeterImageHolder = petrolMeterImage;
				}

			} else {

				// Without a local driver the pedal flags are cleared, so no press stays recorded
				// from before.
				if(isGasPadelPressed){
					isGasPadelPressed = false;
				}

				if(isBrakePressed){
					isBrakePressed = false;
				}

				if(isReversePressed){
					isReversePressed = false;
				}

			}

		}

	}

	//new event triggers on 10/4/2017
	public void setCarGameObject(GameObject carGameObject){
		carMove = carGameObject.GetComponent<Car_Move>();
		carLightManagaerComponent = carGameObject.GetComponent<CarLightManager>();
		gasTankComponent = carGameObject.GetComponent<GasTank> ();
		// Set after the components are fetched, since Update and OnGUI use them only while this is
		// true.
		isCarGameObjectSet = true;
	}

}
