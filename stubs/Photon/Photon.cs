// Stand-in for Photon PUN classic (PhotonNetwork, PhotonView, PhotonPlayer, rooms, RPCs,
// custom properties) and for the Photon cloud it talks to, both in this one process. The
// server's answers reach the scripts a frame later as the PUN callbacks, by name. Other players
// exist only when AddRemotePlayer puts one in the room; RPCs aimed at them are recorded in
// sentRpcs, and RemotePlayerRpc lets one call the local player. A room keeps what its players
// instantiate and creates it for a player who joins later. Written from the game's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace ExitGames.Client.Photon
{
    /// <summary>PUN's Hashtable: a missing key reads as null.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public Hashtable() { }
        public Hashtable(IDictionary<object, object> d) : base(d) { }

        public new object this[object key]
        {
            get { object v; return TryGetValue(key, out v) ? v : null; }
            set { base[key] = value; }
        }
    }
}

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return PhotonView.Get(this); } }
    }

    public class PunBehaviour : MonoBehaviour { }
}

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }
public enum PhotonLogLevel { ErrorsOnly, Informational, Full }
public enum LobbyType : byte { Default = 0, SqlLobby = 2, AsyncRandomLobby = 3 }
public enum ViewSynchronization { Off, ReliableDeltaCompressed, Unreliable, UnreliableOnChange }
public enum OwnershipOption { Fixed, Takeover, Request }

public enum ClientState
{
    Uninitialized, PeerCreated, Queued, Authenticated, JoinedLobby, DisconnectingFromMasterserver, ConnectingToGameserver,
    ConnectedToGameserver, Joining, Joined, Leaving, DisconnectingFromGameserver, ConnectingToMasterserver,
    QueuedComingFromGameserver, Disconnecting, Disconnected, ConnectedToMaster, ConnectingToNameServer,
    ConnectedToNameServer, DisconnectingFromNameServer, Authenticating
}

public enum DisconnectCause
{
    DisconnectByServerUserLimit, ExceptionOnConnect, DisconnectByServerTimeout, DisconnectByServerLogic, Exception,
    InvalidAuthentication, MaxCcuReached, InvalidRegion, SecurityExceptionOnConnect, DisconnectByClientTimeout,
    InternalReceiveException, AuthenticationTicketExpired
}

public class TypedLobby
{
    public string Name;
    public LobbyType Type;
    public TypedLobby() { Name = ""; }
    public TypedLobby(string name, LobbyType type) { Name = name; Type = type; }
    public static readonly TypedLobby Default = new TypedLobby();
}

public class RoomOptions
{
    public bool isOpen = true;
    public bool isVisible = true;
    public byte maxPlayers;
    public Hashtable customRoomProperties;
}

public class PhotonPlayer
{
    internal Room room;
    public readonly int ID;
    public readonly bool isLocal;
    public string name;
    public Hashtable customProperties = new Hashtable();

    public PhotonPlayer(bool isLocal, int actorID, string name)
    {
        this.isLocal = isLocal;
        ID = actorID;
        this.name = name;
    }

    public bool isMasterClient { get { return room != null && room.masterClientId == ID; } }

    /// <summary>Merges the properties (a null value removes a key); the room hears of it a frame later.</summary>
    public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false)
    {
        // expectedValues and webForward are ignored and the change is always applied; PUN sends
        // expectedValues to the server as a check-and-swap condition, dropping the change if the
        // stored values no longer match, and webForward passes the change on to webhooks.
        PhotonServer.merge(customProperties, propertiesToSet);
        if (room == null) return;
        var changed = new Hashtable(propertiesToSet);
        PhotonServer.post(() => PhotonServer.callback("OnPhotonPlayerPropertiesChanged", new object[] { new object[] { this, changed } }));
    }

    public override string ToString() { return "#" + ID + " '" + name + "'"; }
}

public class RoomInfo
{
    internal string roomName;
    internal byte maxPlayerCount;
    internal bool openState = true;
    internal bool visibleState = true;
    internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    internal TypedLobby lobby;

