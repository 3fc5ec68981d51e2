using UnityEngine;

public class DontDrawFar : MonoBehaviour {

	float drawingDistance = 2200.0f;
	float[] distances = new float[32];


	void Start () {
		// Zero entries use the camera's far clip plane. Layer 9 alone is culled beyond 2200.
		distances[9] = drawingDistance; // layer 9 is culled beyond the drawing distance
		GetComponent<Camera>().layerCullDistances = distances;
    }

}
