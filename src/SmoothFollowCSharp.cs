using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using ArabicSupport;

/// <summary>
/// Third-person follow camera that keeps behind the target at collisionDistance, damps height and
/// yaw, and pulls closer while its own rigidbody is touching something.
/// </summary>
[AddComponentMenu ("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCSharp : MonoBehaviour
{
	
    public hagwallaNetworkManager networkManagerComponent;

    public Transform target;

    // The distance in the x-z plane to the target
    public float distance = 4.5f;

    // the height we want the camera to be above the target
    public float height = 1.6f;

    public bool targetCar;
	
    /// <summary>
    /// This is the distance actually used to place the camera. Update shrinks it while colliding
    /// (down to about 1) and grows it back toward distance.
    /// </summary>
    public float collisionDistance = 4.2f;
	
    public float heightDamping = 2.0f;
    public float rotationDamping = 1.0f;
    public float detlaRotaion = 25;
	
    private float wantedRotationAngle;
    private float wantedHeight;
    private float currentRotationAngle;
    private float currentHeight;
    private Quaternion currentRotation = Quaternion.Euler(0, 0, 0);
	
    private bool colliding = false;
    private Vector3 tempPos;
	
    public Rigidbody camRigidBody;
    Vector3 transformPositionVector = new Vector3(0, 0, 0);
    private float timer = 60f;

    void OnEnable()
    {
        // targetCar starts false on every enable. Both branches compute the same wanted angle and
        // differ only in how the yaw is damped.
        targetCar = false;
    }

    void OnCollisionEnter(Collision collision)
    {

    }

    void OnCollisionStay(Collision collisionInfo)
    {
        // Set on every physics step of contact; OnCollisionExit clears it.
        colliding = true;
    }

    void OnCollisionExit(Collision collisionInfo)
    {
        colliding = false;

    }
    // Update is called once per frame
    void Update() {

		if (!target) { 
			return;
		}
		
		// It shrinks by 0.05 per frame but regrows by only 0.01, and only on frames where the
		// target moved. Both steps are per frame, not scaled by time.
		if (colliding == true) {
			if (collisionDistance > 1) {
				collisionDistance -= 0.05f;	
			}
		} else {
			if (tempPos != target.transform.position) {
				if (collisionDistance < distance) {
					collisionDistance += 0.01f;
				}
			}
		}
		tempPos = target.transform.position;
    }

    void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target)
            return;

        if (targetCar)
        {
            // The look-around x is in [-1, 1], so at full deflection the wanted yaw is offset by
            // up to 165 degrees either side of the target's heading.
            wantedRotationAngle = target.eulerAngles.y + ((networkManagerComponent.tellenoCameraLookAroundComponent.x) *165);
            wantedHeight = target.position.y + height;
        }
        else
        {
            wantedRotationAngle = target.eulerAngles.y + ((networkManagerComponent.tellenoCameraLookAroundComponent.x) *165);
            wantedHeight = target.position.y + height;
        }

        currentRotationAngle = transform.eulerAngles.y;
        currentHeight = transform.position.y;
		
        if (!colliding)
        {
            // Damp the rotation around the y-axis
            if (targetCar)
            {
                currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
            }
            else
            {
                // Yaw stays frozen while the clothes shop is entered.
                if (!networkManagerComponent.clothesEnterShopTrigger.enteredClothesShop)
                {
                    // On foot, yaw only follows once it differs from the wanted yaw by more than
                    // detlaRotaion degrees (25 by default), so small heading changes leave the
                    // camera still.
                    if (Mathf.Abs(currentRotationAngle - wantedRotationAngle) > detlaRotaion)
                    {
                        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
                    }
                }
            }
        }
        // Damp the height

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * collisionDistance;

        // Set the height of the camera
        transformPositionVector.x = transform.position.x;
        // The line above put y at the target's height, so the damped height has to replace it
        // afterwards.
        transformPositionVector.y = currentHeight;
        transformPositionVector.z = transform.position.z;
        transform.position = transformPositionVector;

        // Always look at the target
        transform.LookAt(target);

        // The first reset comes after 60 seconds and then every 5. Each reset toggles the
        // rigidbody and clears colliding, so only a fresh OnCollisionStay can set it again.
        timer -= Time.deltaTime;
        if (timer <= 0) {
            camRigidBody.isKinematic = true;
            camRigidBody.isKinematic = false;
            timer = 5;
            colliding = false;
        }
    }
}
