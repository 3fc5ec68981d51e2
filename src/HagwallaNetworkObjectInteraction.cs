using UnityEngine;

public class HagwallaNetworkObjectInteraction : Photon.MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	//sync variables across the network
	void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
	{                  
		// Writes and reads must stay in the same order: position first, then rotation.
		if (stream.isWriting == true) {
			stream.SendNext (transform.position);
			stream.SendNext (transform.rotation);
		} else {
			transform.position = (Vector3)stream.ReceiveNext ();
			transform.rotation = (Quaternion)stream.ReceiveNext ();
		}
	}
}
