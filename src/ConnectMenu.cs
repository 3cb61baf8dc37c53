using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// Menu-scene side of hosting: creates the room and, once any room is joined, loads its map.
/// </summary>
public class ConnectMenu : MonoBehaviour
{
    // Whether a server was chosen; the server pickers reset it on a disconnect.
    public static bool chooseserve;

    /// <summary>
    /// The room keeps its password, map, mode and round time (minutes) as custom properties, and
    /// lists all but the time in the lobby, where MenuUIHandler builds the room list from them.
    /// </summary>
    public void CreateRoom(string roomName, string password, int time, int maxPlayers, string gameMode, string mapName, string playerName)
    {
        PhotonNetwork.playerName = playerName;
        RoomOptions options = new RoomOptions();
        options.MaxPlayers = (byte)maxPlayers;
        options.CustomRoomProperties = new Hashtable();
        options.CustomRoomProperties["Password"] = password;
        options.CustomRoomProperties["MapName"] = mapName;
        options.CustomRoomProperties["GameMode"] = gameMode;
        options.CustomRoomProperties["Time"] = time;
        options.CustomRoomPropertiesForLobby = new string[] { "Password", "MapName", "GameMode" };
        PhotonNetwork.CreateRoom(roomName, options, TypedLobby.Default);
        MenuUIHandler.instance.SetLoading();
    }

    // Photon callback, after creating a room or joining one from the list.
    void OnJoinedRoom()
    {
        PhotonNetwork.LoadLevel((string)PhotonNetwork.room.CustomProperties["MapName"]);
    }
}
