// Stands in for the Photon Cloud: an in-process game server holding the rooms, plus the client's service loop.
using System;
using System.Collections.Generic;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

// Host side: never called by game code.
public static class PhotonCloud
{
    public static List<SentRpc> Sent = new List<SentRpc>();  // every RPC sent, Others included

    static readonly List<Room> rooms = new List<Room>();
    static readonly List<Action> pending = new List<Action>();  // work for the next service tick
    static int generation;

    // No rooms, client disconnected, new local player "", Sent cleared, AuthValues null, default settings.
    public static void Reset()
    {
        rooms.Clear();
        pending.Clear();
        generation++;
        Sent.Clear();
        PhotonNetwork.ResetClient();
        Hook();
    }

    // A room made by another client, in the local client's current app id / game version / region.
    // A room of that name there is replaced.
    public static RoomInfo AddRoom(string name, Hashtable props, int playerCount, int maxPlayers)
    {
        string key = PhotonNetwork.CloudKey;
        Room old = Find(key, name);
        if (old != null) rooms.Remove(old);
        return Open(key, name, props, playerCount, maxPlayers);
    }

    internal static Room Open(string key, string name, Hashtable props, int playerCount, int maxPlayers)
    {
        var room = new Room(key, name, props, playerCount, maxPlayers);
        rooms.Add(room);
        return room;
    }

    internal static void Close(Room room) { rooms.Remove(room); }

    internal static Room Find(string key, string name)
    {
        return rooms.Find(r => r.Key == key && r.Name == name);
    }

    internal static RoomInfo[] List(string key)
    {
        return rooms.FindAll(r => r.Key == key).ToArray();
    }

    // The service runs on Host.BeforeFrame; hooking again is harmless.
    internal static void Hook()
    {
        Host.BeforeFrame -= Service;
        Host.BeforeFrame += Service;
    }

    internal static void Later(Action work)
    {
        Hook();
        pending.Add(work);
    }

    static void Service()
    {
        if (pending.Count == 0) return;
        Action[] now = pending.ToArray();
        pending.Clear();
        int gen = generation;
        foreach (Action work in now)
        {
            if (gen != generation) return;  // Reset from inside a callback
            work();
        }
    }

    // A Photon callback: sent by name to every active scene GameObject.
    internal static void Send(string message)
    {
        foreach (GameObject g in new List<GameObject>(Host.SceneObjects))
            if (g != null && g.activeInHierarchy) g.SendMessage(message, SendMessageOptions.DontRequireReceiver);
    }
}

public class SentRpc
{
    public PhotonView view;
    public string method;
    public PhotonTargets target;
    public object[] args;
}
