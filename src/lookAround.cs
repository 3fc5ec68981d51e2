using UnityEngine;

//	Adds the ability to look left and right with the mouse while you're zoomed in.

public class lookAround : MonoBehaviour {
	
	public float tumbleSensitivity = 0.3f;			// sensitivity of click-drag wiggle thing
	public bool naturalMotion = true;		// causes mouse drag to behave naturally

	/// <summary>
	/// Only used by the car shop camera, as the point it orbits.
	/// </summary>
	public Transform pivotPoint;	// carShopCamera
	GameObject camParent;
	Vector2 oldInputPosition;

	/// <summary>
	/// Covers 18% to 76% of the width and a band 30% of the screen tall; set once in Start, so
	/// later resolution changes don't move it.
	/// </summary>
	Rect touchArea;
	public bool isThisCarShopCamera = false;

	float heightRemainingOfTheScreen;
	// Use this for initialization
	void Start () {

        //in game controls, only one side is responsible for rotation
        touchArea = new Rect (Screen.width * 0.18f, Screen.height * 0.3f,  Screen.width * 0.58f, Screen.height * 0.3f);
		// The camera goes under a new parent placed at the pivot, and that parent under the old
		// one, so rotating the parent orbits the camera around the pivot within the same
		// hierarchy.
		if (isThisCarShopCamera){
			Transform oldCamParent = transform.parent;
			camParent = new GameObject ("camParent");
			camParent.transform.position = pivotPoint.position;
			transform.parent = camParent.transform;
			camParent.transform.parent = oldCamParent;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.touchCount > 0) {

			// Touch y counts from the bottom, so the band runs from 0.4 to 0.7 of the screen
			// height; on a 1080-pixel screen, 432 to 756.
			heightRemainingOfTheScreen = Screen.height - (touchArea.y + touchArea.height);
			foreach (Touch touchInput in Input.touches) {	// for each touch
				if (isThisCarShopCamera) {
					if (touchInput.phase == TouchPhase.Began) {		// get the initial touch position
						oldInputPosition = touchInput.position;
					}
					
					if (touchInput.phase == TouchPhase.Moved || touchInput.phase == TouchPhase.Stationary) {	// calculate the horizontal movement and rotate the character
						// A 100-pixel drag at sensitivity 0.3 turns 30 degrees about the vertical
						// axis.
						float triangleAdjacentLength = touchInput.position.x - oldInputPosition.x;
						if (!naturalMotion) {
							triangleAdjacentLength *= -1f;
						}
						if (triangleAdjacentLength != 0) {
							camParent.transform.Rotate(Vector3.up * triangleAdjacentLength * tumbleSensitivity);
						}
						// Storing the position every frame keeps the next delta relative to the
						// last frame, not to where the touch began.
						oldInputPosition = touchInput.position;
					}
					
					if (touchInput.phase == TouchPhase.Ended) {		// we don't really need this bit, but it's nice to have if you want to keep track of touches
						oldInputPosition = touchInput.position;
					}
				}else {
					// Outside the car shop, only touches inside the band rotate this camera
					// itself.
					if(touchInput.position.x > touchArea.x){
						if(touchInput.position.x <touchArea.x + touchArea.width){
							if (touchInput.position.y > heightRemainingOfTheScreen){
                                if (touchInput.position.y < heightRemainingOfTheScreen + touchArea.height)
                                {
									if (touchInput.phase == TouchPhase.Began) {		// get the initial touch position
										oldInputPosition = touchInput.position;
									}
									
									if (touchInput.phase == TouchPhase.Moved || touchInput.phase == TouchPhase.Stationary) {	// calculate the horizontal movement and rotate the character
										float triangleAdjacentLength = touchInput.position.x - oldInputPosition.x;
										if (!naturalMotion) {
											triangleAdjacentLength *= -1f;
										}
										if (triangleAdjacentLength != 0) {
											transform.Rotate(Vector3.up * triangleAdjacentLength * tumbleSensitivity);
										}
										oldInputPosition = touchInput.position;
									}
									
									if (touchInput.phase == TouchPhase.Ended) {		// we don't really need this bit, but it's nice to have if you want to keep track of touches
										oldInputPosition = touchInput.position;
									}
								}
							}
						}
					}		
				
				}
			}
		}
		
		
		//	mouse controls for editor
		if(Input.mousePresent){

			// Mouse input is handled as well as touch, so a device with both can apply two
			// rotations in one frame.
			if (isThisCarShopCamera) {
				if (Input.GetMouseButtonDown (0)) {		// get the initial touch position
					oldInputPosition = Input.mousePosition;
				}
				if (Input.GetMouseButton (0)) {			// calculate the horizontal movement and rotate the character
					float triangleAdjacentLength = Input.mousePosition.x - oldInputPosition.x;
					if (!naturalMotion) {
						triangleAdjacentLength *= -1;
					}
					if (triangleAdjacentLength != 0) {
						camParent.transform.Rotate (Vector3.up * triangleAdjacentLength * tumbleSensitivity);
					}
					oldInputPosition = Input.mousePosition;
				}
				if (Input.GetMouseButtonUp (0)) {		// we don't really need this bit, but it may be nice in case you want to keep track of mouse motion
					oldInputPosition = Input.mousePosition;
				}
			}else {

				heightRemainingOfTheScreen = Screen.height - (touchArea.y + touchArea.height);
          		// Same band as for touches; only the cursor position decides, so pressing inside
          		// and dragging out stops the rotation.
          		if(Input.mousePosition.x > touchArea.x){
						if(Input.mousePosition.x <touchArea.x + touchArea.width){
							if (Input.mousePosition.y > heightRemainingOfTheScreen){
                                if (Input.mousePosition.y < heightRemainingOfTheScreen + touchArea.height)
                                {

										if (Input.GetMouseButtonDown (0)) {		// get the initial touch position
											oldInputPosition = Input.mousePosition;
										}
										if (Input.GetMouseButton (0)) {			// calculate the horizontal movement and rotate the character
											float triangleAdjacentLength = Input.mousePosition.x - oldInputPosition.x;
											if (!naturalMotion) {
												triangleAdjacentLength *= -1;
											}
											if (triangleAdjacentLength != 0) {
												transform.Rotate (Vector3.up * triangleAdjacentLength * tumbleSensitivity);
											}
											oldInputPosition = Input.mousePosition;
										}
										if (Input.GetMouseButtonUp (0)) {		// we don't really need this bit, but it may be nice in case you want to keep track of mouse motion
											oldInputPosition = Input.mousePosition;
										}
								}
							}
						}
					}		
				
				}
		}		
	}
}