    public string name { get { return roomName; } }
    public int playerCount { get { return players.Count; } }
    public byte maxPlayers { get { return maxPlayerCount; } set { maxPlayerCount = value; } }
    public bool open { get { return openState; } set { openState = value; } }
    public bool visible { get { return visibleState; } set { visibleState = value; } }
    public Hashtable customProperties = new Hashtable();
}

public class Room : RoomInfo
{
    internal int masterClientId;
    internal int nextActor = 1;
    internal readonly List<KeptInstantiation> kept = new List<KeptInstantiation>();

    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        PhotonServer.merge(customProperties, propertiesToSet);
        var changed = new Hashtable(propertiesToSet);
        PhotonServer.post(() => PhotonServer.callback("OnPhotonCustomRoomPropertiesChanged", changed));
    }
}

/// <summary>A PhotonNetwork.Instantiate the room keeps, until its owner leaves or the object is destroyed, for players who join later.</summary>
internal class KeptInstantiation
{
    internal PhotonPlayer owner;
    internal string prefabName;
    internal Vector3 position;
    internal Quaternion rotation;
    internal int firstViewID;
    internal GameObject instance;
}

public struct PhotonMessageInfo
{
    public readonly PhotonPlayer sender;
    public readonly double timestamp;
    public readonly PhotonView photonView;

    public PhotonMessageInfo(PhotonPlayer player, double timestamp, PhotonView view)
    {
        sender = player;
        this.timestamp = timestamp;
        photonView = view;
    }
}

public class PhotonStream
{
    readonly List<object> data;
    int readIndex;
    public bool isWriting { get; private set; }
    public int Count { get { return data.Count; } }

    public PhotonStream(bool write, object[] incomingData)
    {
        isWriting = write;
        data = incomingData == null ? new List<object>() : new List<object>(incomingData);
    }

    public void SendNext(object obj) { if (isWriting) data.Add(obj); }
    public object ReceiveNext() { return readIndex < data.Count ? data[readIndex++] : null; }
    public object[] ToArray() { return data.ToArray(); }

    public void Serialize(ref Vector3 obj) { if (isWriting) SendNext(obj); else obj = (Vector3)ReceiveNext(); }
    public void Serialize(ref Quaternion obj) { if (isWriting) SendNext(obj); else obj = (Quaternion)ReceiveNext(); }
    public void Serialize(ref float obj) { if (isWriting) SendNext(obj); else obj = (float)ReceiveNext(); }
    public void Serialize(ref int obj) { if (isWriting) SendNext(obj); else obj = (int)ReceiveNext(); }
    public void Serialize(ref bool obj) { if (isWriting) SendNext(obj); else obj = (bool)ReceiveNext(); }
}

/// <summary>An RPC the local player sent to another player of the room.</summary>
public class SentRpc
{
    public int viewID;
    public string method;
    public PhotonPlayer target;
    public object[] args;
    public override string ToString() { return method + " to " + (target == null ? "others" : target.name) + " on view " + viewID; }
}

public class PhotonView : Photon.MonoBehaviour
{
    public int viewID;
    public int ownerId;
    public int instantiationId;
    public bool isSceneView { get { return instantiationId == 0; } }
    public Component observed;
    public List<Component> ObservedComponents = new List<Component>();
    public ViewSynchronization synchronization = ViewSynchronization.UnreliableOnChange;

    /// <summary>The last OnPhotonSerializeView data this view wrote.</summary>
    public object[] lastSerialized;

    public PhotonPlayer owner { get { return PhotonServer.playerById(ownerId); } }

    public bool isMine
    {
        get
        {
            if (ownerId == 0) return !PhotonNetwork.inRoom || PhotonNetwork.isMasterClient;
            return ownerId == PhotonNetwork.player.ID;
        }
    }

