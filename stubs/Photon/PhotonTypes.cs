// Stands in for the small types of Photon Unity Networking (classic): enums, options, auth values, settings, Hashtable.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace ExitGames.Client.Photon
{
    // Photon's Hashtable: reading a missing key gives null instead of throwing.
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { object value; return TryGetValue(key, out value) ? value : null; }
            set { base[key] = value; }
        }
    }
}

public enum ConnectionState { Disconnected, Connecting, Connected, Disconnecting, InitializingApplication }

public enum CloudRegionCode { eu = 0, us = 1, asia = 2, jp = 3, none = 4, au = 5, usw = 6, sa = 7, cae = 8, kr = 9, @in = 10, ru = 11 }

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

public enum CustomAuthenticationType : byte { Custom = 0, Steam = 1, Facebook = 2, Oculus = 3, PlayStation = 4, Xbox = 5, None = byte.MaxValue }

// Marks a method that PhotonView.RPC may call.
[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

// Handed to an RPC whose last parameter is of this type.
public struct PhotonMessageInfo
{
    public readonly PhotonPlayer sender;

    public PhotonMessageInfo(PhotonPlayer player) { sender = player; }
}

public class RoomOptions
{
    public byte MaxPlayers;  // 0: no limit
    public ExitGames.Client.Photon.Hashtable CustomRoomProperties;
    public string[] CustomRoomPropertiesForLobby = new string[0];
}

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}

// What the client sends to the cloud's authentication when it connects.
public class AuthenticationValues
{
    public CustomAuthenticationType AuthType { get; set; } = CustomAuthenticationType.None;
    public string AuthGetParameters { get; set; }
    public string UserId { get; set; }

    // Appends key=value (URL-escaped) to AuthGetParameters.
    public virtual void AddAuthParameter(string key, string value)
    {
        string amp = string.IsNullOrEmpty(AuthGetParameters) ? "" : "&";
        AuthGetParameters += amp + Uri.EscapeDataString(key ?? "") + "=" + Uri.EscapeDataString(value ?? "");
    }
}

// The project's PhotonServerSettings asset.
public class ServerSettings
{
    public const string DefaultAppID = "game-app";
    public string AppID = DefaultAppID;
    public CloudRegionCode PreferredRegion = CloudRegionCode.eu;  // the region before any connection
}

public class SceneManagerHelper
{
    public static int ActiveSceneBuildIndex { get { return SceneManager.GetActiveScene().buildIndex; } }
}
