// Stands in for PUN classic's PhotonNetwork: the local client of the in-process Photon Cloud.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class PhotonNetwork
{
    static PhotonNetwork() { PhotonCloud.Hook(); }

    public static readonly ServerSettings PhotonServerSettings = new ServerSettings();
    public static AuthenticationValues AuthValues { get; set; }
    public static string gameVersion { get; set; }
    public static CloudRegionCode CloudRegion { get; private set; }
    public static ConnectionState connectionState { get; private set; }
    public static bool connected { get { return connectionState == ConnectionState.Connected; } }
    public static Room room { get; private set; }
    public static PhotonPlayer player { get; private set; } = new PhotonPlayer(true, "");
    public static string playerName { get { return player.NickName; } set { player.NickName = value; } }

    static string key;       // app id, version and region of the last connection
    static int connectTry;   // a later connect or disconnect cancels a pending one

    // Rooms are kept apart by this key.
    internal static string CloudKey
    {
        get { return key ?? MakeKey(PhotonServerSettings.AppID, gameVersion, PhotonServerSettings.PreferredRegion); }
    }

    static string MakeKey(string appId, string version, CloudRegionCode region)
    {
        return appId + "\n" + version + "\n" + region;
    }

    internal static void ResetClient()
    {
        connectionState = ConnectionState.Disconnected;
        connectTry++;
        room = null;
        player = new PhotonPlayer(true, "");
        AuthValues = null;
        gameVersion = null;
        CloudRegion = CloudRegionCode.none;
        PhotonServerSettings.AppID = ServerSettings.DefaultAppID;
        PhotonServerSettings.PreferredRegion = CloudRegionCode.eu;
        key = null;
    }

    // Connecting now, connected on the next service tick; ignored while connecting or connected.
    public static bool ConnectToRegion(CloudRegionCode region, string gameVersion)
    {
        if (connectionState != ConnectionState.Disconnected) return false;
        PhotonNetwork.gameVersion = gameVersion;
        CloudRegion = region;
        key = MakeKey(PhotonServerSettings.AppID, gameVersion, region);
        connectionState = ConnectionState.Connecting;
        int attempt = ++connectTry;
        PhotonCloud.Later(() =>
        {
            // Once connected, no callback is sent and AuthValues are never checked, unlike PUN,
            // which authenticates and then calls OnConnectedToMaster or OnJoinedLobby.
            if (attempt == connectTry && connectionState == ConnectionState.Connecting)
                connectionState = ConnectionState.Connected;
        });
        return true;
    }

    // Drops the connection and the room now; OnDisconnectedFromPhoton on the next tick.
    public static void Disconnect()
    {
        if (connectionState == ConnectionState.Disconnected) return;
        LeaveCloudRoom();
        connectionState = ConnectionState.Disconnected;
        connectTry++;
        PhotonCloud.Later(() => PhotonCloud.Send("OnDisconnectedFromPhoton"));
    }

    // The rooms of this client's app id / version / region, while connected and in no room.
    public static RoomInfo[] GetRoomList()
    {
        if (!connected || room != null) return new RoomInfo[0];
        return PhotonCloud.List(key);
    }

    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (!CanEnter("CreateRoom")) return false;
        if (string.IsNullOrEmpty(roomName)) roomName = Guid.NewGuid().ToString();
        if (PhotonCloud.Find(key, roomName) != null)
        {
            // This returns false and sends no callback, unlike PUN, which sends the request and
            // reports failure through OnPhotonCreateRoomFailed.
            Debug.LogError("CreateRoom failed: a room named \"" + roomName + "\" already exists.");
            return false;
        }
        RoomOptions options = roomOptions ?? new RoomOptions();
        Room r = PhotonCloud.Open(key, roomName, options.CustomRoomProperties, 0, options.MaxPlayers);
        Enter(r, "OnCreatedRoom", "OnJoinedRoom");
        return true;
    }

    public static bool JoinRoom(string roomName)
    {
        if (!CanEnter("JoinRoom")) return false;
        Room r = PhotonCloud.Find(key, roomName);
        string why = r == null ? "does not exist" : r.IsFull ? "is full" : null;
        if (why != null)
        {
            // Likewise, no OnPhotonJoinRoomFailed callback is sent, unlike PUN.
            Debug.LogError("JoinRoom failed: room \"" + roomName + "\" " + why + ".");
            return false;
        }
        Enter(r, "OnJoinedRoom");
        return true;
    }

    public static bool LeaveRoom()
    {
        if (room == null)
        {
            Debug.LogError("LeaveRoom failed: not in a room.");
            return false;
        }
        LeaveCloudRoom();
        PhotonCloud.Later(() => PhotonCloud.Send("OnLeftRoom"));
        return true;
    }

    static bool CanEnter(string operation)
    {
        if (connected && room == null) return true;
        Debug.LogError(operation + " failed: " + (connected ? "already in a room." : "not connected."));
        return false;
    }

    static void Enter(Room r, params string[] callbacks)
    {
        r.PlayerCount++;
        room = r;
        PhotonCloud.Later(() =>
        {
            foreach (string c in callbacks)
                if (room == r) PhotonCloud.Send(c);
        });
    }

    // The last player out closes the room.
    static void LeaveCloudRoom()
    {
        if (room == null) return;
        room.PlayerCount--;
        if (room.PlayerCount <= 0) PhotonCloud.Close(room);
        room = null;
    }

    // Clones Resources.Load(prefabName); its PhotonViews belong to the local player.
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        GameObject prefab = Resources.Load(prefabName) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("PhotonNetwork.Instantiate failed: no resource named \"" + prefabName + "\".");
            return null;
        }
        // No copy is made on other clients and the group is ignored, unlike PUN, which
        // instantiates the object for the whole room.
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab, position, rotation);
        foreach (PhotonView view in go.GetComponentsInChildren<PhotonView>(true))
            view.owner = player;
        return go;
    }

    /// <summary>
    /// This removes the object on this client only, unlike PUN, which removes it for every client
    /// in the room.
    /// </summary>
    public static void Destroy(GameObject targetGo) { UnityEngine.Object.Destroy(targetGo); }

    public static void LoadLevel(string levelName) { SceneManager.LoadScene(levelName); }

    /// <summary>
    /// This is always 0, unlike PUN, which gives the round-trip time to the server in milliseconds.
    /// </summary>
    public static int GetPing() { return 0; }  // the server is in this process
}
