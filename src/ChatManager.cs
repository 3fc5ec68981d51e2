using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/* ----------------------------------
* this script holds all the chat functions.
*-----------------------------------*/

public class ChatManager : Photon.MonoBehaviour {

	public enum chatChannel
	{
		room,
		general,
		kick
	}

	//network manager component, holds most referances.
	public hagwallaNetworkManager networkManager;
	public AudioSource chatSound;

	// list holds the names of players banned from the chat.
	public List<string> bannedPlayersList;

	[Space(10)]
	public InputField msgToSend;

	[Space(10)]
	public GameObject chatWindowOpened;
	public GameObject chatWindowClosed;

	//holds prefab of chat message.
	public GameObject chatGeneralCellPrefab;
	public GameObject chatMsgWindow;

	//scroll rect of all chat messages.
	public ScrollRect chatScrollRect;

	//placeholder in input feild where sessages typed.
	public Text inputFeildPlaceHolder;

	//list that hold referances, or the data for each chat cell.
	public chatCellStruct[] chatCellStructArray;

	//holds the data for the chat cell.
	[System.Serializable]
	public struct chatCellStruct
	{
		public GameObject chatCellGameobject;
		public Text usernameAndTitleText;
		public Text message;
		public Text announcment;

	}

	// local variables used for setting chat cell data.
	private Color chatCellTextColor;
	private bool useGeneralChatCell;

	/// <summary>
	/// Clears only active cells; inactive cells are taken to be empty already.
	/// </summary>
	void resetChatCells()
	{
		//hides every active chat cell and clears its texts.
		for(int i=0; i < chatCellStructArray.Length; i++)
		{
			if(chatCellStructArray[i].chatCellGameobject.activeSelf)
			{
				chatCellStructArray[i].chatCellGameobject.SetActive(false);
				chatCellStructArray[i].usernameAndTitleText.text = string.Empty;
				chatCellStructArray[i].message.text = string.Empty;
				chatCellStructArray[i].announcment.text = string.Empty;
			}
		}
	}


	/// <summary>
	/// Needs a "soundManager" object. If several of its clips are named chatNotificationSound, the
	/// last match becomes chatSound.
	/// </summary>
	void Start ()
	{

		// clears all text data in chat gameobjects.
		resetChatCells();
		bannedPlayersList = new List<string>();

		// chat window placeholder in the input feild set to localized
		// basic instruction string.
		inputFeildPlaceHolder.text = hagwallah_strings.enterYourTextHereString;

		AudioSource[] audioSourceObjects = GameObject.Find("soundManager").GetComponents<AudioSource>();

		for ( int i = 0; i < audioSourceObjects.Length; i++)
		{
			if(audioSourceObjects[i].clip.name.Equals("chatNotificationSound"))
			{
				chatSound = audioSourceObjects[i];
			}
		}

   }

	/// <summary>
	/// The ban list is emptied on every enable, so bans last only while this stays enabled.
	/// </summary>
	void OnEnable()
	{
		resetChatCells();
		bannedPlayersList = new List<string>();
	}

	public void closeChatWindowGuiEvent()
	{
		chatWindowOpened.SetActive(false);
		chatWindowClosed.SetActive(true);
	}

	public void openChatWindowGuiEvent()
	{
		chatWindowOpened.SetActive(true);
		chatWindowClosed.SetActive(false);
	}

	public void sendMessegeGuiEvent()
	{
		// sends messege to all player in the current room.
		sendChatMessage(chatChannel.room, SwearWords.profanityFilter(msgToSend.text));
		msgToSend.text = string.Empty;

		// plays the chat sound after sending the messege.
		chatSound.Play();
	}

