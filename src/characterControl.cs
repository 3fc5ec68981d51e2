using UnityEngine;

public class characterControl : MonoBehaviour {
	public Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
					
	}

	/// <summary>
	/// Any collision fires the run trigger, including repeated contacts.
	/// </summary>
	void OnCollisionEnter(Collision collision){
		animator.SetTrigger ("run");
	}
}