    public static PhotonView Get(Component component) { return component.GetComponent<PhotonView>() ?? component.GetComponentInParent<PhotonView>(); }
    public static PhotonView Get(GameObject gameObj) { return gameObj.GetComponent<PhotonView>(); }

    public static PhotonView Find(int viewID)
    {
        return GameObject.allObjects().SelectMany(g => g.GetComponents<PhotonView>()).FirstOrDefault(v => v.viewID == viewID);
    }

    public void TransferOwnership(PhotonPlayer newOwner) { ownerId = newOwner == null ? 0 : newOwner.ID; }
    public void TransferOwnership(int newOwnerId) { ownerId = newOwnerId; }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        PhotonServer.rpc(this, methodName, target, null, parameters);
    }

    public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
    {
        PhotonServer.rpc(this, methodName, PhotonTargets.All, targetPlayer, parameters);
    }

    /// <summary>Runs an RPC on this view's scripts as sent by the given player.</summary>
    internal void execute(string methodName, PhotonPlayer sender, object[] parameters)
    {
        var info = new PhotonMessageInfo(sender, PhotonNetwork.time, this);
        foreach (var mb in gameObject.GetComponents<UnityEngine.MonoBehaviour>())
        {
            for (Type t = mb.GetType(); t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A name with no [PunRPC] method, or none whose parameter count fits, runs
                    // nothing and logs nothing here, where PUN logs an error for an RPC method it
                    // cannot find.
                    if (m.Name != methodName || m.GetCustomAttribute<PunRPC>() == null) continue;
                    var ps = m.GetParameters();
                    object[] args = parameters;
                    if (ps.Length == parameters.Length + 1 && ps[ps.Length - 1].ParameterType == typeof(PhotonMessageInfo))
                        args = parameters.Concat(new object[] { info }).ToArray();
                    if (ps.Length != args.Length) continue;
                    object result;
                    try { result = m.Invoke(mb, args); }
                    catch (TargetInvocationException e) { UnityEngine.Debug.LogException(e.InnerException); continue; }
                    var routine = result as System.Collections.IEnumerator;
                    if (routine != null) mb.StartCoroutine(routine);
                }
            }
        }
    }

    /// <summary>Feeds this (remote) view the data its owner's OnPhotonSerializeView wrote.</summary>
    public void ReceiveSerialized(PhotonPlayer sender, object[] data)
    {
        var info = new PhotonMessageInfo(sender, PhotonNetwork.time, this);
        var stream = new PhotonStream(false, data);
        foreach (var c in observedComponents()) Messages.send(c, "OnPhotonSerializeView", stream, info);
    }

    internal IEnumerable<Component> observedComponents()
    {
        var list = ObservedComponents.Where(c => c != null).ToList();
        if (observed != null && !list.Contains(observed)) list.Add(observed);
        return list;
    }
}

/// <summary>
/// Empty in this stub: PUN's PhotonAnimatorView synchronizes an Animator's layer weights and
/// parameters between clients, and this one sends and applies nothing.
/// </summary>
public class PhotonAnimatorView : UnityEngine.MonoBehaviour
{
}

public static class GameObjectExtensions
{
    /// <summary>PUN's helper: the object's own active flag.</summary>
    public static bool GetActive(this GameObject target) { return target.activeInHierarchy; }

    public static PhotonView GetPhotonView(this GameObject go) { return go.GetComponent<PhotonView>(); }
}

/// <summary>The Photon cloud's part, in process: rooms, actors, and the answers queued for the next frame.</summary>
public static class PhotonServer
{
    internal static readonly List<Room> rooms = new List<Room>();
    static readonly List<Action> outbox = new List<Action>();
    internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
    internal static int nextViewNumber = 1;
    static float serializeTimer;
    static bool hooked;

    internal static void hook()
    {
        if (hooked) return;
        hooked = true;
        EngineLoop.frameHooks += dispatch;
    }

    internal static void post(Action a) { hook(); outbox.Add(a); }

