/*
 * Keeps the player's account data in step with a game server over an asynchronous client, as a
 * single persistent Unity object. syncPlayerData and getAllInfoFromServer request the stored
 * profile, and responseGetAllUserInformation validates it, resolves product IDs into product
 * objects and checks the app version. During gameplay, syncWhileInGameplay saves a local snapshot
 * to ObscuredPrefs, then asks the server for current values.
 * responseSetAllInfoToServerAfterCalculation merges those values with session deltas or the
 * snapshot and sends the result back, and setAllInfoToServerAfterCalculation clears the snapshot
 * once the server answers "1". Work handed in through Enqueue runs on the main thread in Update,
 * so the reply coroutines can be started from other threads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;

public class UserInformationManager : MonoBehaviour
{

    /// <summary>
    /// Used only as the first delay before tryToGetUserinformation runs; after that the retry
    /// repeats every 0.5 seconds, not every 0.1.
    /// </summary>
    private const float numberOfrepeatPerSecondForInvokes_checkIfWeReceivedAResponse = 0.1f; //Once every 0.1 second we will  invoke


    #region EncryptionService declarations
    private magic_mashroom_2 network_EncryptionService;
    #endregion

    #region UI related objects
    public popUpManager popUpManagerComponent;
    #endregion

    #region products declarations
    public TellenoProducts products;
    public TellenoProductsManager productManager;
    #endregion

    #region ASYNC client declarations
    public AsynchronousClient asyncClient; //I want to make this avalible for other scripts such as location picker and username ui
    #endregion

    #region Misc Declarations
    public UsernameGuiScript usernameGuiScriptObj;
    #endregion

    #region Serializable objects to be sent to server
    /// <summary>
    /// Wire format for the profile in both directions; JsonUtility maps its public field names to
    /// JSON keys, and product lists travel as comma-separated product ID strings.
    /// </summary>
    [System.Serializable]
    public class UserInformationSerializable
    {
        public string appVersionAndroid = "2.8"; //these would be over-written by the server
        public string appVersioniOS = "2.8";//these would be over-written by the server

        public bool kickStatus = true; //these would be over-written by the server

        public int maxNumOfPlayerInRoom = 15; //these would be over-written by the server

        public double timeStamp;

        public string userName = "Guest";

        public int coin;
        public int ruby;
        public int rep;
        public int driftMax;
        public int dailyRepsGiveAway;
        public string equipedProducts;
        public string boughtProducts;
    }

    #region Temp Objects

    /// <summary>
    /// Live in-memory profile held in ObscuredTypes; the *Session fields hold amounts gained during
    /// play, which are added onto the server's values and then zeroed in
    /// responseSetAllInfoToServerAfterCalculation.
    /// </summary>
    public class UserInformation
    {
        public ObscuredString appVersionAndroid = "2.8"; //these would be over-written by the server
        public ObscuredString appVersioniOS = "2.8";//these would be over-written by the server

        public ObscuredBool kickStatus = true; //these would be over-written by the server

        public ObscuredInt maxNumOfPlayerInRoom = 15; //these would be over-written by the server

        public ObscuredDouble timeStamp = 0;

        public ObscuredString userName = "Guest";

        public ObscuredInt coin = 150;
        public ObscuredInt coinSession = 0;
        public ObscuredInt ruby = 20;
        public ObscuredInt rubySession = 0;
        public ObscuredInt rep = 0;
        public ObscuredInt repSession = 0;
        public ObscuredInt driftMax = 0;
        public ObscuredInt driftMaxSession = 0;
        public ObscuredInt dailyRepsGiveAway = 0;
        public ObscuredInt dailyRepsGiveAwaySession = 0;
        public List<TellenoProduct> equipedProducts = new List<TellenoProduct>();
        public List<TellenoProduct> boughtProducts = new List<TellenoProduct>();
    }
    #endregion
    #endregion

    #region UserInformation Instances
    /// <summary>
    /// Starts with userName "Guest"; setAllInfoToServer sends nothing until getAllInfoFromServer
    /// has replaced that name.
    /// </summary>
    public UserInformation userInformation = new UserInformation();
    #endregion

    #region Server Request Objects
    [System.Serializable]
    public class ServerRequestMessage
    {
        /// <summary>
        /// reqID 1 is sent with a username for both kinds of get request, 0 with a full serialized
        /// profile for the set request, and UsernameGuiScript uses 2 for creating a user.
        /// </summary>
        public byte reqID;
        public string msg;
    }
    #endregion


    ObscuredString getUserIformationURL = "http://userinfo.example/UserInformationUtility/GetUserInformation.php";
    ObscuredString setUserIformationURL = "http://userinfo.example/UserInformationUtility/SetUserInformationV2.php";

    /// <summary>
    /// Reused for every request; its fields are overwritten and serialized at once, so each sent
    /// string captures the values at that moment.
    /// </summary>
    ServerRequestMessage messageHolder;

    /// <summary>
    /// Held in memory only, so it starts false on every launch even when a snapshot from an earlier
    /// run is still stored under "savedPlayerData".
    /// </summary>
    bool syncPrevPlayerData;

    #region Statemachine
    int stateHolder = 100;
    #endregion

    public static UserInformationManager Instance
    {
        get
        {
            return instance;
        }
    }
    static UserInformationManager instance = null;
    /// <summary>
    /// Static and locked on every access, because Enqueue may be called from other threads while
    /// Update drains it on the main thread.
    /// </summary>
    static readonly Queue<Action> _executionQueue = new Queue<Action>();
    void Awake()
    {
        #region Awake()
        // Singleton rule: a second manager destroys its own GameObject, so the first instance
        // keeps the client and queue across scenes.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }

        DontDestroyOnLoad(gameObject);
        #region ASYNC Stuff
        // If construction throws, the exception is only logged and asyncClient stays unassigned.
        try
        {
            asyncClient = new AsynchronousClient(this);
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
        #endregion
        #region Message holder init
        messageHolder = new ServerRequestMessage();
        #endregion

        // Connection checks start after 1 second and repeat every second until
        // cancelAllInvokesInThisBehaviour stops them.
        InvokeRepeating("checkConnection", 1, 1);

        #endregion
    }

    void checkConnection()
    {
        #region checkConnection()
        // Reconnects on each tick while disconnected; the no-connectivity popup is shown only in
        // build scenes 0 and 1 and only once a username is stored, so a player still choosing a
        // name does not get it.
        if (AsynchronousClient.currentConnictionState == AsynchronousClient.ConnectionState.disconnected || asyncClient.isConnected() == false)
        {
            asyncClient.connect();
            if ((SceneManager.GetActiveScene().buildIndex == 0 || SceneManager.GetActiveScene().buildIndex == 1))
            {
                if (PlayerPrefs.HasKey("UserName"))
                {
                    showNetworkIssuePopup();
                }
            }

        }
        else
        {
            popUpManagerComponent.disableNoConectivityPopUp();
        }
        #endregion
    }

    #region ExecutionQueue
    // Update is called once per frame
    public void Update()
    {
        // Runs every queued action within one frame; the lock is re-entrant, so an action that
        // enqueues more work from the main thread is also drained in this loop.
        lock (_executionQueue)
        {
            while (_executionQueue.Count > 0)
            {
                _executionQueue.Dequeue()();
            }
        }
    }
    /// <summary>
    /// Wraps the coroutine in an Action so that StartCoroutine is called from Update on the main
    /// thread; an exception thrown by StartCoroutine is discarded.
    /// </summary>
    public void Enqueue(IEnumerator action)
    {
        lock (_executionQueue)
        {
            _executionQueue.Enqueue(() =>
            {
                try
                {
                    StartCoroutine(action);
                }
                catch (Exception) { }
            });
        }
    }
    /// <summary>
    /// Turns a plain Action into a one-step coroutine, so both overloads share the same queue path;
    /// the action runs when that coroutine is started.
    /// </summary>
    public void Enqueue(Action action)
    {
        Enqueue(ActionWrapper(action));
    }
    IEnumerator ActionWrapper(Action a)
    {
        a();
        yield return null;
    }
    #endregion

    #region getting user infromation
    public void syncPlayerData()
    {
        #region syncPlayerData()
        if (network_EncryptionService == null)
        {
            network_EncryptionService = new magic_mashroom_2();
        }
        // In scenes 0 and 1 the network screen buttons stay disabled until a profile reply passes
        // the version check.
        if ((SceneManager.GetActiveScene().buildIndex == 0 || SceneManager.GetActiveScene().buildIndex == 1))
        {
            NetworkGuiScript.disableButtonsOnScreen = true;
        }
        // Without a stored username there is no profile to fetch, so nothing is sent.
        if (PlayerPrefs.HasKey("UserName"))
        {
            getUserInformation();
        }

        #endregion
    }

    void getUserInformation()
    {
        #region getUserInformation()
        if (asyncClient.isConnected())
        {
            getAllInfoFromServer();
        }
        else
        {
            // While offline, retries after 0.1 seconds and then every 0.5 seconds until
            // tryToGetUserinformation finds a connection.
            InvokeRepeating("tryToGetUserinformation", UserInformationManager.numberOfrepeatPerSecondForInvokes_checkIfWeReceivedAResponse, 0.5f);
        }
        #endregion
    }

    void tryToGetUserinformation()
    {
        #region tryToGetUserinformation()
        if (asyncClient.isConnected())
        {
            // CancelInvoke by name stops every pending repetition, including ones scheduled by
            // repeated calls to getUserInformation.
            CancelInvoke("tryToGetUserinformation");
            getAllInfoFromServer();
        }
        #endregion
    }

    /// <summary>
    /// Reads the stored username, turns it back into plain text with magicMashroom.Decrypt and the
    /// same key UsernameGuiScript uses with Encrypt, and sends it as a getPlayerData request with
    /// reqID 1.
    /// </summary>
    public void getAllInfoFromServer()
    {
        #region getAllInfoFromServer()
        string encryptedUserName = PlayerPrefs.GetString("UserName");
        userInformation.userName = magicMashroom.Decrypt(encryptedUserName, "KEY_PLACEHOLDER_");

        messageHolder.reqID = 1;
        messageHolder.msg = userInformation.userName;
        string dataToSend = JsonUtility.ToJson(messageHolder);
        asyncClient.sendData(dataToSend, AsynchronousClient.Request.getPlayerData);
        #endregion
    }

    /// <summary>
    /// Retry coroutine: it repeats the connection check and request through getUserInformation.
    /// </summary>
    public IEnumerator getAllInfoFromServerTimedOut()
    {
        #region getAllInfoFromServerTimedOut()
        getUserInformation();
        yield return null;
        #endregion
    }

    /// <summary>
    /// Handles the profile reply; an empty reply restarts syncPlayerData, and a missing version or
    /// username string ends the coroutine before any value is applied.
    /// </summary>
    public IEnumerator responseGetAllUserInformation(string dataSent)
    {
        #region responseGotAllUserInformation()
        if (string.IsNullOrEmpty(dataSent))
        {
            syncPlayerData(); //lets try to get user information again
            yield return null;
        }
        else
        {
            dataSent = dataSent.Trim();
            UserInformationSerializable usrinfo = JsonUtility.FromJson<UserInformationSerializable>(dataSent); //this json string is correct

            if (!checkStringValue(usrinfo.appVersionAndroid)) { yield break; }
            if (!checkStringValue(usrinfo.appVersioniOS)) { yield break; }
            if (!checkStringValue(usrinfo.userName)) { yield break; }

            if (!checkBoolValue(usrinfo.kickStatus)) { yield break; }

            if (!checkIntValue(usrinfo.maxNumOfPlayerInRoom)) { yield break; }

            if (!checkDoubleValue(usrinfo.timeStamp)) { yield break; }

            // A currency or counter that fails the check becomes 0 instead of aborting the update.
            if (!checkIntValue(usrinfo.coin)) { usrinfo.coin = 0; }
            if (!checkIntValue(usrinfo.ruby)) { usrinfo.ruby = 0; }
            if (!checkIntValue(usrinfo.rep)) { usrinfo.rep = 0; }
            if (!checkIntValue(usrinfo.dailyRepsGiveAway)) { usrinfo.dailyRepsGiveAway = 0; }
            if (!checkIntValue(usrinfo.driftMax)) { usrinfo.driftMax = 0; }

            // The server's version strings are kept aside for the comparison below; the local
            // appVersion fields are not overwritten, so the client's own values stay as the left
            // side of CompareTo.
            string appAndroidVerReceivedFromServer = usrinfo.appVersionAndroid;
            string appiOSVerReceivedFromServer = usrinfo.appVersioniOS;

            userInformation.kickStatus = usrinfo.kickStatus;

            userInformation.maxNumOfPlayerInRoom = usrinfo.maxNumOfPlayerInRoom;

            userInformation.timeStamp = usrinfo.timeStamp;

            userInformation.userName = usrinfo.userName;

            userInformation.coin = usrinfo.coin;
            userInformation.ruby = usrinfo.ruby;
            userInformation.rep = usrinfo.rep;
            userInformation.dailyRepsGiveAway = usrinfo.dailyRepsGiveAway;
            userInformation.driftMax = usrinfo.driftMax;

            #region Get equmiped products
            // Each comma-separated ID is looked up in products.pList and unknown IDs are skipped;
            // for example "7,x,9" with no product "x" gives two equipped products.
            if (!string.IsNullOrEmpty(usrinfo.equipedProducts))
            {
                userInformation.equipedProducts.Clear();
                string[] equipedProductsIds = usrinfo.equipedProducts.Split(',');
                for (int i = 0; i < equipedProductsIds.Length; i++)
                {
                    TellenoProduct exProd;
                    if (products.pList.TryGetValue(equipedProductsIds[i], out exProd))
                    {
                        userInformation.equipedProducts.Add(exProd);
                    }
                }

            }
            else
            {
                // An empty or missing equipped list from the server is replaced by every product
                // flagged isDefualt.
                userInformation.equipedProducts.Clear();
                userInformation.equipedProducts.AddRange(products.list.FindAll(element => { return element.productGameobjectStruct.isDefualt; }));
            }
            #endregion  

            #region Get bought products
            if (!string.IsNullOrEmpty(usrinfo.boughtProducts))
            {
                userInformation.boughtProducts.Clear();
                string[] boughtProductsIds = usrinfo.boughtProducts.Split(',');
                for (int i = 0; i < boughtProductsIds.Length; i++)
                {
                    TellenoProduct exProd;
                    if (products.pList.TryGetValue(boughtProductsIds[i], out exProd))
                    {
                        userInformation.boughtProducts.Add(exProd);
                    }
                }
            }
            else
            {
                userInformation.boughtProducts.Clear();
                userInformation.boughtProducts.AddRange(products.list.FindAll(element => { return element.productGameobjectStruct.isDefualt; }));
            }
            #endregion

            #region Default bought and equipt cars Compatibility

            // Guarantees each list holds a product whose base type is named allCars_1, by adding
            // the first default one when the server data had none.
            if (userInformation.boughtProducts.Find(element => element.GetType().BaseType.Name.Equals("allCars_1")) == null)
            {
                userInformation.boughtProducts.Add(products.list.Find(element => element.GetType().BaseType.Name.Equals("allCars_1") && element.productGameobjectStruct.isDefualt == true));
            }
            if (userInformation.equipedProducts.Find(element => element.GetType().BaseType.Name.Equals("allCars_1")) == null)
            {
                userInformation.equipedProducts.Add(products.list.Find(element => element.GetType().BaseType.Name.Equals("allCars_1") && element.productGameobjectStruct.isDefualt == true));
            }
            #endregion  
            usrinfo = null;

            // Version needs at least a major.minor form such as "2.8"; a string it cannot parse
            // throws here and ends the coroutine.
            var iosClientVersion = new Version(userInformation.appVersioniOS);
            var iosServerVersion = new Version(appiOSVerReceivedFromServer);

            var androidClientVersion = new Version(userInformation.appVersionAndroid);
            var androidServerVersion = new Version(appAndroidVerReceivedFromServer);

            var androidResult = androidClientVersion.CompareTo(androidServerVersion);
            var iosResult = iosClientVersion.CompareTo(iosServerVersion);

            // Uses the iOS comparison on iPhone and the Android one elsewhere; client 2.8 against
            // server 2.8 gives 0 and unlocks scene 1 buttons, while against server 2.9 it gives a
            // negative result and shows the outdated-version popup.
            if ((Application.platform == RuntimePlatform.IPhonePlayer ? iosResult : androidResult) >= 0)
            {
                //We could have make it only avalible for Network GUI scene to do so, but the upload cost is low due to it not really being much :)
                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    NetworkGuiScript.disableButtonsOnScreen = false;
                }
            }
            else
            {
                popUpManagerComponent.enableOutdatedVersionPopUp();
            }
        }

        yield return null;
        #endregion
    }
    #endregion

    #region Application pause and invoke cancel
    /// <summary>
    /// In gameplay scene 2, the data is synced both when the app pauses and when it resumes.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        #region OnApplicationPause()
        if (pauseStatus == false)
        {
            if (SceneManager.GetActiveScene().buildIndex == 2)
            {
                syncWhileInGameplay();
            }
        }
        else
        {
            //sometimes only onApplicationPause is command when quitting the app, we need to send the data before that happens
            if (SceneManager.GetActiveScene().buildIndex == 2)
            {
                syncWhileInGameplay();
            }
        }
        #endregion
    }

    /// <summary>
    /// Cancels every Invoke on this behaviour, including the repeating checkConnection and any
    /// pending retries.
    /// </summary>
    public void cancelAllInvokesInThisBehaviour()
    {
        #region cancelAllInvokesInThisBehaviour()
        CancelInvoke();
        #endregion
    }
    #endregion

    #region setting user information
    //whenever we gatherd certail info that need to be synced with the server we call this method which does 2 things...
    //first sends all info to the server
    //then calls the client to start gatherinf info for calculation on the server, and check every N number of seconds for when the server is done with calc
    public void syncWhileInGameplay()
    {
        #region syncWhileInGameplay()
        // Snapshot rules: with no snapshot, save one and clear the flag; with a snapshot and the
        // flag set, overwrite it; with a snapshot and the flag clear, keep the old snapshot and
        // set the flag. For example, after a restart with an old snapshot, the first call keeps it
        // and sets the flag, and a later call overwrites it.
        if (ObscuredPrefs.HasKey("savedPlayerData"))
        {
            if (syncPrevPlayerData)
            {
                string UserInfoString = serializeUserInfo();
                ObscuredPrefs.SetString("savedPlayerData", UserInfoString);
            }
            else
            {
                syncPrevPlayerData = true;
            }
        }
        else
        {
            syncPrevPlayerData = false;
            string UserInfoString = serializeUserInfo();
            ObscuredPrefs.SetString("savedPlayerData", UserInfoString);
        }

        // When offline, tryToSetAllInfoToServer is retried after 1 second and then every 5 seconds
        // until a connection exists.
        if (asyncClient.isConnected())
        {
            setAllInfoToServer();
        }
        else
        {
            //"try" to send the user information to server
            InvokeRepeating("tryToSetAllInfoToServer", 1f, 5f);
        }
        #endregion
    }

    public void tryToSetAllInfoToServer()
    {
        #region tryToSetAllInfoToServer()
        if (asyncClient.isConnected())
        {
            setAllInfoToServer();
            // Cancelling by name also removes duplicate schedules left by several offline calls to
            // syncWhileInGameplay.
            CancelInvoke("tryToSetAllInfoToServer");
        }
        #endregion
    }

    /// <summary>
    /// First half of the sync: it only asks the server for the current profile, with reqID 1 and
    /// the username, using the syncPlayerDataGet request.
    /// </summary>
    public void setAllInfoToServer()
    {
        #region setAllInfoToServer()
        if (userInformation.userName != "Guest")
        {
            messageHolder.reqID = 1;
            messageHolder.msg = userInformation.userName;
            string dataToSend = JsonUtility.ToJson(messageHolder);
            asyncClient.sendData(dataToSend, AsynchronousClient.Request.syncPlayerDataGet);
        }
        #endregion 
    }

    //This just retries to sync the player data
    public IEnumerator syncPlayerDataTimedOut()
    {
        #region setAllInfoToServerTimedOut()
        // Restarts the whole sync, including the snapshot step, so a retry may move the snapshot
        // flag.
        syncWhileInGameplay();
        yield return null;
        #endregion
    }

    /// <summary>
    /// Second half of the sync: it takes the server's current profile, merges in local progress,
    /// clamps the totals and sends them back with the syncPlayerDataSet request.
    /// </summary>
    public IEnumerator responseSetAllInfoToServerAfterCalculation(string dataSent)
    {
        #region responseSetAllInfoToServerAfterCalculation()
        // An empty reply or "1" carries no profile, so nothing is merged or sent.
        if (string.IsNullOrEmpty(dataSent) || dataSent.Equals("1"))
        {
            yield return null;
        }
        else
        {
            dataSent = dataSent.Trim();
            UserInformationSerializable usrinfo = JsonUtility.FromJson<UserInformationSerializable>(dataSent);
            // A reply for a different username is ignored, so one account's values never overwrite
            // another's.
            if (string.Equals(userInformation.userName, usrinfo.userName))
            {
                userInformation.userName = usrinfo.userName;

                userInformation.kickStatus = usrinfo.kickStatus;

                userInformation.maxNumOfPlayerInRoom = usrinfo.maxNumOfPlayerInRoom;

                userInformation.timeStamp = usrinfo.timeStamp;

                #region Full Stop
                // With a pending snapshot from an unconfirmed earlier sync, the snapshot values
                // win over the server's; product lists change only when the snapshot's ID strings
                // are non-empty.
                if (syncPrevPlayerData && ObscuredPrefs.HasKey("savedPlayerData"))
                {
                    var tempUserInfo =
                        JsonUtility.FromJson<UserInformationSerializable>(ObscuredPrefs.GetString("savedPlayerData"));
                    userInformation.coin = tempUserInfo.coin;
                    userInformation.ruby = tempUserInfo.ruby;
                    userInformation.rep = tempUserInfo.rep;
                    userInformation.dailyRepsGiveAway = tempUserInfo.dailyRepsGiveAway;
                    userInformation.driftMax = tempUserInfo.driftMax;

                    #region Get equmiped products
                    if (!string.IsNullOrEmpty(tempUserInfo.equipedProducts))
                    {
                        userInformation.equipedProducts.Clear();
                        string[] equipedProductsIds = tempUserInfo.equipedProducts.Split(',');
                        for (int i = 0; i < equipedProductsIds.Length; i++)
                        {
                            TellenoProduct exProd;
                            if (products.pList.TryGetValue(equipedProductsIds[i], out exProd))
                            {
                                userInformation.equipedProducts.Add(exProd);
                            }
                        }

                    }
                    #endregion  

                    #region Get bought products
                    if (!string.IsNullOrEmpty(tempUserInfo.boughtProducts))
                    {
                        userInformation.boughtProducts.Clear();
                        string[] boughtProductsIds = tempUserInfo.boughtProducts.Split(',');
                        for (int i = 0; i < boughtProductsIds.Length; i++)
                        {
                            TellenoProduct exProd;
                            if (products.pList.TryGetValue(boughtProductsIds[i], out exProd))
                            {
                                userInformation.boughtProducts.Add(exProd);
                            }
                        }
                    }
                    #endregion
                }
                #endregion
                else
                {
                    // Normal case: the server total plus this session's gain, for example server
                    // coin 100 plus coinSession 25 gives 125; the result is also written to
                    // "savedSession".
                    userInformation.coin = usrinfo.coin + userInformation.coinSession;
                    userInformation.ruby = usrinfo.ruby + userInformation.rubySession;
                    userInformation.rep = usrinfo.rep + userInformation.repSession;
                    userInformation.dailyRepsGiveAway = usrinfo.dailyRepsGiveAway + userInformation.dailyRepsGiveAwaySession;
                    userInformation.driftMax = usrinfo.driftMax + userInformation.driftMaxSession;

                    var UserInfoString = serializeUserInfo();

                    ObscuredPrefs.SetString("savedSession", UserInfoString);
                }

                // Totals are clamped at zero, so negative session amounts never send a negative
                // balance; for example server coin 10 plus coinSession -30 gives -20, which is
                // sent as 0.
                if (userInformation.coin < 0)
                {
                    userInformation.coin = 0;
                }
                if (userInformation.ruby < 0)
                {
                    userInformation.ruby = 0;
                }

                if (userInformation.rep < 0)
                {
                    userInformation.rep = 0;
                }

                if (userInformation.driftMax < 0)
                {
                    userInformation.driftMax = 0;
                }

                if (userInformation.dailyRepsGiveAway < 0)
                {
                    userInformation.dailyRepsGiveAway = 0;
                }
                // Session counters are zeroed only after they are folded in, so each gain is
                // counted once per successful merge.
                userInformation.coinSession = 0;
                userInformation.rubySession = 0;
                userInformation.repSession = 0;
                userInformation.dailyRepsGiveAwaySession = 0;
                userInformation.driftMaxSession = 0;

                // reqID 0 marks this message as a full profile write instead of a name lookup.
                messageHolder.reqID = 0;
                messageHolder.msg = serializeUserInfo();
                var dataToSend = JsonUtility.ToJson(messageHolder);
                asyncClient.sendData(dataToSend, AsynchronousClient.Request.syncPlayerDataSet);
                yield return null; // we dont really care if the request in the server is timed out or not... so we wont even wait
            }
            else
            {
                yield return null;
            }
        }
        yield return null;
        #endregion
    }

    /// <summary>
    /// Handles the reply to the write: "1" means the server accepted it, so the snapshot and its
    /// flag are cleared; any other non-empty reply restarts syncWhileInGameplay, and an empty reply
    /// does nothing.
    /// </summary>
    public IEnumerator setAllInfoToServerAfterCalculation(string dataSent)
    {
        #region setAllInfoToServerAfterCalculation()
        if (string.IsNullOrEmpty(dataSent))
        {
            yield return null;
        }
        else if (dataSent.Equals("1"))
        {
            if (ObscuredPrefs.HasKey("savedPlayerData"))
            {
                syncPrevPlayerData = false;
                ObscuredPrefs.DeleteKey("savedPlayerData");
            }
            yield return null;
        }
        else
        {
            //This would keep summing values stored in session if things don't go well, which might be right.
            syncWhileInGameplay();
            yield return null;
        }
        #endregion
    }
    #endregion

    void showNetworkIssuePopup()
    {
        #region showNetworkIssuePopup()
        popUpManagerComponent.enableNoConectivityPopUp();
        #endregion
    }

    #region check server response value
    /// <summary>
    /// These helpers return false only when the argument is null or, for strings, empty.
    /// </summary>
    bool checkStringValue(string valueToCheck)
    {
        #region checkStringValue()
        if (string.IsNullOrEmpty(valueToCheck))
        {
            return false;
        }
        return true;
        #endregion
    }

    bool checkBoolValue(bool? valueToCheck)
    {
        #region checkBoolValue()
        if (!valueToCheck.HasValue)
        {
            return false;
        }
        return true;
        #endregion
    }

    bool checkIntValue(int? valueToCheck)
    {
        #region checkIntValue()
        if (!valueToCheck.HasValue)
        {
            return false;
        }
        return true;
        #endregion
    }

    bool checkDoubleValue(double? valueToCheck)
    {
        #region checkDoubleValue()
        if (!valueToCheck.HasValue)
        {
            return false;
        }
        return true;
        #endregion
    }
    #endregion

    /// <summary>
    /// Builds the wire object from the live profile; the version, kick, room-size and timestamp
    /// fields keep their class defaults ("2.8", true, 15, 0) because they are not copied.
    /// </summary>
    string serializeUserInfo()
    {
        #region serializeUserInfo()
        var infoToSend = new UserInformationSerializable();
        infoToSend.userName = userInformation.userName;
        infoToSend.coin = userInformation.coin;
        infoToSend.ruby = userInformation.ruby;

        infoToSend.rep = userInformation.rep;
        infoToSend.driftMax = userInformation.driftMax;
        infoToSend.dailyRepsGiveAway = userInformation.dailyRepsGiveAway;

        // Both strings stay empty for empty lists, which the reading side treats as "use default
        // products".
        string eProductsToBeSent = string.Empty;
        string bProductsToBeSent = string.Empty;
        if (userInformation.equipedProducts.Count > 0)
        {
            for (int i = 0; i < userInformation.equipedProducts.Count; i++)
            {
                if (i == 0)
                {
                    // The first ID starts the string and each later one is prefixed by a comma, so
                    // IDs 3 and 5 give "3,5" with no trailing comma.
                    eProductsToBeSent = string.Empty + userInformation.equipedProducts[i].productID;
                }
                else
                {
                    eProductsToBeSent = eProductsToBeSent + "," + userInformation.equipedProducts[i].productID;
                }
            }
        }

        if (userInformation.boughtProducts.Count > 0)
        {
            for (int i = 0; i < userInformation.boughtProducts.Count; i++)
            {
                if (i == 0)
                {
                    bProductsToBeSent = string.Empty + userInformation.boughtProducts[i].productID;
                }
                else
                {
                    bProductsToBeSent = bProductsToBeSent + "," + userInformation.boughtProducts[i].productID;
                }
            }
        }

        infoToSend.equipedProducts = eProductsToBeSent;
        infoToSend.boughtProducts = bProductsToBeSent;

        return JsonUtility.ToJson(infoToSend);
        #endregion
    }
}
