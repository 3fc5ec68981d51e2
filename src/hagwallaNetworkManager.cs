/*
 * Connects to the Photon service, shows a room list in mode 1, joins a random room in mode 2, and
 * spawns the local player's car and character once inside a room. Control runs from OnEnable
 * through connectToPhoton to OnConnectedToMaster, which joins the lobby named after
 * networkVersion. In mode 2, OnJoinedLobby and FixedUpdate call JoinRandomRoom, and a failed join
 * creates a randomly named room. OnJoinedRoom publishes player properties and spawns the player
 * after a delay. Static flags (playerSpwaned, playerPausedThegame,
 * iSThereAWindowOnAfullScreenMode, NetworkGuiScript.gameMode) gate the GUI, the lobby retries and
 * resetPlayMode, which returns to scene 1 after a disconnect.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using CodeStage.AntiCheat.ObscuredTypes;

using ExitGames.Client.Photon;

/// <summary>
/// Photon callbacks such as OnJoinedLobby, OnJoinedRoom and OnPhotonRandomJoinFailed have no
/// callers in this class; the networking library invokes them by name on this behaviour.
/// </summary>
public class hagwallaNetworkManager : Photon.MonoBehaviour
{
  #region Struc

  /// <summary>
  /// In seconds; Awake assigns it to PhotonNetwork.BackgroundTimeout, together with
  /// runInBackground.
  /// </summary>
  public const float PHOTON_TIMEOUT = 60f;
  public Collider CameraCollider;
  public GameObject crossRoadsGameObject;

  // ************* Printng chars... on ***********
  public GameObject alKingChar;
  // ************* Printng chars... off ***********

  public GUISkin skin;
  GUIStyle smallFont;
  public Texture2D progressBarEmpty;
  public Texture2D progressBarFull;
  /// <summary>
  /// Fill fraction of the join progress bar. viewBox adds 0.2 for each new connection state and
  /// clamps it to 0..1 when drawing, and spawning or a failed room creation resets it to 0.
  /// </summary>
  float progress;
  Vector2 pos;
  Vector2 size;
  /// <summary>
  /// Set when a join or create request is sent and cleared on spawn. While true, the "empty room
  /// list" label is hidden and the bar advances.
  /// </summary>
  bool showProgress;

  Touch touch;
  Vector2 scrollPosition;
  /// <summary>
  /// Start sets this to Screen.width / 5 using integer division. The other GUI rectangles are built
  /// from it and scrollPosY in multiples of fifths of the screen.
  /// </summary>
  float scrollPosX; // Gui elements scale
  float scrollPosY; // Gui elements scale
  /// <summary>
  /// Three fifths of the screen width. At 1920x1080 this gives scrollPosX 384, scrollPosY 216,
  /// qScreeWidth 1152 and qScreenHeight 648.
  /// </summary>
  float qScreeWidth; // red quarter of the GUI screen width
  float qScreenHeight; // red quarter of the GUI screen height


  // Save the camera original position
  Vector3 initialCameraPosition;
  Quaternion initialCameraRotation;

  // it begins in the edditor
  Rect roomListBoxRect;
  Rect roomListIsEmptyLabelRect;

  Rect roomListScrollingRect;

  Rect roomListScrollingAreaRect;
  Rect roomListCellBoxRect;

  Rect roomListCellLabelRect;
  Rect roomListCellButtonRect;

  Rect searchTextfeildRect;

  // it ends in the edditor
  // A struct for storing rooms in it


  public struct localRoomInfo
  {
    /// <summary>
    /// Display text after ArabicFixer.Fix. Search, JoinRoom and updatePlayerCount use nameNotFixed,
    /// the raw server name, because the fixed text can differ from it.
    /// </summary>
    public string name;
    public string nameNotFixed;
    public int playerCount;
    public int maxPlayers;
  }
  // to store the rooms in an array using the local defined struck formulation
  localRoomInfo[] roomList;
  /// <summary>
  /// Seconds until FixedUpdate next rebuilds roomList from the server list. The first rebuild
  /// happens after 15 s and later ones every 30 s.
  /// </summary>
  float timer = 15f;

  /// <summary>
  /// Seconds until the next in-place refresh of player counts, reset to 5 after each refresh.
  /// </summary>
  float palayrInRoomsCounter = 5f;

  bool connectFailed;
  /// <summary>
  /// Used as the Photon game version in ConnectUsingSettings and as the lobby name. Clients with a
  /// different value are therefore kept apart and do not see these rooms.
  /// </summary>
  string networkVersion = "2.8";

  TypedLobby networkVersionLobby;

  /// <summary>
  /// Paired by index with cameraRotations. OnEnable and OnDisable draw one random index for both
  /// arrays, so the two must keep the same length.
  /// </summary>
  Vector3[] cameraPositions = new Vector3[] {new Vector3(2908.4f, 3.4f, 1420.9f), new Vector3(6360f, 2f, 680f), new Vector3(3042.7f, 2f, 436f),
new Vector3(3127.5f, 12.4f, 1538.3f), new Vector3(2908.4f, 3.4f, 1420.9f), new Vector3(2798.04f, 2.99f, 1035.61f)};

  Quaternion[] cameraRotations = new Quaternion[] {Quaternion.Euler(0f, -19f, 0f), Quaternion.Euler(0f, -53.7289f, 0f),
  Quaternion.Euler(0f, 65.6516f, 0f), Quaternion.Euler(0.1881f, 33.1699f, 1.8755f), Quaternion.Euler(0.1881f, 41.5227f, 1.8755f),
  Quaternion.Euler(0f, 448.7286f, 0f)};

  /// <summary>
  /// Room name typed in the create field. SwearWords.profanityFilter is applied to it before
  /// CreateRoom.
  /// </summary>
  public ObscuredString roomName = "Hagwalla";
  /// <summary>
  /// Text of the players-per-room field. OnEnable seeds it with half of maxNumOfPlayerInRoom, and
  /// viewBox keeps it to digits and to the range 3..max.
  /// </summary>
  string defaultNumberOfPlayers = string.Empty;

  byte numOfPlayers = 7;

  public SmoothFollowCSharp cameraSmoothFollowComponent;//1
  public lookAround lookAroundClothesShopComponent;
  public TellenoJoystick tellenoJoystickReference; //2
  public ChatManager chatManagerComponent; //3
  public HagwallahPlayerList PlayerListComponent; //4
  public MotionBlur motionBlurComponent;//5
  public PhotonView mainCameraPhotonView;//6
  public Camera mainCamera;//7
  public characterPassengerGUI passangerGui;//8
  public characterCarRide characterCarRideComponent;//9
  public PlayerMapManager playerMapManagerComponent;//10
  public HagwallaGetMoreDiamonds hagwallaGetMoreDiamondsComponent;//11
  public hagwallaGetMoreCoins hagwallaGetMoreCoinsComponent;//12
  public PlayerSettingsManager playerSettingsManagerComponent;//13
  public characterWalkingGUI characterWalkingGUIComponent;//14
  public TellenoCameraLookAround tellenoCameraLookAroundComponent;//14
  public guiTouchesManager guiTouchesManagerComponent;//15
  /// <summary>
  /// Static. While true, OnGUI draws nothing and FixedUpdate skips the room-list refresh.
  /// </summary>
  public static bool iSThereAWindowOnAfullScreenMode = false;
  [HideInInspector]
  public popUpManager popUpManagerComponent;
  [HideInInspector]
  public PopUpBuy popUpBuyComponent;
  [HideInInspector]
  public UserInformationManager userInformationComponent;
  [HideInInspector]
  public TellenoProducts products;
  [HideInInspector]
  public TellenoProductsManager productManager;
  public GameObject driftDistanceDashboard;
  /// <summary>
  /// While the search text equals this default or is empty, viewBox lists every room unfiltered.
  /// </summary>
  string searchInputString = hagwallah_strings.roomSearchDeafultString;


  [HideInInspector]
  public GameObject player;

  [HideInInspector]
  public GameObject playerCar;
  [HideInInspector]
  public TellenoCharacter tellenoCharacterComponentForLocalPlayer;
  [HideInInspector]
  public AudioSource clickingSound;
  [HideInInspector]
  public GameObject carStoreGameObject;
  public GameObject clothesStore;
  public ClothesEnterShopTrigger clothesEnterShopTrigger;
  public ToastNotificationManager toastNotificationManagerComponent;
  public AudioListener mainCameraAudioListener;

  public SoundManager soundManagerComponent;

  #endregion Struc

  #region Awake methods

  /// <summary>
  /// Looks up scene objects by name, so a missing or renamed object throws here. Awake runs before
  /// OnEnable, which needs userInformationComponent.
  /// </summary>
  void Awake()
  {

    popUpBuyComponent = GameObject.Find("Pop up maneger").GetComponent<PopUpBuy>();
    popUpManagerComponent = GameObject.Find("Pop up maneger").GetComponent<popUpManager>();
    userInformationComponent = GameObject.Find("User Information").GetComponent<UserInformationManager>();
    products = GameObject.Find("tellenoProduct").GetComponent<TellenoProducts>();
    productManager = GameObject.Find("tellenoProduct").GetComponent<TellenoProductsManager>();
    hagwallaGetMoreDiamondsComponent = GameObject.Find("CameraDiamonds").GetComponent<HagwallaGetMoreDiamonds>();

    GameObject carGarage = GameObject.Find("CAR_MOD_ROOT");

    // The car store is the first child of CAR_MOD_ROOT; OnEnable looks it up again and hides it.
    carStoreGameObject = carGarage.transform.GetChild(0).gameObject;

    // Stop screen div 
    Screen.sleepTimeout = SleepTimeout.NeverSleep;
    // Together with BackgroundTimeout below, this keeps the Photon connection alive for up to 60 s
    // while the app is in the background.
    Application.runInBackground = true;
    // The game meets Photon time out while running in background. This statement will solve this issue.
    PhotonNetwork.BackgroundTimeout = PHOTON_TIMEOUT;

    PhotonNetwork.logLevel = PhotonLogLevel.ErrorsOnly;
    // Because auto-join is off, OnConnectedToMaster must join networkVersionLobby explicitly, so
    // room lists come only from that lobby.
    PhotonNetwork.autoJoinLobby = false;
    PhotonNetwork.UsePrefabCache = true;

    // Both room creation paths pass this lobby, so created rooms appear in the same list that the
    // typed lobby returns.
    networkVersionLobby = new TypedLobby(networkVersion, LobbyType.Default); // Join that network version lobby

  }

  /// <summary>
  /// Second step of the connect chain. Joining the lobby leads to OnJoinedLobby, which joins a
  /// random room in mode 2.
  /// </summary>
  void OnConnectedToMaster()
  {
    PhotonNetwork.JoinLobby(networkVersionLobby);

  }

  public void connectToPhoton()
  {
    // Guards against a second ConnectUsingSettings while a connection exists. This is called from
    // OnEnable, reconnectCoroutine, OnLeftLobby and both join buttons.
    if (!PhotonNetwork.connected)
    {
      try
      {
        PhotonNetwork.ConnectUsingSettings(networkVersion);
      }
      catch
      {

      }
    }
  }
  /// <summary>
  /// Raises the enable event. Also used in a toggle component.
  /// </summary>
  void OnEnable()
  {
    connectToPhoton();

    iSThereAWindowOnAfullScreenMode = false;

    GameObject carGarage = GameObject.Find("CAR_MOD_ROOT");

    carStoreGameObject = carGarage.transform.GetChild(0).gameObject;
    if (carStoreGameObject.activeInHierarchy)
    {
      carStoreGameObject.SetActive(false);
    }
    scrollPosition.y = scrollPosition.y;
    // Set number of palyers in a room to half.
    int numberOfPlayerPerRoom = userInformationComponent.userInformation.maxNumOfPlayerInRoom / 2;
    defaultNumberOfPlayers = string.Empty + numberOfPlayerPerRoom;
    numOfPlayers = Convert.ToByte(numberOfPlayerPerRoom);

    // Set a random view

    var position = UnityEngine.Random.Range(0, (cameraPositions.Length));
    mainCamera.transform.position = cameraPositions[position];
    mainCamera.transform.rotation = cameraRotations[position];

    lookAroundClothesShopComponent.enabled = false;

  }

  /// <summary>
  /// Raises the disable event. Also used in a toggle component.
  /// </summary>
  void OnDisable()
  {
    searchInputString = hagwallah_strings.roomSearchDeafultString;
    scrollPosition.y = scrollPosition.y;

    var position = UnityEngine.Random.Range(0, (cameraPositions.Length));
    mainCamera.transform.position = cameraPositions[position];
    mainCamera.transform.rotation = cameraRotations[position];

    // Closes the clothes shop only if the player was inside it, so that leaving play mode does not
    // leave the shop UI active.
    if (clothesEnterShopTrigger.enteredClothesShop)
    {
      productManager.closeShop();
      clothesEnterShopTrigger.enteredClothesShop = false;
      clothesStore.SetActive(false);
    }
    TellenoProductsManager.isShopOpen = false;

    hagwallaGetMoreCoinsComponent.getMoreCoins_ROOT.SetActive(false);
    if (PlayerMapManager.isMapOn)
    {
      mainCamera.enabled = true;
      playerMapManagerComponent.mapCamera.enabled = false;
      PlayerMapManager.isMapOn = false;
    }

    // Clearing the static spawn flag lets OnGUI and FixedUpdate resume lobby behaviour the next
    // time this component is enabled.
    playerSpwaned = false;
    FillGasTank.isInsideGasStation = false;
    // Restores the camera follow distances to these fixed values.
    cameraSmoothFollowComponent.collisionDistance = 4.2f;
    cameraSmoothFollowComponent.distance = 4.5f;
    cameraSmoothFollowComponent.height = 1.6f;
    characterWalkingGUIComponent.switchJumpButtonPostion(false);
    lookAroundClothesShopComponent.enabled = false;
    tellenoCameraLookAroundComponent.x = 0;
  }
  #endregion Awake methods

  // Use this for initialization
  /// <summary>
  /// Start this instance.
  /// </summary>
  void Start()
  {
    clothesStore.SetActive(false);
    clickingSound = GameObject.Find("soundManager").GetComponent<AudioSource>();
    soundManagerComponent = GameObject.Find("soundManager").GetComponent<SoundManager>();



    // Background of the room list
    // x cordinate of the back ground
    scrollPosX = Screen.width / 5;

    // y cordinate of the back ground
    scrollPosY = Screen.height / 5;

    // Width of the back ground
    qScreeWidth = scrollPosX * 3;

    // Height of the back ground
    qScreenHeight = scrollPosY * 3f;


    // Position of the progress bar under the room box. At 1920x1080 it sits at (288, 691.2) and
    // measures 1344 by 86.4.
    pos = new Vector2((scrollPosX / 4f) * 3, qScreenHeight + scrollPosY / 5f);
    size = new Vector2(qScreeWidth + scrollPosX / 2, scrollPosY / 2.5f);

    // At 1920x1080 the room box is at x 288, y 72, with width 1344 and height 648.
    roomListBoxRect = new Rect((scrollPosX / 4f) * 3, scrollPosY / 3f, qScreeWidth + scrollPosX / 2f, qScreenHeight);
    roomListIsEmptyLabelRect = new Rect(scrollPosX, qScreenHeight / 2, qScreeWidth, scrollPosY / 2);

    roomListScrollingRect = new Rect(scrollPosX, scrollPosY, qScreeWidth + scrollPosX / 5f, qScreenHeight - scrollPosY);

    roomListScrollingAreaRect = new Rect(0, 0, qScreeWidth, qScreenHeight);
    // A cell is three scrollPosX units wide. The label takes 2.5 units and the join button the
    // last 0.5 unit, so the label and button fill the cell box exactly.
    roomListCellBoxRect = new Rect(0, 0, (scrollPosX * 2 + scrollPosX), scrollPosY / 2);

    roomListCellLabelRect = new Rect(0, 0, (scrollPosX * 2 + scrollPosX / 2), scrollPosY / 2);
    roomListCellButtonRect = new Rect((scrollPosX * 2 + scrollPosX / 2), 0, scrollPosX / 2, scrollPosY / 2);

    searchTextfeildRect = new Rect(scrollPosX, scrollPosY * 0.6f, (scrollPosX * 2 + scrollPosX), scrollPosY / 3);

    smallFont = new GUIStyle();
    // Font sizes scale with screen height; 1080 gives 72 for smallFont and 36 for the skin
    // elements.
    smallFont.fontSize = Screen.height / 15;


    skin.box.fontSize = Screen.height / 30;
    skin.label.fontSize = Screen.height / 30;
    skin.button.fontSize = Screen.height / 30;
    skin.textField.fontSize = Screen.height / 30;

    // The Photon player name comes from the stored profile. The name is shown in the join and
    // leave chat messages that other clients send.
    PhotonNetwork.playerName = userInformationComponent.userInformation.userName;
    if (string.IsNullOrEmpty(PhotonNetwork.playerName))
    {
      playerSpwaned = false;
    }
  }

  void connectionStateNow()
  {
    print(PhotonNetwork.connectionStateDetailed.ToString());
  }

  #region Photon methods
  void OnConnectedToPhoton()
  {
    // Both rates are set to 10 per second once the connection is up.
    PhotonNetwork.sendRate = 10;
    PhotonNetwork.sendRateOnSerialize = 10;
  }

  /// <summary>
  /// Raises the disconnected from photon event.
  /// </summary>
  void OnDisconnectedFromPhoton()
  {
    // Resets play mode, then tries to reconnect after one second through reConnectCoroutine.
    resetPlayMode();
    StartCoroutine("reConnectCoroutine");
  }

  void OnFailedToConnectToPhoton(DisconnectCause cause)
  {
    resetPlayMode();
    StartCoroutine("reConnectCoroutine");
  }

  void OnConnectionFail(DisconnectCause cause)
  {
    // OnDisconnectedFromPhoton follows and resets the play mode; a second reset here would start a
    // second sync on the one socket while the first waits for its answer.
    StartCoroutine("reConnectCoroutine");
  }

  /// <summary>
  /// Static. OnApplicationPause sets it while the app is paused, and while it is true resetPlayMode
  /// does nothing.
  /// </summary>
  public static bool playerPausedThegame = false;

  /// <summary>
  /// Resets the play mode.
  /// </summary>
  public void resetPlayMode()
  {
    // Stop all output communications only when game is paused by the user or the camera on.
    if (!playerPausedThegame)
    {
      if (PhotonNetwork.inRoom)
      {
        PhotonNetwork.LeaveRoom();
      }
      if (playerSpwaned)
      {
        playerSpwaned = false;
      }
      NetworkGuiScript.gameMode = 2;

      userInformationComponent.syncWhileInGameplay();
      StartCoroutine("waitForOutGoingSyncRequests");
    }
  }

  /// <summary>
  /// Announces another client's arrival in the general chat channel, using the name that client
  /// set.
  /// </summary>
  void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
  {
    chatManagerComponent.sendChatMessage(ChatManager.chatChannel.general, hagwallah_strings.joinedRoom + newPlayer.name, string.Empty);
  }

  void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
  {
    chatManagerComponent.sendChatMessage(ChatManager.chatChannel.general, hagwallah_strings.leftRoom + otherPlayer.name, string.Empty);
  }

  /// <summary>
  /// Waits for out going sync requests.
  /// </summary>
  /// <returns>The for out going sync requests.</returns>
  IEnumerator waitForOutGoingSyncRequests()
  {

    // The three seconds give the sync started by syncWhileInGameplay time to send before loading
    // scene 1 destroys this object. The reconnect may have joined a room meanwhile; the landing
    // starts disconnected, as the main page button leaves it.
    yield return (new WaitForSeconds(3f));
    PhotonNetwork.Disconnect();
    UnityEngine.SceneManagement.SceneManager.LoadScene(1);
  }

  /// <summary>
  /// The palyer coroutine reconnection.
  /// </summary>
  IEnumerator reConnectCoroutine()
  {
    // The one-second pause comes before connectToPhoton, which does nothing if a connection
    // already exists again.
    yield return (new WaitForSeconds(1f));

    connectToPhoton();
  }

  /// <summary>
  /// Reconnects only when leaving the lobby went together with losing the connection.
  /// </summary>
  void OnLeftLobby()
  {
    if (!PhotonNetwork.connected)
    {
      connectToPhoton();
    }

  }

  /// <summary>
  /// Raises the photon max cccu reached event.
  /// </summary>
  void OnPhotonMaxCccuReached()
  {

  }

  /// <summary>
  /// Raises the joined lobby event.
  /// </summary>
  void OnJoinedLobby()
  {
    // Joins a random room only before spawning and only in mode 2. In mode 1 the player chooses a
    // room from the list instead.
    if (!playerSpwaned && NetworkGuiScript.gameMode == 2)
    {
      PhotonNetwork.JoinRandomRoom();
    }
    else
    {

    }
  }

  /// <summary>
  /// Raises the joined room event.
  /// </summary>
  void OnJoinedRoom()
  {
    // setPlayerProp must run first: it assigns equippedCar, which spwanPlayer instantiates.
    setPlayerProp();

    Vector3 carPosition = new Vector3(0f, 3f, 0f);
    Quaternion carRotation = Quaternion.Euler(0f, 0f, 0f);
    StartCoroutine(waitForOtherPlayersSpawn(carPosition, carRotation));

    // Sends this player's own name to the general channel as a joined message.
    chatManagerComponent.sendChatMessage(ChatManager.chatChannel.general, hagwallah_strings.joinedRoom + userInformationComponent.userInformation.userName, string.Empty);

  }

  IEnumerator waitForOtherPlayersSpawn(Vector3 position, Quaternion carRotation)
  {
    yield
         return (new WaitForSeconds(3f));

    // Pausing message dispatch stops incoming network events from being processed while the car
    // and character are placed and instantiated; the queue resumes right after the spawn.
    PhotonNetwork.isMessageQueueRunning = false;
    // After the 3 s wait, cars already present in the scene take part in the overlap test that
    // picks a free spot.
    position = testNewPoint(0f, 0f, 2770f, 1411f, 2800f, 1339f);

    Vector3 playerPos = position;
    // The character is placed 1.5 units toward negative x from the car.
    playerPos.x = playerPos.x - 1.5f;

    spwanPlayer(position, playerPos, carRotation);
    PhotonNetwork.isMessageQueueRunning = true;
  }
  /// <summary>
  /// Searches a grid for a free spot, stepping 10 in x and, after the x limit, 8 in z. With the
  /// arguments from waitForOtherPlayersSpawn it tries (2770,1411), (2780,1411) and so on to
  /// (2800,1411), then (2770,1403), and so on. It returns the first point with no car near it. If
  /// it reaches a blocked point where x &gt;= 2800 and z &lt;= 1339, it returns that point anyway.
  /// </summary>
  public Vector3 testNewPoint(float xAddition, float zAddition, float xStartingPoint = 3138f, float zStartingPoint = 1608, float xCoordLimit = 3168f, float zCoordLimit = 1592)
  {

    bool check = false;
    float xWillTryCoord = xStartingPoint + xAddition;
    float zWillTryCoord = zStartingPoint + zAddition;
    // 3138, 	1608
    Vector3 posWillTry = new Vector3(xWillTryCoord, 2f, zWillTryCoord);

    // Checks a sphere of radius 3 at height 2 around the candidate point.
    Collider[] collidersToCheckForCollision = Physics.OverlapSphere(posWillTry, 3);

    for (int i = 0; i < collidersToCheckForCollision.Length; i++)
    {
      // A point counts as taken if a collider tagged iamacar, or one whose object name contains
      // carSeat, is inside the sphere.
      if (collidersToCheckForCollision[i].CompareTag("iamacar") || collidersToCheckForCollision[i].gameObject.name.Contains("carSeat"))
      {
        check = true;
        break;
      }

    }

    if (check)
    {
      if (xWillTryCoord >= xCoordLimit)
      {
        xAddition = 0f;
        zAddition = zAddition - 8f;
        // The row limit is checked against the z just tried, before the 8 step applies, so the
        // last row tried is the one at or below zCoordLimit.
        if (zWillTryCoord <= zCoordLimit)
        {
          return posWillTry;
        }
        else
        {
          return testNewPoint(xAddition, zAddition, xStartingPoint, zStartingPoint, xCoordLimit, zCoordLimit);
        }
      }
      else
      {
        xAddition = xAddition + 10f;
        return testNewPoint(xAddition, zAddition, xStartingPoint, zStartingPoint, xCoordLimit, zCoordLimit);
      }
    }
    else
    {
      return posWillTry;
    }

  }

  /// <summary>
  /// Raises the created room event.
  /// </summary>
  void OnCreatedRoom()
  {

  }

  /// <summary>
  /// Raises the photon random join failed event.
  /// </summary>
  void OnPhotonRandomJoinFailed()
  {
    // A random join fails when no open room is available, so this creates a room named "Hagwalla "
    // plus a number from 1 to 9998, with a fixed maximum of 7 players.
    string roomNameNumber = "Hagwalla " + UnityEngine.Random.Range(1, 9999);
    PhotonNetwork.CreateRoom(roomNameNumber, new RoomOptions() {isOpen = true, isVisible = true, maxPlayers = 7 }, networkVersionLobby);
  }

  /// <summary>
  /// Raises the photon create room failed event.
  /// </summary>
  void OnPhotonCreateRoomFailed()
  {

    // Room creation fails if, for example, the name is already taken, so this retries with a new
    // random name and resets the progress bar.
    progress = 0.0f;

    string roomNameNumber = "Hagwalla " + UnityEngine.Random.Range(1, 9999);
    PhotonNetwork.CreateRoom(roomNameNumber, new RoomOptions() {isOpen = true, isVisible = true, maxPlayers = 7 }, networkVersionLobby);
  }
  #endregion Photon methods

  #region GUI Methods
  void OnGUI()
  {
    // The lobby GUI is drawn only before the player spawns and while no full-screen window is
    // open. While disconnected, it shows the failure box only if connectFailed is set.
    if (!playerSpwaned && !iSThereAWindowOnAfullScreenMode)
    {
      if (NetworkGuiScript.gameMode == 1)
      {
        GUI.skin = skin;
        if (!PhotonNetwork.connected)
        {
          if (connectFailed)
          {
            viewBox(2);
          }
          return;

        }
        else
        {
          viewBox(1);
        }
      }
      else if (NetworkGuiScript.gameMode > 1)
      {

      }
    }
    else
    {

    }
  }

  /// <summary>
  /// View the specified view.
  /// </summary>
  /// <param name="view">View.</param>
  void viewBox(int view)
  {

    // View 1 draws the room list, the search field, the create-room form and the progress bar, but
    // only while outside a room. View 2 draws only the connection-failed box.
    if (view == 1)
    {
      if (PhotonNetwork.room == null)
      {

        GUI.Box(roomListBoxRect, hagwallah_strings.listOfRoomsTitleText);

        searchInputString = GUI.TextField(searchTextfeildRect, searchInputString, 20);

        float height = 0;
        // The empty check reads the live server list, while the cells come from the cached
        // roomList, which FixedUpdate rebuilds on its timer.
        if (PhotonNetwork.GetRoomList().Length == 0)
        {

          // check if there is loading, so it does not draw the label..
          if (!showProgress)
          {

            GUI.Label(roomListIsEmptyLabelRect, hagwallah_strings.emptyRoomListText);
          }

        }
        else
        {

          // The scroll content grows with the room count: 10 rooms at scrollPosY 216 give a height
          // of 10 × 127.06 ≈ 1270.6.
          height = roomList.Length * (scrollPosY / 1.7f);
          roomListScrollingAreaRect.height = height;
          scrollPosition = GUI.BeginScrollView(roomListScrollingRect, scrollPosition, roomListScrollingAreaRect, GUIStyle.none, GUIStyle.none);

          string roomNameString = string.Empty;
          localRoomInfo localRoomInfoStruct;
          int count = 0;
          // Filtering is case-insensitive and matches substrings of the raw room name. count packs
          // matching rows together so that the list has no gaps.
          if (searchInputString != string.Empty && !searchInputString.Equals(hagwallah_strings.roomSearchDeafultString))
          {
            for (int i = 0; i < roomList.Length; i++)
            {


              localRoomInfoStruct = roomList[i];

              if (localRoomInfoStruct.nameNotFixed.IndexOf(searchInputString, StringComparison.OrdinalIgnoreCase) >= 0)
              {
                roomListCellBoxRect.y = (scrollPosY / 1.7f) * count;

                GUI.Box(roomListCellBoxRect, string.Empty);

                roomNameString = localRoomInfoStruct.name;
                roomListCellLabelRect.y = (scrollPosY / 1.7f) * count;

                GUI.Label(roomListCellLabelRect, roomNameString + " \n" + localRoomInfoStruct.playerCount + "/" + localRoomInfoStruct.maxPlayers);

                roomListCellButtonRect.y = (scrollPosY / 1.7f) * count;

                if (GUI.Button(roomListCellButtonRect, hagwallah_strings.joinButtonText))
                {

                  // Joins by the raw name, because that is the name the server knows.
                  PhotonNetwork.JoinRoom(localRoomInfoStruct.nameNotFixed);
                  showProgress = true;

                  updatePlayerCount();
                  connectToPhoton();

                }
                count++;
              }
            }
          }
          else
          {
            for (int i = 0; i < roomList.Length; i++)
            {


              localRoomInfoStruct = roomList[i];

              roomListCellBoxRect.y = (scrollPosY / 1.7f) * i;

              GUI.Box(roomListCellBoxRect, string.Empty);

              roomNameString = localRoomInfoStruct.name;
              roomListCellLabelRect.y = (scrollPosY / 1.7f) * i;

              GUI.Label(roomListCellLabelRect, roomNameString + " \n" + localRoomInfoStruct.playerCount + "/" + localRoomInfoStruct.maxPlayers);

              roomListCellButtonRect.y = (scrollPosY / 1.7f) * i;

              if (GUI.Button(roomListCellButtonRect, hagwallah_strings.joinButtonText))
              {

                PhotonNetwork.JoinRoom(localRoomInfoStruct.nameNotFixed);
                showProgress = true;

                updatePlayerCount();
                connectToPhoton();

              }

            }
          }

          GUI.EndScrollView();
        }


        GUI.Box(new Rect((scrollPosX / 4f) * 3, qScreenHeight + scrollPosY / 2f, qScreeWidth + scrollPosX / 2, scrollPosY + scrollPosY / 3f), string.Empty);

        // Creates a label called status
        GUI.Label(new Rect(scrollPosX + qScreeWidth / 3f * 2f, qScreenHeight + scrollPosY / 1.7f, qScreeWidth / 3f, scrollPosY / 3f), hagwallah_strings.nameLabelText);

        // Creates a text field for creating a room
        roomName = GUI.TextField(new Rect(scrollPosX + qScreeWidth / 7f, qScreenHeight + scrollPosY / 1.7f, qScreeWidth / 2f, scrollPosY / 3f), roomName, 20);

        // Creates a label called player/room
        skin.label.fontSize = Screen.height / 41;
        // The label font is reduced only for this label and restored to height / 30 right after.
        GUI.Label(new Rect(scrollPosX + qScreeWidth / 3f * 2f, qScreenHeight + scrollPosY, qScreeWidth / 3f, scrollPosY / 3f), "(" + userInformationComponent.userInformation.maxNumOfPlayerInRoom + hagwallah_strings.numOfPlayersInRoom + ") " + hagwallah_strings.numOfPlayersInRoomLabelText);
        skin.label.fontSize = Screen.height / 30;

        defaultNumberOfPlayers = GUI.TextField(new Rect(scrollPosX + qScreeWidth / 7f, qScreenHeight + scrollPosY, qScreeWidth / 2f, scrollPosY / 3f), defaultNumberOfPlayers, 2);



        // Filter the number to accept only numbers. 
        defaultNumberOfPlayers = Regex.Replace(defaultNumberOfPlayers, "[^0-9]", string.Empty);
        if (defaultNumberOfPlayers != null)
        {
          if (defaultNumberOfPlayers != string.Empty)
          {

            int numberOfPlayersUnderTheLimit = int.Parse(defaultNumberOfPlayers);
            // With a maximum of 15, typing "20" resets the field to "15", and typing "1" or "0"
            // raises it to "3".
            if (numberOfPlayersUnderTheLimit > userInformationComponent.userInformation.maxNumOfPlayerInRoom && numberOfPlayersUnderTheLimit <= 99)
            {
              defaultNumberOfPlayers = string.Empty + userInformationComponent.userInformation.maxNumOfPlayerInRoom;
            }
            else if (numberOfPlayersUnderTheLimit < 3 && numberOfPlayersUnderTheLimit > -1)
            {
              defaultNumberOfPlayers = "3";
            }

          }
        }

        // Creates a button to create new room
        if (GUI.Button(new Rect(scrollPosX + qScreeWidth / 7f, qScreenHeight + scrollPosY + scrollPosY / 2.5f, scrollPosX * 2 + scrollPosX / 2, scrollPosY / 3), hagwallah_strings.createRoomLabelText))
        {
          if (defaultNumberOfPlayers != string.Empty && defaultNumberOfPlayers != null)
          {
            numOfPlayers = Convert.ToByte(defaultNumberOfPlayers);
            // Range check on the converted value, applied again because the field can still hold a
            // value outside 3..max at the moment of the click.
            if (numOfPlayers > 2 && numOfPlayers <= userInformationComponent.userInformation.maxNumOfPlayerInRoom)
            {
              roomName = SwearWords.profanityFilter(roomName);
              // CreateRoom returns whether the request was sent. The bar is started only in that
              // case.
              if (PhotonNetwork.CreateRoom(roomName, new RoomOptions() {isOpen = true, isVisible = true, maxPlayers = numOfPlayers }, networkVersionLobby))
              {
                showProgress = true;
              }
            }
          }

        }


        GUI.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), progressBarEmpty);
        GUI.DrawTexture(new Rect(pos.x, pos.y, (size.x) * Mathf.Clamp01(progress), size.y), progressBarFull);
      }

    }
    else if (view == 2)
    {
      GUI.Box(new Rect((scrollPosX / 4f) * 3, scrollPosY / 3f, qScreeWidth + scrollPosX / 2f, qScreenHeight + scrollPosY + scrollPosY / 2f), hagwallah_strings.connectionFailedLabelText);
    }


    // Advances the bar once per distinct detailed connection state, ignoring JoinedLobby. Five
    // changes fill it completely (5 × 0.2 = 1.0).
    if (showProgress && !photonStateSwitch.Equals(PhotonNetwork.connectionStateDetailed.ToString()))
    {
      if (!PhotonNetwork.connectionStateDetailed.ToString().Equals("JoinedLobby"))
      {
        progress = progress + 0.2f;
      }
      photonStateSwitch = PhotonNetwork.connectionStateDetailed.ToString();
    }

  }
  #endregion
  string photonStateSwitch = string.Empty;

  /// <summary>
  /// Fixeds the update.
  /// </summary>
  void FixedUpdate()
  {
    // Once spawned, the main camera's audio listener is turned off and stays off.
    if (playerSpwaned)
    {
      if (mainCameraAudioListener.enabled)
      {
        mainCameraAudioListener.enabled = false;
      }
    }
    else
    {

    }

    // Retries JoinRandomRoom on every fixed step while the client is in the lobby in mode 2 and
    // has not spawned, in addition to the single call from OnJoinedLobby.
    if (!playerSpwaned && NetworkGuiScript.gameMode == 2)
    {
      if (PhotonNetwork.connectionStateDetailed == ClientState.JoinedLobby)
      {
        if (NetworkGuiScript.gameMode == 2)
        {
          PhotonNetwork.JoinRandomRoom();
        }
      }
    }
    else
    {

    }

    if (!playerSpwaned && !iSThereAWindowOnAfullScreenMode)
    {

      if (NetworkGuiScript.gameMode == 1)
      {
        // Builds the list immediately when it is empty, so rooms appear without waiting for the
        // timer.
        if (roomList == null || roomList.Length == 0)
        {
          roomList = new localRoomInfo[PhotonNetwork.GetRoomList().Length];
          int i = 0;
          foreach (RoomInfo roomInfo in PhotonNetwork.GetRoomList())
          {
            roomList[i].name = ArabicSupport.ArabicFixer.Fix(roomInfo.name);
            roomList[i].nameNotFixed = roomInfo.name;
            roomList[i].maxPlayers = roomInfo.maxPlayers;
            roomList[i].playerCount = roomInfo.playerCount;
            i++;
          }
          // Sorts by player count, highest first: counts 2, 5 and 3 are listed as 5, 3, 2.
          Array.Sort(roomList, delegate (localRoomInfo x, localRoomInfo y)
          {
            return y.playerCount.CompareTo(x.playerCount);
          });
        }

        palayrInRoomsCounter = palayrInRoomsCounter - Time.deltaTime;
        if (palayrInRoomsCounter < 0)
        {
          updatePlayerCount();
          palayrInRoomsCounter = 5;
        }
        // A full rebuild picks up rooms that were added or removed. updatePlayerCount only changes
        // counts for rooms already in the list.
        timer = timer - Time.deltaTime;
        if (timer < 0)
        {
          roomList = new localRoomInfo[PhotonNetwork.GetRoomList().Length];
          int i = 0;
          foreach (RoomInfo roomInfo in PhotonNetwork.GetRoomList())
          {
            roomList[i].name = ArabicSupport.ArabicFixer.Fix(roomInfo.name);
            roomList[i].nameNotFixed = roomInfo.name;
            roomList[i].maxPlayers = roomInfo.maxPlayers;
            roomList[i].playerCount = roomInfo.playerCount;
            i++;
          }
          Array.Sort(roomList, delegate (localRoomInfo x, localRoomInfo y)
          {
            return y.playerCount.CompareTo(x.playerCount);
          });

          timer = 30; // reset the counter
        }

        // A change in the search text scrolls the list back to the top, because the filtered rows
        // are renumbered from 0.
        if (!searchInputStringHolder.Equals(searchInputString))
        {
          searchInputStringHolder = searchInputString;
          scrollPosition.y = 0f;
        }
      }
    }
  }
  string searchInputStringHolder = string.Empty;

  /// <summary>
  /// Matches cached rooms to server rooms by raw name, checking every pair. Rooms that no longer
  /// exist on the server keep their old count until the next rebuild.
  /// </summary>
  void updatePlayerCount()
  {
    for (int i = 0; i < roomList.Length; i++)
    {
      foreach (RoomInfo roomInfo in PhotonNetwork.GetRoomList())
      {
        if (roomList[i].nameNotFixed.Equals(roomInfo.name))
        {
          roomList[i].playerCount = roomInfo.playerCount;
        }
      }

    }
  }

  float dt = 0f;
  float touchDelta = 0f;
  Vector2 glassDelta = Vector2.zero;
  /// <summary>
  /// Update this instance.
  /// </summary>
  void Update()
  {
    if (Input.touchCount > 0)
    {
      touch = Input.touches[0];
      if (touch.phase == TouchPhase.Moved)
      {

        // Scales the touch movement by the frame time divided by the touch time. A zero, NaN or
        // infinite ratio falls back to 1.
        dt = Time.deltaTime / touch.deltaTime;
        if (dt == 0 || float.IsNaN(dt) || float.IsInfinity(dt))
        {

          dt = 1f;
        }
        glassDelta = touch.deltaPosition * dt;
        touchDelta = dt;

        scrollPosition.y += glassDelta.y;
      }
    }
    else if (touchDelta > 0f && Input.touchCount == 0)
    {
      // After the finger lifts, the list keeps scrolling while touchDelta shrinks by 35% each
      // frame: 1, 0.65, 0.4225, and so on.
      scrollPosition.y += glassDelta.y * (touchDelta / 2f) / 15;
      touchDelta = touchDelta - touchDelta * 0.35f;
      if (touchDelta < 0)
      {
        touchDelta = 0;
      }
    }

    // Checked every frame: without internet access, control goes to the landing scene.
    if (Application.internetReachability == NetworkReachability.NotReachable)
    {
      playerSettingsManagerComponent.moveToLandingScene();
    }

  }



  /// <summary>
  /// Static flag shared by OnGUI, FixedUpdate, OnJoinedLobby and resetPlayMode. It becomes true
  /// only in waitForPlayerSetup or spwanPlayerOnly.
  /// </summary>
  public static bool playerSpwaned = false;
  TellenoProduct equippedCar;
  /// <summary>
  /// Instantiates, over the network, the prefab named after the runtime class of the equipped car,
  /// then the character. After one second, waitForPlayerSetup aims the camera and marks the player
  /// as spawned.
  /// </summary>
  public void spwanPlayer(Vector3 carPosition, Vector3 charPosition, Quaternion playerRotation)
  {
    if (!playerSpwaned)
    {

      FillGasTank.isInsideGasStation = false;

      try
      {
        playerCar = PhotonNetwork.Instantiate(equippedCar.GetType().Name, carPosition, playerRotation, 0);
      }
      catch (System.Exception e)
      {
        print(e);
        // Old versions means old keywords.. ex: allCars is now called allCars_1.. So equipped order have the wrong keywords.. this fixes it..
        equippedCar = userInformationComponent.productManager.products.list.Find(element => element.GetType().BaseType.Name.Equals("allCars_1") && element.productGameobjectStruct.isDefualt == true);
        playerCar = PhotonNetwork.Instantiate(equippedCar.GetType().Name, carPosition, playerRotation, 0);
      }

      // ************* Printng chars... on ***********
      player = PhotonNetwork.Instantiate(alKingChar.name, charPosition, playerRotation, 0);
      // ************* Printng chars... off ***********

      showProgress = false;
      progress = 0.0f;
      StartCoroutine(waitForPlayerSetup());

      soundManagerComponent.fadInGamePlay(20f, 20f);
    }


  }
  /// <summary>
  /// Spwans the player only after castle diamond.
  /// </summary>
  /// <param name="charPosition">Char position.</param>
  /// <param name="playerRotation">Player rotation.</param>
  public void spwanPlayerOnly(Vector3 charPosition, Quaternion playerRotation)
  {
    if (!playerSpwaned)
    {

      FillGasTank.isInsideGasStation = false;


      // ************* Printng chars... on ***********
      player = PhotonNetwork.Instantiate(alKingChar.name, charPosition, playerRotation, 0);
      // ************* Printng chars... off ***********

      showProgress = false;
      progress = 0.0f;

      // The camera follows the character's third child transform, so the prefab must have at least
      // three children.
      cameraSmoothFollowComponent.target = player.transform.GetChild(2).transform;
      playerSpwaned = true;

      soundManagerComponent.fadInGamePlay(20f, 20f);
    }


  }

  /// <summary>
  /// The palyer coroutine. to spwan all objects.
  /// </summary>
  IEnumerator waitForPlayerSetup()
  {
    yield return (new WaitForSeconds(1f));


    cameraSmoothFollowComponent.target = player.transform.GetChild(2).transform;
    playerSpwaned = true;

    // Mode 2 is set after spawning, so a later reset or reconnect goes straight to a random room.
    NetworkGuiScript.gameMode = 2;

  }

  // Stop things on the application loose focus
  void OnApplicationPause(bool pauseStatus)
  {
    // False statement means the application now gained focus in the device.. 
    if (!pauseStatus)
    {

      playerPausedThegame = false;

      if (PhotonNetwork.room == null)
      { // Become on the Landing Screen.. reset all things

        TellenoProductsManager.isShopOpen = false;
        PlayerSettingsManager.isSettingOn = false;
        playerSpwaned = false;
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);

      }



    }
    else
    {
      playerPausedThegame = true;
      PlayerPrefs.Save();
    }
  }

  /// <summary>
  /// Sets the player custom properties. as the Equiped car and current drifting state.
  /// </summary>
  public void setPlayerProp()
  {
    // Builds this player's custom properties: a drift value starting at 0, the equipped car's
    // productID, and every equipped productID joined with commas. For example, IDs 4, 9 and 12
    // give "4,9,12".
    ExitGames.Client.Photon.Hashtable props = new ExitGames.Client.Photon.Hashtable();

    props.Add("drift", 0);

    string equippedProductsString = string.Empty;
    for (int i = 0; i < userInformationComponent.userInformation.equipedProducts.Count; i++)
    {

      if (i == 0)
      {
        equippedProductsString = string.Empty + userInformationComponent.userInformation.equipedProducts[i].productID; // name important for loop
      }
      else
      {
        equippedProductsString = equippedProductsString + "," + userInformationComponent.userInformation.equipedProducts[i].productID;
      }

    }
    // Only the first equipped product whose base type is allCars_1 is used; with none equipped, the
    // default car is equipped, as the profile load does.
    equippedCar = userInformationComponent.userInformation.equipedProducts.Find(element => element.GetType().BaseType.Name.Equals("allCars_1"));
    if (equippedCar == null)
    {
      equippedCar = userInformationComponent.productManager.products.list.Find(element => element.GetType().BaseType.Name.Equals("allCars_1") && element.productGameobjectStruct.isDefualt == true);
      userInformationComponent.userInformation.equipedProducts.Add(equippedCar);
    }
    props.Add("equippedCar", equippedCar.productID); //name important for chars array list
    props.Add(Hashtable_strings.hashtableEquipedProductsString, equippedProductsString);

    // Publishes the table on the local Photon player, where the other clients in the room can read
    // it.
    PhotonNetwork.player.SetCustomProperties(props, null, false);
  }

}