    static void dispatch()
    {
        if (PhotonNetwork.isMessageQueueRunning)
        {
            var due = outbox.ToArray();
            outbox.Clear();
            foreach (var a in due) a();
        }
        if (!PhotonNetwork.inRoom) return;
        serializeTimer += Time.deltaTime;
        if (serializeTimer < 1f / Math.Max(1, PhotonNetwork.sendRateOnSerialize)) return;
        serializeTimer = 0f;
        foreach (var view in GameObject.allObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<PhotonView>()).ToArray())
        {
            // Scene views (owner 0) are skipped, so their OnPhotonSerializeView never writes,
            // while in PUN the master client serializes them; what is written only lands in
            // lastSerialized instead of going to other clients.
            if (view.ownerId == 0 || !view.isMine || view.synchronization == ViewSynchronization.Off) continue;
            var stream = new PhotonStream(true, null);
            var info = new PhotonMessageInfo(PhotonNetwork.player, PhotonNetwork.time, view);
            foreach (var c in view.observedComponents()) Messages.send(c, "OnPhotonSerializeView", stream, info);
            view.lastSerialized = stream.ToArray();
        }
    }

    internal static void callback(string name, params object[] args) { EngineLoop.SendToAll(name, args); }

    internal static void merge(Hashtable target, Hashtable changes)
    {
        foreach (var kv in changes)
        {
            if (kv.Value == null) target.Remove(kv.Key); else target[kv.Key] = kv.Value;
        }
    }

    internal static PhotonPlayer playerById(int id)
    {
        if (PhotonNetwork.room == null) return id == PhotonNetwork.player.ID ? PhotonNetwork.player : null;
        return PhotonNetwork.room.players.FirstOrDefault(p => p.ID == id);
    }

    internal static void rpc(PhotonView view, string method, PhotonTargets target, PhotonPlayer targetPlayer, object[] args)
    {
        args = args ?? new object[0];
        var me = PhotonNetwork.player;
        if (targetPlayer != null)
        {
            if (targetPlayer == me || targetPlayer.ID == me.ID) post(() => { if (view) view.execute(method, me, args); });
            else PhotonNetwork.sentRpcs.Add(new SentRpc { viewID = view.viewID, method = method, target = targetPlayer, args = args });
            return;
        }
        bool toMe = target != PhotonTargets.Others && target != PhotonTargets.OthersBuffered && (target != PhotonTargets.MasterClient || PhotonNetwork.isMasterClient);
        bool toOthers = target != PhotonTargets.MasterClient || !PhotonNetwork.isMasterClient;
        if (toOthers && PhotonNetwork.room != null && PhotonNetwork.room.players.Count > 1)
            PhotonNetwork.sentRpcs.Add(new SentRpc { viewID = view.viewID, method = method, target = null, args = args });
        if (!toMe) return;
        // AllBuffered and OthersBuffered behave as All and Others: nothing is kept for players who
        // join later, whereas the Photon server buffers such RPCs and replays them to late
        // joiners.
        if (target == PhotonTargets.All || target == PhotonTargets.AllBuffered) view.execute(method, me, args);
        else post(() => { if (view) view.execute(method, me, args); });
    }

    internal static GameObject instantiate(PhotonPlayer owner, string prefabName, Vector3 position, Quaternion rotation)
    {
        // Only names given to RegisterPrefab are found; PUN loads the prefab by name from a
        // Resources folder, so the hint in this error text does not apply here.
        if (!prefabs.ContainsKey(prefabName))
        {
            UnityEngine.Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the Prefab is in a Resources folder (and not in a subfolder)");
            return null;
        }
        // Example: owner actor 2 with nextViewNumber 5 gets firstViewID 2005, a prefab with three
        // PhotonViews takes 2005 to 2007 and the counter moves to 8. The counter is shared by all
        // owners and has no bound, so once it reaches MAX_VIEW_IDS the IDs run into the next
        // actor's range; PUN counts per player and fails when a player runs out.
        var kept = new KeptInstantiation { owner = owner, prefabName = prefabName, position = position, rotation = rotation, firstViewID = owner.ID * PhotonNetwork.MAX_VIEW_IDS + nextViewNumber };
        owner.room.kept.Add(kept);
        var go = create(kept);
        nextViewNumber += go.GetComponentsInChildren<PhotonView>(true).Length;
        return go;
    }

    /// <summary>Builds a kept instantiation here with its owner's view IDs, and tells its scripts OnPhotonInstantiate.</summary>
    internal static GameObject create(KeptInstantiation kept)
    {
        GameObject go = null;
        EngineLoop.Build(() =>
        {
            go = prefabs[kept.prefabName]();
            go.name = kept.prefabName + "(Clone)";
            go.transform.position = kept.position;
            go.transform.rotation = kept.rotation;
            int viewID = kept.firstViewID;
            foreach (var view in go.GetComponentsInChildren<PhotonView>(true))
            {
                view.viewID = viewID++;
                view.ownerId = kept.owner.ID;
                view.instantiationId = kept.firstViewID;
            }
        });
        kept.instance = go;
        var info = new PhotonMessageInfo(kept.owner, PhotonNetwork.time, go.GetComponent<PhotonView>());
        foreach (var mb in go.GetComponentsInChildren<UnityEngine.MonoBehaviour>(true).ToArray()) Messages.send(mb, "OnPhotonInstantiate", info);
        return go;
    }

    /// <summary>The room forgets the actor's instantiations, and they go from here.</summary>
    internal static void destroyObjectsOf(Room room, int actorId)
    {
        foreach (var kept in room.kept.Where(k => k.owner.ID == actorId).ToArray())
        {
            room.kept.Remove(kept);
            if (kept.instance) UnityEngine.Object.Destroy(kept.instance);
        }
    }
}

