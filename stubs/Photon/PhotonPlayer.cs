// Stands in for PUN classic's PhotonPlayer, RoomInfo and Room (the rooms themselves live in PhotonCloud).
using ExitGames.Client.Photon;

public class PhotonPlayer
{
    public PhotonPlayer(bool isLocal, string name)
    {
        IsLocal = isLocal;
        NickName = name;
    }

    public bool IsLocal { get; private set; }
    public string NickName { get; set; }
    public Hashtable CustomProperties { get; private set; } = new Hashtable();

    // Merges into CustomProperties; a null value removes the key.
    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        if (propertiesToSet == null) return;
        foreach (var kv in propertiesToSet)
        {
            if (kv.Value == null) CustomProperties.Remove(kv.Key);
            else CustomProperties[kv.Key] = kv.Value;
        }
    }

    public override string ToString() { return NickName; }
}

// A room as the lobby lists it.
public class RoomInfo
{
    internal readonly string Key;  // app id, game version and region the room belongs to

    internal RoomInfo(string key, string name, Hashtable props, int playerCount, int maxPlayers)
    {
        Key = key;
        Name = name;
        CustomProperties = new Hashtable();
        if (props != null) foreach (var kv in props) CustomProperties[kv.Key] = kv.Value;
        PlayerCount = playerCount;
        MaxPlayers = (byte)maxPlayers;
    }

    public string Name { get; private set; }
    public Hashtable CustomProperties { get; private set; }
    public int PlayerCount { get; internal set; }
    public byte MaxPlayers { get; private set; }  // 0: no limit

    internal bool IsFull { get { return MaxPlayers > 0 && PlayerCount >= MaxPlayers; } }
}

// The room the local client is in (PhotonNetwork.room).
public class Room : RoomInfo
{
    internal Room(string key, string name, Hashtable props, int playerCount, int maxPlayers)
        : base(key, name, props, playerCount, maxPlayers) { }
}
