/*
 * Each LateUpdate, places a camera behind its target at a set horizontal distance, easing toward
 * the target's yaw and toward a height above it, then aims at the target. setTarget switches what
 * it follows, and with no target the update is skipped.
 */
using UnityEngine;

[AddComponentMenu ("Camera-Control/Smooth Follow")]
public class HagwallaSmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 4.0f;
	public float rotationDamping = 1.4f;
	
	void  LateUpdate (){	
        if (!target) {
            return;
        }


        var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// LerpAngle takes the shorter way around the circle. With rotationDamping 1.4 at 60 fps,
		// the camera closes about 2.3% of the remaining angle each frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		transform.position = target.position;
		// Only yaw is used here, so the target's pitch and roll do not move the camera.
		transform.position -= currentRotation * Vector3.forward * distance;

		var temporaryVector =transform.position;

        // The height is then replaced with the eased value; for example, height 5 over a target at
        // y 2 aims for y 7.
        temporaryVector.y = currentHeight;
		transform.position = temporaryVector;
	
		transform.LookAt (target);		
	}

	public void setTarget(Transform car){
		target = car;
	}
}
