using UnityEngine;


public class PinchZoom : MonoBehaviour {
	
	public Camera mapCam;
	public float perspectiveZoomSpeed = 1000.0f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 1000.0f;        // The rate of change of the orthographic size in orthographic mode.
	
	/// <summary>
	/// Zooms the map camera, but only while the map is open and exactly two fingers are down.
	/// </summary>
	void Update()
	{
		if( PlayerMapManager.isMapOn)
		{
			if (Input.touchCount == 2)
			{
				// Store both touches.
				Touch touchZero = Input.GetTouch(0);
				Touch touchOne = Input.GetTouch(1);
				
				// Find the position in the previous frame of each touch.
				Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
				Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
				
				// Find the magnitude of the vector (the distance) between the touches in each frame.
				float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
				float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
				
				// Find the difference in the distances between each frame.
				float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
				
				
				
				// If the camera is orthographic...
				if (mapCam.orthographic)
				{
					// ... change the orthographic size based on the change in distance between the touches.
					mapCam.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
					// Make sure the orthographic size never drops below zero.
					mapCam.orthographicSize = Mathf.Max(mapCam.orthographicSize, 0.1f);
				}
				else
				{
					// Otherwise change the field of view based on the change in distance between the touches.
					mapCam.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
					
					// Clamp the field of view to make sure it's between 0 and 180.
					mapCam.fieldOfView = Mathf.Clamp(mapCam.fieldOfView, 0.1f, 179.9f);
				}
			}
		}
	}

}
