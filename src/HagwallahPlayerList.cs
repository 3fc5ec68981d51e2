/*
 * Shows an in-room player list window drawn with Unity's immediate-mode GUI, with each other
 * Photon player's drift score, a ban toggle and a paid kick button. Start computes layout from the
 * screen size, copies localized strings and creates the lists that Update and the repeating checks
 * depend on. While the window is visible, Update rebuilds the sorted player list and applies
 * touch-drag scrolling with momentum; OnGUI then draws that list. A kick target is queued in
 * potentialKick while a buy popup shows, and checkIfPlayerStillThere hides the popup once no
 * queued target is still in the room.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class HagwallahPlayerList : Photon.MonoBehaviour
{
    /// <summary>
    /// One row of the list; Update always sets repPoints to 0 and fills the rest from the
    /// PhotonPlayer.
    /// </summary>
    public struct PlayerData
    {
        public int repPoints;
        public int driftPoints;
        public string playerName;
        public PhotonPlayer player;
    }

    public hagwallaNetworkManager networkManager;

    public static bool isWindowVisible;
    public static bool tabOne = true;
    public static bool tabTwo;
    public static bool tabThree;

    /// <summary>
    /// Filled from hagwallah_strings in Start, so they stay empty until then.
    /// </summary>
    private string nameOfthisRoom = string.Empty,
	repsLeftPartOne = string.Empty,
	repsLeftPartTwo = string.Empty,
	repIncrementString = string.Empty,
	banBtnString = string.Empty,
	kickPlayerString = string.Empty,
	exitString = string.Empty,
	currentPlayers = string.Empty,
	topReps = string.Empty,
	topDrift = string.Empty,
	loadingString = string.Empty,
	errorString = string.Empty;

    /// <summary>
    /// Computed once in setUpPlayerListGui from the screen size at Start.
    /// </summary>
    float buttonSizeY,
        sixtyPercOfScreenWidth,
        fiftyPercOfScreenHeight,
        screenWidthQ,
        screenHeightQ,
        scrollViewWidth,
        scrollViewHeight;

    Vector2 scrollPosition = Vector2.zero;
    Rect boxRect,
        scrollViewRect,
        tabOneButtonRect,
        tabTwoButtonRect,
        tabThreeButtonRect;

    public Texture heartImage,
        skidMarkImage;

    float boxWidth,
        boxHeight,
        nameLabelWidth,
        driftCountLabelWidth,
        repsCountLabelWidth,
        giveRepsButtonWidth;

    public GUISkin skin, tabButtonSkin;

    Color numColor,
        standardColor;

    /// <summary>
    /// Starts false; only playerKickCooldown sets it to true, and it picks the kick button's colour
    /// and whether a click does anything.
    /// </summary>
    public ObscuredBool canKick = false;

    Touch touch;
    /// <summary>
    /// glassDelta is the last scaled drag movement and touchDelta the momentum factor that keeps
    /// scrolling after the finger lifts.
    /// </summary>
    Vector2 glassDelta = Vector2.zero;

    float dt,
        touchDelta;

    public Texture emptyTexture;

    /// <summary>
    /// Players whose kick button was pressed; the same player can be added more than once.
    /// </summary>
    public List<PhotonPlayer> potentialKick;

    List<PlayerData> players;
    /// <summary>
    /// A struct, so each players.Add stores a copy and reusing this one object is fine.
    /// </summary>
    PlayerData playerDataTempObject;

   

    void Update()
    {
        if (isWindowVisible)
        {
            // Rebuilt from scratch every frame the window is open, so joins, leaves and score
            // changes show up at once.
            players.Clear();

            for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
            {
                // Matching is by name, so the local player and anyone sharing its name are left
                // out; showTabOne draws the local player as its own row.
                if (PhotonNetwork.playerList[i].name != PhotonNetwork.player.name)
                {
                    playerDataTempObject.driftPoints = getPlayerDrift(PhotonNetwork.playerList[i]);
                    playerDataTempObject.repPoints = 0;
                    playerDataTempObject.playerName = PhotonNetwork.playerList[i].name;
                    playerDataTempObject.player = PhotonNetwork.playerList[i];
                    players.Add(playerDataTempObject);
                }
            }

            // Sorts by drift, highest first: scores 50, 120 and 80 come out as 120, 80, 50.
            players.Sort(
                delegate (PlayerData x, PlayerData y)
                {
                    return y.driftPoints.CompareTo(x.driftPoints);
                });

            if (Input.touchCount > 0)
            {
                touch = Input.touches[0];
                if (touch.phase == TouchPhase.Moved)
                {
                    // Calculate touch deltas
                    dt = Time.deltaTime / touch.deltaTime;
                    // Prevent division over zero
                    if (dt == 0 || float.IsNaN(dt) || float.IsInfinity(dt))
                    {
                        dt = 1;
                    }

                    // With a frame time of 0.016 s and a touch delta time of 0.032 s, dt is 0.5,
                    // so a 20-pixel drag moves 10.
                    glassDelta = touch.deltaPosition * dt;

                    touchDelta = dt;

                    // Touch y grows upward, so dragging up raises scrollPosition.y and the content
                    // follows the finger.
                    scrollPosition.y += glassDelta.y;
                }
            }
            else if (touchDelta > 0 && Input.touchCount == 0)
            {
                // Momentum after release: with glassDelta.y of 30 and touchDelta of 1, the view
                // moves 30 * 0.5 / 15 = 1 pixel this frame.
                scrollPosition.y += (glassDelta.y) * (touchDelta / 2f) / 15f;

                // Shrinks momentum by 35% per frame: 1, then 0.65, then 0.4225.
                touchDelta -= touchDelta * 0.35f;
                if (touchDelta < 0)
                {
                    touchDelta = 0;
                }
            }

        }
    }
    public GameObject palyerListButton;
    /// <summary>
    /// setUpPlayerListGui needs skin and tabButtonSkin already assigned, and the lists created here
    /// must exist before Update and checkIfPlayerStillThere use them.
    /// </summary>
    void Start()
    {
        setUpPlayerListGui();

        standardColor = Color.white;

        nameOfthisRoom = hagwallah_strings.nameOfthisRoom;
        repsLeftPartOne = hagwallah_strings.repsLeftPartOne;
        repsLeftPartTwo = hagwallah_strings.repsLeftPartTwo;
        repIncrementString = hagwallah_strings.repIncrementString;
        banBtnString = hagwallah_strings.banBtnString;
        kickPlayerString = hagwallah_strings.kickPlayerString;
        exitString = hagwallah_strings.exitString;
        topDrift = hagwallah_strings.topDrift;
        topReps = hagwallah_strings.topReps;
        currentPlayers = hagwallah_strings.currentPlayers;
        loadingString = hagwallah_strings.loadingString;
        errorString = hagwallah_strings.errorString;
        // Runs the kick cooldown check every 15 s, and the target-presence check every 0.5 s.
        InvokeRepeating("playerKickCooldown", 0.00f, 15f);

        InvokeRepeating("checkIfPlayerStillThere", 0, 0.5f);
        potentialKick = new List<PhotonPlayer>();
        players = new List<PlayerData>();
        playerDataTempObject = new PlayerData();


    }

    /// <summary>
    /// Shows the list button under the same room, spawn and full-screen conditions that OnGUI
    /// checks, and calls SetActive only when the state changes.
    /// </summary>
    void FixedUpdate()
    {
        if (PhotonNetwork.room != null
            && hagwallaNetworkManager.playerSpwaned
            && !hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode)
        {
            if (!palyerListButton.GetActive())
            {
                palyerListButton.SetActive(true);
            }
        }
        else
        {
            if (palyerListButton.GetActive())
            {
                palyerListButton.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Toggles the window; both branches clear PlayerSettingsManager.isSettingOn.
    /// </summary>
    public void showPlayerListGuiEvent()
    {
        if (!isWindowVisible)
        {
            isWindowVisible = true;
            PlayerSettingsManager.isSettingOn = false;
        }
        else
        {
            isWindowVisible = false;
            PlayerSettingsManager.isSettingOn = false;
        }
    }

    void setUpPlayerListGui()
    {
        numColor = new Color(214 / 255f, 156 / 255f, 26 / 255f);

        // On 1920x1080 this gives buttonSizeY 108, screenWidthQ 480 and screenHeightQ 270, so the
        // box is 1440x810 and, placed at (240, 135) in showTabOne, is centred.
        buttonSizeY = Screen.height / 10;
        screenWidthQ = Screen.width / 4;
        screenHeightQ = Screen.height / 4;
        sixtyPercOfScreenWidth = screenWidthQ * 3f;
        fiftyPercOfScreenHeight = screenHeightQ * 3f;


        boxWidth = sixtyPercOfScreenWidth;
        boxHeight = fiftyPercOfScreenHeight;

        boxRect = new Rect(0, 0, boxWidth, boxHeight);

        nameLabelWidth = sixtyPercOfScreenWidth / 4.0f;
        driftCountLabelWidth = sixtyPercOfScreenWidth / 6.0f;
        repsCountLabelWidth = sixtyPercOfScreenWidth / 6.0f;
        giveRepsButtonWidth = sixtyPercOfScreenWidth / 5.0f;

        scrollViewWidth = screenWidthQ * 3f;
        // Three quarters of the box height: 810 - 202.5 = 607.5 on a 1080-pixel screen.
        scrollViewHeight = fiftyPercOfScreenHeight - fiftyPercOfScreenHeight / 4;

        // Fonts scale with screen height; on 1080 pixels box, label and button text are 27, 43 and
        // 32 after integer division.
        skin.box.fontSize = Screen.height / 40;
        skin.box.alignment = TextAnchor.UpperCenter;
        skin.label.fontSize = Screen.height / 25;
        skin.label.alignment = TextAnchor.UpperCenter;
        skin.button.fontSize = Screen.height / 33;
        skin.button.alignment = TextAnchor.UpperCenter;
        tabButtonSkin.button.alignment = TextAnchor.UpperCenter;

        float tabButtonWidth = boxWidth / 3;

        // Tab rects sit side by side leftward from the box's right edge, just above its top, each
        // a third of the box wide.
        tabOneButtonRect = new Rect(screenWidthQ / 2 + boxWidth - tabButtonWidth, screenHeightQ / 2 - giveRepsButtonWidth / 4
            , tabButtonWidth, giveRepsButtonWidth / 4);

        tabTwoButtonRect = new Rect(screenWidthQ / 2 + boxWidth - tabButtonWidth * 2, screenHeightQ / 2 - giveRepsButtonWidth / 4,
            tabButtonWidth, giveRepsButtonWidth / 4);

        tabThreeButtonRect = new Rect(screenWidthQ / 2 + boxWidth - tabButtonWidth * 3, screenHeightQ / 2 - giveRepsButtonWidth / 4,
            tabButtonWidth, giveRepsButtonWidth / 4);
    }

    void OnGUI()
    {
        GUI.depth = 0;

        if (PhotonNetwork.room != null
            && hagwallaNetworkManager.playerSpwaned
            && !hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode
            && isWindowVisible)
        {
            GUI.skin = skin;
            // Reset every pass because the row buttons change this colour and then restore it.
            skin.button.normal.textColor = numColor;
            showTabOne();
        }
    }

    void showTabOne()
    {
        GUILayout.BeginArea(new Rect(screenWidthQ / 2, screenHeightQ / 2, boxWidth, boxHeight));
        GUI.Box(boxRect, ArabicUtilities.reshapeSentence(PhotonNetwork.room.name) + " " + nameOfthisRoom);

        GUILayout.BeginHorizontal();
        GUILayout.Label(" ", GUILayout.Width(driftCountLabelWidth / 2f));
        GUILayout.EndHorizontal();

        // Layout still writes scrollPosition back here, while Update moves it from touch input.
        scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(scrollViewWidth), GUILayout.Height(scrollViewHeight));
        //player's scores

        GUILayout.BeginHorizontal();
        GUILayout.Label(" ", GUILayout.Width(nameLabelWidth));
        // Header row putting the skid-mark icon above the drift column.
        GUILayout.Label(skidMarkImage, GUILayout.Width(repsCountLabelWidth), GUILayout.Height(buttonSizeY / 2f));
        GUILayout.EndHorizontal();


        GUILayout.BeginHorizontal();
        // Local player row, read straight from its properties each pass, with no ban or kick
        // buttons.
        GUILayout.Label(PhotonNetwork.player.name, GUILayout.Width(nameLabelWidth));
        GUILayout.Label(getPlayerDrift(PhotonNetwork.player).ToString(), GUILayout.Width(repsCountLabelWidth));

        GUILayout.EndHorizontal();

        for (int i = 0; i < players.Count; i++)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label(players[i].playerName, GUILayout.Width(nameLabelWidth));
            GUILayout.Label(players[i].driftPoints.ToString(), GUILayout.Width(repsCountLabelWidth));
            // Row buttons use a smaller font, put back to height / 33 at the end of the row.
            skin.button.fontSize = Screen.height / 45;

            // Ban works as a toggle by name: red while banned, and a click removes the ban;
            // otherwise a click adds it.
            if (networkManager.chatManagerComponent.isPlayerBanned(players[i].playerName))
            {

                Color tempColor = skin.button.normal.textColor;
                skin.button.normal.textColor = Color.red;
                if (GUILayout.Button(banBtnString, GUILayout.Width(giveRepsButtonWidth / 2.25f),
                    GUILayout.Height(giveRepsButtonWidth / 4)))
                {
                    networkManager.chatManagerComponent.removePlayerFromBanList(players[i].playerName);
                }
                skin.button.normal.textColor = tempColor;
            }

            else if (GUILayout.Button(banBtnString, GUILayout.Width(giveRepsButtonWidth / 2.25f),
                GUILayout.Height(giveRepsButtonWidth / 4)))
            {
                networkManager.chatManagerComponent.addPlayerToBanList(players[i].playerName);
            }
            // The kick column shows only when kickStatus is set: green when canKick allows a kick,
            // red and inert otherwise.
            if (networkManager.userInformationComponent.userInformation.kickStatus)
            {
                if (canKick)
                {
                    Color tempColor2 = skin.button.normal.textColor;
                    skin.button.normal.textColor = Color.green;
                    if (GUILayout.Button(kickPlayerString, GUILayout.Width(giveRepsButtonWidth / 2.25f),
                        GUILayout.Height(giveRepsButtonWidth / 4)))
                    {
                        // Opens the buy popup and queues this player as the kick target.
                        networkManager.popUpBuyComponent.showBuyPopUp(PopUpBuy.requstedAction.KickPlayer);
                        potentialKick.Add(players[i].player);
                    }

                    skin.button.normal.textColor = tempColor2;
                }
                else
                {
                    Color tempColorRed = skin.button.normal.textColor;
                    skin.button.normal.textColor = Color.red;
                    if (GUILayout.Button(kickPlayerString, GUILayout.Width(giveRepsButtonWidth / 2.25f),
                        GUILayout.Height(giveRepsButtonWidth / 4)))
                    {
                    }

                    skin.button.normal.textColor = tempColorRed;
                }
            }
            skin.button.fontSize = Screen.height / 33;
            GUILayout.EndHorizontal();
        }
        GUILayout.EndScrollView();


        // Closes the window the same way as the list button's second press.
        if (GUILayout.Button(exitString, GUILayout.Width(giveRepsButtonWidth),
            GUILayout.Height(giveRepsButtonWidth / 3.5f)))
        {
            isWindowVisible = false;
            PlayerSettingsManager.isSettingOn = false;
        }
        GUILayout.EndArea();
    }


    /// <summary>
    /// Reads the "drift" custom property, or 0 when it is absent; a stored value that is not a
    /// boxed int throws on the cast.
    /// </summary>
    int getPlayerDrift(PhotonPlayer player)
    {
        ExitGames.Client.Photon.Hashtable playerAttributes = player.customProperties;
        if (playerAttributes.ContainsKey("drift"))
        {
            return (int)playerAttributes["drift"];
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Sends kickThisPlayer to kPlayer only; the receiver accepts it only if the string matches the
    /// sender's name, so the caller must pass the local player's name.
    /// </summary>
    public void initiateKick(PhotonPlayer kPlayer, string kPlayerName)
    {
        networkManager.mainCameraPhotonView.RPC("kickThisPlayer", kPlayer, kPlayerName);
    }

    [PunRPC]
    void kickThisPlayer(string kickerUsername, PhotonMessageInfo info)
    {
        // only the player the kick names may send it.
        if (info.sender == null || info.sender.name != kickerUsername)
        {
            return;
        }
        // Stores the kicker's name and saves at once, so it is kept when moveToLandingScene leaves
        // the room.
        PlayerPrefs.SetString("GKOBOP", kickerUsername);
        PlayerPrefs.Save();
        networkManager.playerSettingsManagerComponent.moveToLandingScene();
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

    }

    /// <summary>
    /// Only runs while timeStamp is positive and kicking is not yet allowed. On the first run it
    /// stores the timestamp, sets the flag key and allows kicking. Later runs allow it once the gap
    /// passes 150: a stored 1000 and a current 1151 allow it, but 1150 does not.
    /// </summary>
    void playerKickCooldown()
    {
        if (networkManager.userInformationComponent.userInformation.timeStamp > 0 && !canKick)
        {

            if (ObscuredPrefs.HasKey("ClDwnKck"))
            {
                 ObscuredDouble hisTime = networkManager.userInformationComponent.userInformation.timeStamp;
                 ObscuredDouble prefsTime = ObscuredPrefs.GetDouble("unxTmstmpnPst");
                if (hisTime - prefsTime > 150d)
                {
                    canKick = true;
                }
            }
            else
            {
                ObscuredPrefs.SetDouble("unxTmstmpnPst", networkManager.userInformationComponent.userInformation.timeStamp);
                ObscuredPrefs.SetBool("ClDwnKck", true);
                ObscuredPrefs.Save();
                canKick = true;
            }
        }
    }

    /// <summary>
    /// Overwrites the stored timestamp so the 150 gap counts from now; it does not clear canKick.
    /// </summary>
    public void setKickTimeInPrefs()
    {
        if (networkManager.userInformationComponent.userInformation.timeStamp > 0)
        {
            ObscuredPrefs.SetDouble("unxTmstmpnPst", networkManager.userInformationComponent.userInformation.timeStamp);
            ObscuredPrefs.Save();
        }
    }

    /// <summary>
    /// Every 0.5 s while the window is open, hides the buy popup unless some queued target's name
    /// matches a player in the room, so an empty potentialKick always hides it.
    /// </summary>
    void checkIfPlayerStillThere()
    {
        if (isWindowVisible && tabOne)
        {
            bool playerIsDone = false;
            for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
            {
                foreach (PhotonPlayer player in potentialKick)
                {
                    if (player.name.Equals(PhotonNetwork.playerList[i].name))
                    {
                        playerIsDone = true;
                    }
                }
            }

            if (!playerIsDone)
            {
                networkManager.popUpBuyComponent.hideBuyPopUp();
            }

        }
    }

}
