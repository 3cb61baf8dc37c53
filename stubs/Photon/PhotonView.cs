// Stands in for PUN classic's PhotonView and Photon.MonoBehaviour; RPCs run on this client's copy only.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class PhotonView : UnityEngine.MonoBehaviour
{
    PhotonPlayer ownerPlayer;

    // A view with no owner set belongs to the local player; the host may give it to another player.
    public PhotonPlayer owner
    {
        get { return ownerPlayer ?? PhotonNetwork.player; }
        set { ownerPlayer = value; }
    }

    public bool isMine { get { return owner.IsLocal; } }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        object[] args = parameters ?? new object[0];
        PhotonCloud.Sent.Add(new SentRpc { view = this, method = methodName, target = target, args = (object[])args.Clone() });
        // Others and OthersBuffered stop here, so no Others or OthersBuffered call ever reaches a
        // method; MasterClient and ViaServer targets run at once like All, and nothing is buffered
        // for later joiners, unlike PUN.
        if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;  // no other client here

        var info = new PhotonMessageInfo(PhotonNetwork.player);
        bool found = false;
        foreach (UnityEngine.MonoBehaviour behaviour in GetComponents<UnityEngine.MonoBehaviour>())
        {
            MethodInfo method = FindRpc(behaviour.GetType(), methodName);
            if (method == null) continue;
            found = true;
            ParameterInfo[] ps = method.GetParameters();
            object[] call = args;
            if (ps.Length == args.Length + 1 && ps[ps.Length - 1].ParameterType == typeof(PhotonMessageInfo))
            {
                call = new object[args.Length + 1];
                args.CopyTo(call, 0);
                call[args.Length] = info;
            }
            else if (ps.Length != args.Length)
            {
                Debug.LogError("RPC " + methodName + " on " + name + " takes " + ps.Length + " parameters, got " + args.Length + ".");
                continue;
            }
            try { method.Invoke(behaviour, call); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            catch (ArgumentException) { Debug.LogError("RPC " + methodName + " on " + name + ": wrong parameter types."); }
        }
        if (!found) Debug.LogError("RPC " + methodName + ": no method marked [PunRPC] on " + name + ".");
    }

    static MethodInfo FindRpc(Type type, string methodName)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (; type != null && type != typeof(UnityEngine.MonoBehaviour); type = type.BaseType)
            foreach (MethodInfo m in type.GetMethods(flags))
                if (m.Name == methodName && m.IsDefined(typeof(PunRPC), true)) return m;
        return null;
    }
}

namespace Photon
{
    // Base for game scripts that talk through their PhotonView.
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }
}