public static class PhotonNetwork
{
    public const int MAX_VIEW_IDS = 1000;
    static ClientState state = ClientState.PeerCreated;
    static Room currentRoom;
    static TypedLobby currentLobby;
    static bool inLobby;

    public static string gameVersion;
    public static bool autoJoinLobby = true;
    public static bool isMessageQueueRunning = true;
    /// <summary>
    /// Of these settings only sendRateOnSerialize is read here; UsePrefabCache, sendRate,
    /// BackgroundTimeout and logLevel change nothing, while in PUN they set prefab caching, packets
    /// sent per second, how long a backgrounded app keeps its connection, and log detail.
    /// </summary>
    public static bool UsePrefabCache = true;
    public static int sendRate = 20;
    public static int sendRateOnSerialize = 10;
    public static float BackgroundTimeout = 60f;
    public static PhotonLogLevel logLevel = PhotonLogLevel.ErrorsOnly;
    public static PhotonPlayer player = new PhotonPlayer(true, -1, "");

    /// <summary>RPCs the local player aimed at other players.</summary>
    public static readonly List<SentRpc> sentRpcs = new List<SentRpc>();

    public static string playerName { get { return player.name; } set { player.name = value; } }
    public static bool connected { get { return state != ClientState.PeerCreated && state != ClientState.Disconnected && state != ClientState.Uninitialized; } }
    public static bool connectedAndReady { get { return connected && state != ClientState.Joining && state != ClientState.Leaving; } }
    public static ClientState connectionStateDetailed { get { return state; } }
    public static bool inRoom { get { return currentRoom != null; } }
    public static Room room { get { return currentRoom; } }
    public static bool isMasterClient { get { return currentRoom != null && currentRoom.masterClientId == player.ID; } }
    /// <summary>
    /// Local seconds since start-up; PUN's time is the Photon server's clock, the same for all
    /// players in a room.
    /// </summary>
    public static double time { get { return Time.realtimeSinceStartup; } }
    public static PhotonPlayer[] playerList { get { return currentRoom == null ? new PhotonPlayer[0] : currentRoom.players.ToArray(); } }
    public static PhotonPlayer[] otherPlayers { get { return playerList.Where(p => p != player).ToArray(); } }