	/// <summary>
	/// Whitespace-only text is dropped, even for kick, which sends only kickedPlayerName. Room and
	/// kick go through the server to everyone, sender included. General is shown locally only.
	/// </summary>
	public void sendChatMessage(chatChannel chatChannelUsed, string messageToSend, string kickedPlayerName = "")
	{

		// send messege to all player oin a certain channel.
		if(!string.IsNullOrEmpty(messageToSend.Trim()))
		{
			switch(chatChannelUsed)
			{
				case chatChannel.room:
				networkManager.mainCameraPhotonView.photonView.RPC("receiveChatMessageRoom", PhotonTargets.AllViaServer, messageToSend);
				break;
				case chatChannel.general:
				receiveChatMessageGeneralChannal(networkManager.userInformationComponent.userInformation.userName, messageToSend);
				break;
				case chatChannel.kick:
				networkManager.mainCameraPhotonView.photonView.RPC("receiveChatMessageKickChannal", PhotonTargets.AllViaServer, kickedPlayerName);
				break;
			}
		}
	}

	/// <summary>
	/// Messages from banned senders are dropped before reshaping. Matching uses exact names.
	/// </summary>
	[PunRPC]
	public void receiveChatMessageRoom(string messageSent, PhotonMessageInfo info)
	{
		bool sentFromBannedPlayer = false;

		// player messege in the private chat.
		for (int i = 0; i < bannedPlayersList.Count; i++)
		{
			// if the sender is banned from chat messeges are not sent, else sent.
			if(info.sender.name.Equals(bannedPlayersList[i]))
			{
				sentFromBannedPlayer = true;
			}
		}

		if(!sentFromBannedPlayer)
		{
			// corrects arabic alger in messegses.
			messageSent = ArabicUtilities.reshape(messageSent);
			// chatCellTextColor is left unchanged, because player cells do not use it.
			useGeneralChatCell = false;
		}
		else
		{
			return;
		}

		addMessageToChatStack(info.sender.name, messageSent);
	}

	[PunRPC]
	public void receiveChatMessageKickChannal(string kickedPlayerName, PhotonMessageInfo info)
	{
		// announces in red that a player was kicked, and by whom.
		string messageSent = kickedPlayerName+hagwallah_strings.kickPlayerChatString +info.sender.name;

		// Color and flag are fields read later by addNewCellToChatWindow, so they must be set
		// before addMessageToChatStack.
		chatCellTextColor = Color.red;
		useGeneralChatCell = true;
		addMessageToChatStack(info.sender.name, messageSent);
	}


	[PunRPC]
	public void receiveChatMessageGeneralChannal(string senderUserName, string messageSent)
	{
		// general chat messages are shown as white announcements.
		chatCellTextColor = Color.white;
		useGeneralChatCell = true;
		addMessageToChatStack(senderUserName, messageSent);
	}

	/// <summary>
	/// Assumes exactly ten cells, at indexes 0 to 9. Until cell 9 is active, the first inactive
	/// cell is filled. After that, the oldest cell (0) rotates to the end and is reused, so the
	/// latest ten stay visible.
	/// </summary>
	void addMessageToChatStack(string senderUserName = "", string messageSent = "")
	{
		// new message is added to the stack of messeges, depending on if it is the first one or not it is
		// added in a spesific location.

		if (chatCellStructArray[9].chatCellGameobject.activeSelf == false)
		{
			for (int i = 0; i < chatCellStructArray.Length; i++)
			{
				if (chatCellStructArray[i].chatCellGameobject.activeSelf == false)
				{
					chatCellStructArray[i].chatCellGameobject.SetActive(true);
					// Alpha starts at 0 so CrossFadeAlpha fades the text in.
					chatCellStructArray[i].message.canvasRenderer.SetAlpha(0.0f);
					chatCellStructArray[i].usernameAndTitleText.canvasRenderer.SetAlpha(0.0f);
					chatCellStructArray[i].announcment.canvasRenderer.SetAlpha(0.0f);
					Canvas.ForceUpdateCanvases();
					addNewCellToChatWindow(senderUserName, messageSent, chatCellStructArray[i], i);
					break;
				}
			}
		}
		else
		{

			chatCellStruct chatCellToEdit = chatCellStructArray[0];

			chatCellStructArray[0] = chatCellStructArray[1];
			chatCellStructArray[1] = chatCellStructArray[2];
			chatCellStructArray[2] = chatCellStructArray[3];
			chatCellStructArray[3] = chatCellStructArray[4];
			chatCellStructArray[4] = chatCellStructArray[5];
			chatCellStructArray[5] = chatCellStructArray[6];
			chatCellStructArray[6] = chatCellStructArray[7];
			chatCellStructArray[7] = chatCellStructArray[8];
			chatCellStructArray[8] = chatCellStructArray[9];
			chatCellStructArray[9] = chatCellToEdit;

						chatCellStructArray[9].message.canvasRenderer.SetAlpha(0.0f);
						chatCellStructArray[9].usernameAndTitleText.canvasRenderer.SetAlpha(0.0f);
						chatCellStructArray[9].announcment.canvasRenderer.SetAlpha(0.0f);

			chatCellStructArray[9].chatCellGameobject.transform.SetAsLastSibling();
			// 10 is passed as the active count once every cell is in use.
			addNewCellToChatWindow(senderUserName, messageSent, chatCellStructArray[9], 10);
		}
	}


