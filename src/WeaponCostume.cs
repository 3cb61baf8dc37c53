/*
 * Applies the saved attachments and camo to a player's weapon and mirrors them on other clients.
 * LoadWeapons reads the selection for PlayerConfigSettings.WeaponID through SaveLoad. If the camo
 * element exists in the weapon's item database, the owning client turns on its local parts and
 * textures its mesh. The owner then broadcasts the selection with two buffered RPCs: Trigger
 * enables the remote copies on other clients, and HandleSupressor records suppression on every
 * client.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class RemoteParts
{
    /// <summary>
    /// The attachment lists are indexed by saved ids, and a missing key loads as 0, so element 0 is
    /// the no-attachment entry.
    /// </summary>
    [Header("IF THIS IS ELEMENT 0 THIS MUST BE NO_WEAPON == NONE")]
    public GameObject Local;
    public GameObject Remote;
}

[System.Serializable]
public class WEAPONS
{
    public GameObject Weapon;
    public GameObject RemoteWeapon;
    public string WeaponName = "Default";
    public List<RemoteParts> SUPRESSORS = new List<RemoteParts>();
    public List<RemoteParts> SCOPES = new List<RemoteParts>();
    public List<RemoteParts> SIGHTS = new List<RemoteParts>();
    public bool isSupressed;
    public FlexyAssetEditor.ItemDatabase _DB;
}
public class WeaponCostume : MonoBehaviour
{
    public int myWeaponID;
    public List<WEAPONS> MyWeapons = new List<WEAPONS>();
    public void LoadWeapons()
    {
        SaveLoad.LoadWeapons(PlayerConfigSettings.WeaponID);
        if (MyWeapons[PlayerConfigSettings.WeaponID]._DB.FindItem(PlayerConfigSettings.CamoElementID) != null)
        {
            Debug.Log("Found Item Camo");
            // Every client looks up the camo, but only the owner applies local parts and sends the
            // RPCs.
            if (GetComponent<PhotonView>().isMine)
            LoadWeaponsNow();
        }
        else
        {
            Debug.LogError("Couldnt find item Camo With ElementID [ " + PlayerConfigSettings.CamoElementID + " ]");
        }
    }
    void LoadWeaponsNow()
    {
        // Supressors
        MyWeapons[PlayerConfigSettings.WeaponID].SUPRESSORS[PlayerConfigSettings.SupressorID].Local.SetActive(true);
        // Only turns the chosen parts on and turns none off, so parts enabled by an earlier call
        // stay active.
        MyWeapons[PlayerConfigSettings.WeaponID].SIGHTS[PlayerConfigSettings.SightID].Local.SetActive(true);
        MyWeapons[PlayerConfigSettings.WeaponID].SCOPES[PlayerConfigSettings.ScopeID].Local.SetActive(true);
        if (MyWeapons[PlayerConfigSettings.WeaponID]._DB.FindItem(PlayerConfigSettings.CamoElementID) != null)
        {
            MyWeapons[PlayerConfigSettings.WeaponID].Weapon.GetComponent<SkinnedMeshRenderer>().material.mainTexture = MyWeapons[PlayerConfigSettings.WeaponID]._DB.FindItem(PlayerConfigSettings.CamoElementID).ItemCamo;
        } else
        {
            Debug.Log("Couldnt Find Item");
        }
        // Network
        EnableOnNetwork(PlayerConfigSettings.WeaponID, PlayerConfigSettings.SupressorID, PlayerConfigSettings.ScopeID, PlayerConfigSettings.SightID, PlayerConfigSettings.CamoElementID);
    }
    public void EnableOnNetwork(int wepID, int supressorId, int scopeID, int sightID, int camoTexture)
    {
        GetComponent<PhotonView>().RPC("Trigger", PhotonTargets.AllBuffered, wepID, supressorId, scopeID, sightID, camoTexture);
        GetComponent<PhotonView>().RPC("HandleSupressor", PhotonTargets.AllBuffered, supressorId, wepID);
    }
    [PunRPC]
    void Trigger(int wepID, int supressorId, int scopeID, int sightID, int camoTexture)
    {
        // Stored on every client, the owner included, before the owner returns.
        this.myWeaponID = wepID;
        if (GetComponent<PhotonView>().isMine)
        {
            // Dont turn on anything cuz its our gun
            return;
        }
        // Supressors
        MyWeapons[wepID].SUPRESSORS[supressorId].Remote.SetActive(true);
        MyWeapons[wepID].SCOPES[scopeID].Remote.SetActive(true);
        MyWeapons[wepID].SIGHTS[sightID].Remote.SetActive(true);

        // Remote copies are textured through a MeshRenderer, while the owner's weapon uses a
        // SkinnedMeshRenderer.
        if (MyWeapons[wepID]._DB.FindItem(camoTexture).ItemCamo)
        {
            MyWeapons[wepID].RemoteWeapon.GetComponent<MeshRenderer>().material.mainTexture = MyWeapons[wepID]._DB.FindItem(camoTexture).ItemCamo;
        }
    }
    [PunRPC]
    void HandleSupressor(int supressorID, int wepID)
    {
        // Id 0 is the no-suppressor entry; any other id counts as suppressed.
        if (supressorID == 0)
        {
            // No supression
            MyWeapons[wepID].isSupressed = false;
        }
        else
        {
            MyWeapons[wepID].isSupressed = true;
        }
    }
}