    /// <summary>Registers what PhotonNetwork.Instantiate builds under a prefab's name (the host does this).</summary>
    public static void RegisterPrefab(string prefabName, Func<GameObject> build) { PhotonServer.prefabs[prefabName] = build; }

    public static bool ConnectUsingSettings(string version)
    {
        if (connected) return false;
        gameVersion = version;
        state = ClientState.ConnectingToMasterserver;
        PhotonServer.post(() =>
        {
            state = ClientState.ConnectedToMaster;
            PhotonServer.callback("OnConnectedToPhoton");
            if (autoJoinLobby) JoinLobby(TypedLobby.Default);
            else PhotonServer.callback("OnConnectedToMaster");
        });
        return true;
    }

    public static void Disconnect()
    {
        if (!connected) return;
        leave(false);
        state = ClientState.Disconnected;
        inLobby = false;
        PhotonServer.post(() => PhotonServer.callback("OnDisconnectedFromPhoton"));
    }

    /// <summary>The connection drops (a stand-in's door for hosts and tests): the PUN callbacks of a lost connection follow.</summary>
    public static void SimulateConnectionLoss(DisconnectCause cause)
    {
        leave(false);
        state = ClientState.Disconnected;
        inLobby = false;
        PhotonServer.post(() =>
        {
            PhotonServer.callback("OnConnectionFail", cause);
            PhotonServer.callback("OnDisconnectedFromPhoton");
        });
    }

    public static bool JoinLobby() { return JoinLobby(TypedLobby.Default); }

    public static bool JoinLobby(TypedLobby typedLobby)
    {
        if (!connected || inRoom) return false;
        currentLobby = typedLobby ?? TypedLobby.Default;
        PhotonServer.post(() =>
        {
            inLobby = true;
            state = ClientState.JoinedLobby;
            PhotonServer.callback("OnJoinedLobby");
            // Sent only once, on joining the lobby; PUN sends it again whenever the lobby's room
            // list changes, so rooms added later show here only through GetRoomList.
            PhotonServer.callback("OnReceivedRoomListUpdate");
        });
        return true;
    }

    public static bool LeaveLobby()
    {
        if (!inLobby) return false;
        inLobby = false;
        state = ClientState.ConnectedToMaster;
        PhotonServer.post(() => PhotonServer.callback("OnLeftLobby"));
        return true;
    }

    static bool sameLobby(RoomInfo r) { return (r.lobby == null ? "" : r.lobby.Name) == (currentLobby == null ? "" : currentLobby.Name); }

    public static RoomInfo[] GetRoomList()
    {
        if (!inLobby) return new RoomInfo[0];
        return PhotonServer.rooms.Where(r => r.visible && r.playerCount > 0 && sameLobby(r)).Cast<RoomInfo>().ToArray();
    }

