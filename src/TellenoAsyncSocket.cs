/*
 * Sends the msg field to the server as JSON with request ID 3, encrypted by Aes.encrypt. It takes
 * the socket client from the UserInformationManager on "User Information".
 */
using UnityEngine;
using System;
using System.Net.Sockets;

public class TellenoAsyncSocket : MonoBehaviour
{
	public AsynchronousClient asyncClient;

	[Serializable]
	public class Data
	{
		public byte reqID;
		public string msg;
	}
	private Data dataHolder = new Data();


	public string msg = string.Empty;


	void Start ()
        {
		// Requires a GameObject named "User Information" with a UserInformationManager component.
		asyncClient = GameObject.Find("User Information").GetComponent<UserInformationManager>().asyncClient;
	}

	void Update ()
        {
	}

	public void connectGuiEvent()
        {
	}

	public void disconnectGuiEven()
        {
	}

	public void sendData()
        {
        
		// sends a string.
		if(asyncClient.client.Connected)
        {
                dataHolder.reqID = 3;
		dataHolder.msg = msg;

		// converst all data to a string.
		string jsonStringData = JsonUtility.ToJson(dataHolder);

		// encrypts packet.
		byte[] src = Aes.encrypt(jsonStringData);
		// A blocking Send, unlike AsynchronousClient.sendData; no reply is read and no timeout
		// timer is armed.
		asyncClient.client.Send(src);
        }
	  else
        {
        }
	}
}
