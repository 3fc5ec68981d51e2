using UnityEngine;

public class raycastTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Casts along world forward, not the object's facing, up to 10000 units each frame.
        Ray ray = new Ray(transform.position, Vector3.forward);
 
        RaycastHit hit;
 
        if (Physics.Raycast(ray, out hit, 10000))
        {
        }
        
    }
}