    public static bool CreateRoom(string roomName) { return CreateRoom(roomName, new RoomOptions(), null); }

    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (!connected || inRoom) return false;
        roomOptions = roomOptions ?? new RoomOptions();
        var lobby = typedLobby ?? currentLobby;
        state = ClientState.Joining;
        PhotonServer.post(() =>
        {
            if (PhotonServer.rooms.Any(r => r.name == roomName))
            {
                state = inLobby ? ClientState.JoinedLobby : ClientState.ConnectedToMaster;
                PhotonServer.callback("OnPhotonCreateRoomFailed", new object[] { new object[] { (short)32766, "A game with the specified id already exist." } });
                return;
            }
            var room = new Room { roomName = roomName ?? Guid.NewGuid().ToString(), maxPlayerCount = roomOptions.maxPlayers, openState = roomOptions.isOpen, visibleState = roomOptions.isVisible, lobby = lobby };
            if (roomOptions.customRoomProperties != null) PhotonServer.merge(room.customProperties, roomOptions.customRoomProperties);
            PhotonServer.rooms.Add(room);
            enter(room);
            PhotonServer.callback("OnCreatedRoom");
            PhotonServer.callback("OnJoinedRoom");
        });
        return true;
    }

    public static bool JoinRoom(string roomName)
    {
        if (!connected || inRoom) return false;
        state = ClientState.Joining;
        PhotonServer.post(() =>
        {
            var room = PhotonServer.rooms.FirstOrDefault(r => r.name == roomName);
            // A closed room fails with the same code and the "Game full" text as a full one, where
            // Photon answers a closed room with its own game-closed error.
            if (room == null || !room.open || (room.maxPlayers > 0 && room.playerCount >= room.maxPlayers))
            {
                state = inLobby ? ClientState.JoinedLobby : ClientState.ConnectedToMaster;
                PhotonServer.callback("OnPhotonJoinRoomFailed", new object[] { new object[] { (short)32758, room == null ? "Game does not exist" : "Game full" } });
                return;
            }
            enter(room);
            PhotonServer.callback("OnJoinedRoom");
        });
        return true;
    }

    public static bool JoinRandomRoom()
    {
        if (!connected || inRoom) return false;
        state = ClientState.Joining;
        PhotonServer.post(() =>
        {
            var room = PhotonServer.rooms.FirstOrDefault(r => r.open && r.visible && sameLobby(r) && r.playerCount > 0 && (r.maxPlayers == 0 || r.playerCount < r.maxPlayers));
            if (room == null)
            {
                state = inLobby ? ClientState.JoinedLobby : ClientState.ConnectedToMaster;
                PhotonServer.callback("OnPhotonRandomJoinFailed", new object[] { new object[] { (short)32760, "No match found" } });
                return;
            }
            enter(room);
            PhotonServer.callback("OnJoinedRoom");
        });
        return true;
    }

    static void enter(Room room)
    {
        var me = new PhotonPlayer(true, room.nextActor++, player.name) { customProperties = player.customProperties, room = room };
        player = me;
        room.players.Add(me);
        if (room.players.Count == 1) room.masterClientId = me.ID;
        currentRoom = room;
        inLobby = false;
        state = ClientState.Joined;
        foreach (var kept in room.kept.ToArray()) PhotonServer.create(kept);
    }

    static void leave(bool notify)
    {
        if (currentRoom == null) return;
        PhotonServer.destroyObjectsOf(currentRoom, player.ID);
        foreach (var kept in currentRoom.kept) if (kept.instance) UnityEngine.Object.Destroy(kept.instance);
        currentRoom.players.Remove(player);
        if (currentRoom.players.Count(p => p.isLocal) == 0 && currentRoom.players.Count == 0) PhotonServer.rooms.Remove(currentRoom);
        else if (currentRoom.masterClientId == player.ID && currentRoom.players.Count > 0) currentRoom.masterClientId = currentRoom.players[0].ID;
        player.room = null;
        currentRoom = null;
        player = new PhotonPlayer(true, -1, player.name) { customProperties = player.customProperties };
        state = ClientState.ConnectedToMaster;
        if (notify) PhotonServer.post(() =>
        {
            PhotonServer.callback("OnLeftRoom");
            if (autoJoinLobby) JoinLobby(currentLobby);
            else PhotonServer.callback("OnConnectedToMaster");
        });
    }

    public static bool LeaveRoom()
    {
        if (currentRoom == null) return false;
        leave(true);
        return true;
    }

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        if (!inRoom) { UnityEngine.Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Client should be in a room."); return null; }
        return PhotonServer.instantiate(player, prefabName, position, rotation);
    }

    /// <summary>
    /// group is ignored by both overloads and data is dropped; PUN keeps data as the view's
    /// instantiation data on every client and uses group as the interest group of the object's
    /// updates.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group, object[] data)
    {
        return Instantiate(prefabName, position, rotation, group);
    }

    /// <summary>
    /// Destroys any object, owned or not; PUN lets only the object's owner or the master client
    /// network-destroy it and logs an error otherwise.
    /// </summary>
    public static void Destroy(GameObject targetGo)
    {
        if (currentRoom != null) currentRoom.kept.RemoveAll(k => k.instance == targetGo);
        UnityEngine.Object.Destroy(targetGo);
    }

    public static void Destroy(PhotonView targetView) { Destroy(targetView.gameObject); }
    public static void DestroyPlayerObjects(PhotonPlayer targetPlayer) { DestroyPlayerObjects(targetPlayer.ID); }
    /// <summary>
    /// No master-client check here; in PUN only the master client may destroy another player's
    /// objects.
    /// </summary>
    public static void DestroyPlayerObjects(int targetPlayerId) { if (currentRoom != null) PhotonServer.destroyObjectsOf(currentRoom, targetPlayerId); }

    /// <summary>Puts another player into the local player's room, as if it joined from its own device; a full or closed room refuses it.</summary>
    public static PhotonPlayer AddRemotePlayer(string name, Hashtable properties)
    {
        if (currentRoom == null || !currentRoom.open || (currentRoom.maxPlayers > 0 && currentRoom.playerCount >= currentRoom.maxPlayers)) return null;
        var other = new PhotonPlayer(false, currentRoom.nextActor++, name) { room = currentRoom };
        if (properties != null) PhotonServer.merge(other.customProperties, properties);
        currentRoom.players.Add(other);
        PhotonServer.post(() => PhotonServer.callback("OnPhotonPlayerConnected", other));
        return other;
    }

    /// <summary>Another player leaves the room; its networked objects go with it.</summary>
    public static void RemoveRemotePlayer(PhotonPlayer other)
    {
        if (currentRoom == null || !currentRoom.players.Remove(other)) return;
        if (currentRoom.masterClientId == other.ID) currentRoom.masterClientId = currentRoom.players[0].ID;
        PhotonServer.destroyObjectsOf(currentRoom, other.ID);
        other.room = null;
        PhotonServer.post(() => PhotonServer.callback("OnPhotonPlayerDisconnected", other));
    }

    /// <summary>Another player changes its properties.</summary>
    public static void SetRemotePlayerProperties(PhotonPlayer other, Hashtable properties) { other.SetCustomProperties(properties); }

    /// <summary>Another player instantiates a prefab; the copy here is not the local player's.</summary>
    public static GameObject RemoteInstantiate(PhotonPlayer other, string prefabName, Vector3 position, Quaternion rotation)
    {
        return PhotonServer.instantiate(other, prefabName, position, rotation);
    }

    /// <summary>Another player calls an RPC on a view here; it runs a frame later.</summary>
    public static void RemotePlayerRpc(PhotonPlayer sender, int viewID, string method, params object[] args)
    {
        PhotonServer.post(() =>
        {
            var view = PhotonView.Find(viewID);
            if (view != null) view.execute(method, sender, args ?? new object[0]);
        });
    }

    /// <summary>A room made by other players, listed in the given lobby.</summary>
    public static RoomInfo AddRemoteRoom(string name, string lobbyName, int playerCount, byte maxPlayers)
    {
        var room = new Room { roomName = name, maxPlayerCount = maxPlayers, lobby = new TypedLobby(lobbyName, LobbyType.Default) };
        for (int i = 0; i < playerCount; i++) room.players.Add(new PhotonPlayer(false, room.nextActor++, name + " player " + (i + 1)) { room = room });
        room.masterClientId = room.players.Count > 0 ? room.players[0].ID : 0;
        PhotonServer.rooms.Add(room);
        return room;
    }

    /// <summary>Forgets every room, player and connection (a fresh cloud, for a new run).</summary>
    public static void ResetServer()
    {
        PhotonServer.rooms.Clear();
        sentRpcs.Clear();
        currentRoom = null;
        inLobby = false;
        state = ClientState.PeerCreated;
        player = new PhotonPlayer(true, -1, "");
    }
}
