using UnityEngine;

/// <summary>
/// Only holds references to the four wheel colliders; no behaviour here.
/// </summary>
public class stationary_car_script : MonoBehaviour {

	public WheelCollider fr_wheel_col;
	public WheelCollider rr_wheel_col;
	public WheelCollider rl_wheel_col;
	public WheelCollider fl_wheel_col;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
