// Stands in for the Garter web-portal SDK (sign-in, ids, data posting) with a signed-in portal user.
using UnityEngine;

public class Garter
{
    // The one SDK instance; Reset gives a fresh one with the default values.
    public static Garter I { get; private set; } = new Garter();

    // What the portal hands out; the host may change them.
    public string AuthToken = "portal-token";
    public int Game = 1;
    public string UserId = "portal-user";
    public string AppId = "portal-app";
    public string VersionPrefix = "portal";

    public static void Reset() { I = new Garter(); }

    public string NetworkAuthentication() { return AuthToken; }

    public int GameId() { return Game; }

    public string NetworkUniqueUserId() { return UserId; }

    // Entry 0: the multiplayer app id, entry 1: the game version prefix.
    public string[] GetMultiplayerNetwork() { return new[] { AppId, VersionPrefix }; }

    public void PostDataManually()
    {
        Debug.Log("Garter: posting data of user " + UserId + " for game " + Game);
    }
}