	/// <summary>
	/// activeCells is the new cell's index, or 10 when full. For example, 6 cells at position 0.5
	/// give an upward velocity of 6 * 0.5 * 55 = 165.
	/// </summary>
	void addNewCellToChatWindow(string senderUserName, string msgSent, chatCellStruct chatCellToEdit, int activeCells)
	{
		// adds the chat data to the nexxt collum chat cell.

		if(useGeneralChatCell == false)
		{
			//set this chat cell to the one to add data to.
			chatCellToEdit.usernameAndTitleText.text = senderUserName;
			chatCellToEdit.message.text = msgSent;
			chatCellToEdit.announcment.text = string.Empty;
			chatCellToEdit.message.CrossFadeAlpha(1.0f, 0.8f, true);
			chatCellToEdit.usernameAndTitleText.CrossFadeAlpha(1.0f, 0.8f, true);
		}
		else
		{
			//set this chat cell to the one to add data to.
			chatCellToEdit.usernameAndTitleText.text = string.Empty;
			chatCellToEdit.message.text = string.Empty;
			chatCellToEdit.announcment.text = msgSent;
			chatCellToEdit.announcment.color = chatCellTextColor;
			chatCellToEdit.announcment.CrossFadeAlpha(1.0f, 0.8f, true);
		}

		// clamps the scroll rect value to make force it show the latest message
		chatScrollRect.verticalNormalizedPosition = Mathf.Clamp(chatScrollRect.verticalNormalizedPosition, 0.001f, 0.999f);

		// forces canvas rebuild.
		if (chatCellStructArray[9].chatCellGameobject.activeSelf == false) { Canvas.ForceUpdateCanvases(); }

		// The scroll is nudged only once at least five cells are shown.
		if (chatCellStructArray[4].chatCellGameobject.activeSelf == true)
		{
			chatScrollRect.velocity = Vector2.up * (activeCells * chatScrollRect.verticalNormalizedPosition * 55.0f);
		}

		// forces canvas rebuild if not all cells have data in them.
		if (chatCellStructArray[9].chatCellGameobject.activeSelf == false) { Canvas.ForceUpdateCanvases(); }

	}


	public void addPlayerToBanList(string playerName)
	{
		bannedPlayersList.Add(playerName);
	}

	/// <summary>
	/// Only the last matching entry is removed; addPlayerToBanList allows duplicates.
	/// </summary>
	public void removePlayerFromBanList(string playerName)
	{
		int indexOfPlayer = -1;

		// cheks for player in the banned players list and then removes if found.
		for (int i = 0; i < bannedPlayersList.Count; i++)
		{
			if(bannedPlayersList[i] == playerName)
			{
				indexOfPlayer = i;
			}
		}

		if(indexOfPlayer > -1)
		{
			bannedPlayersList.RemoveAt(indexOfPlayer);
		}
	}

	/// <summary>
	/// Exact, case-sensitive match.
	/// </summary>
	public bool isPlayerBanned(string playerName)
	{
		foreach(string player in bannedPlayersList)
		{
			if(player == playerName)
			{
				return true;
			}
		}
		return false;
	}

}
