/*
 * Watches the accelerometer for shakes and counts them while PlayerSettingsManager.isSettingOn or
 * HagwallahPlayerList.isWindowVisible is true. After more than 40 counted frames, it destroys the
 * local player's network objects and resets that counter. The quad-bike branch also spawns the
 * quad bike at a fixed point and retargets the camera.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CheckForCheat : MonoBehaviour {
	public hagwallaNetworkManager networkManager;
	ObscuredInt counterForQuadBike = 0;
	ObscuredInt counterForTruck = 0;

	// low pass vars
	float lowPassFilterFactor;
	Vector3 lowPassValue = Vector3.zero;
	Vector3 acceleration;
	Vector3 deltaAcceleration;

	public static bool isQuadBikeSpawned = false;
	public static bool isTruckSpawned = false;
	public GameObject quadBikePrefab;
	public GameObject truckPrefab;

	public float accelerometerUpdateInterval = 1.0f / 60.0f;
	public float lowPassKernelWidthInSeconds = 1.0f;
	public float shakeDetectionThreshold = 2.0f;

 void Start ()
	{
		// With the defaults, the factor is (1/60) / 1 ≈ 0.0167, and the threshold 2.0 becomes 4.0
		// so it can be compared with sqrMagnitude.
		lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
	 	shakeDetectionThreshold *= shakeDetectionThreshold;
	 	lowPassValue = Input.acceleration;
	}

	void Update ()
	{
		// smooth & delay the accelerometer data.
		// vs. snap-jerk values that can trigger many false peek values.

		acceleration = Input.acceleration;
		// Each frame the smoothed value moves about 1.7% toward the raw reading. Slow tilts are
		// absorbed, while a sudden jerk leaves a large difference between raw and smoothed.
		lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
		deltaAcceleration = acceleration - lowPassValue;

		if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
		{
			if(PlayerSettingsManager.isSettingOn == true)
			{
				counterForQuadBike++;
			}

			if(HagwallahPlayerList.isWindowVisible == true)
			{
				counterForTruck++;
			}
		}


		// Every frame above the threshold counts, so one long shake can add many counts; 41 such
		// frames trigger this.
		if(counterForQuadBike > 40 && isQuadBikeSpawned == false)
		{
			// destroy old player
			PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);

			// spawn new car
			GameObject biker = PhotonNetwork.Instantiate(quadBikePrefab.name, new Vector3(670f, 1.5f, 682f), quadBikePrefab.transform.rotation, 0);

			// GetComponentsInChildren includes the root itself. If nothing is tagged "biker", the
			// camera target is left unchanged.
			Transform[] childTransforms = biker.GetComponentsInChildren<Transform>();
			foreach(Transform child in childTransforms)
			{
				if(child.CompareTag("biker"))
				{
					networkManager.cameraSmoothFollowComponent.target = child.transform;
					break;
				}
			}

			counterForQuadBike = 0;
		}

		if(counterForTruck > 40 && isTruckSpawned == false)
		{
			// destroy old player
			PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);

			counterForTruck = 0;
		}
	}

}
