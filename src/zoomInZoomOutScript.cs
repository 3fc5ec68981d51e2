/*
 * Draws two on-screen buttons that change this object's camera field of view in steps of 10
 * degrees.
 */
using UnityEngine;

public class zoomInZoomOutScript : MonoBehaviour {

	public GUIStyle zoomInStyle;
	public GUIStyle zoomOutStyle;
	Rect zoomIn;
	Rect zoomOut;
	// Use this for initialization
	void Start () {
		zoomIn = new Rect (Screen.width*0.66f, Screen.height*0.23f, Screen.height*0.09f, Screen.height*0.05f);
		zoomOut = new Rect (Screen.width*0.595f, Screen.height*0.23f, Screen.height*0.09f, Screen.height*0.05f);
	
	}
	
	void OnGUI () {

		if (GUI.Button (zoomIn, string.Empty, zoomInStyle)) {
				// Zoom in only works above 10, so from 50 it goes 40, 30, 20, 10 and then stops.
				if (GetComponent<Camera> ().fieldOfView > 10) {
					GetComponent<Camera> ().fieldOfView -= 10.0f;
				}
		
		}

		if (GUI.Button (zoomOut, string.Empty, zoomOutStyle)) {
			// Zoom out stops once the field of view reaches 50.
			if (GetComponent<Camera> ().fieldOfView < 50) {
				GetComponent<Camera> ().fieldOfView += 10.0f;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
