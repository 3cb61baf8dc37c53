/*
 * Saves the static PlayerConfigSettings values to PlayerPrefs and reads them back. Costume keys
 * end with a character id and weapon keys with a weapon id, so each character and each weapon has
 * its own slots. PlayerPrefs.GetInt returns 0 for a missing key, so anything never saved loads as
 * 0. Currency is the exception, because LoadCurrency seeds it with DefaultCurrency on first run.
 */
using UnityEngine;

public class SaveLoad : MonoBehaviour
{
    public static void SaveCharacter(int id)
    {
        // Key per part and character id; for example, id 2 writes "_Costume_Head_2".
        PlayerPrefs.SetInt("_Costume_Model_" + id, PlayerConfigSettings.PlayerCharacterModel);
        PlayerPrefs.SetInt("_Costume_Head_" + id, PlayerConfigSettings.PlayerHeadCostume);
        PlayerPrefs.SetInt("_Costume_Body_" + id, PlayerConfigSettings.PlayerBodyCostume);
        PlayerPrefs.SetInt("_Costume_Middle_" + id, PlayerConfigSettings.PlayerMiddleBodyCostume);
        DebugPrefs(id);
    }

    public static void LoadCharacter(int id, bool isMenu)
    {
        PlayerConfigSettings.PlayerCharacterModel = PlayerPrefs.GetInt("_Costume_Model_" + id);
        PlayerConfigSettings.PlayerHeadCostume = PlayerPrefs.GetInt("_Costume_Head_" + id);
        PlayerConfigSettings.PlayerBodyCostume = PlayerPrefs.GetInt("_Costume_Body_" + id);
        PlayerConfigSettings.PlayerMiddleBodyCostume = PlayerPrefs.GetInt("_Costume_Middle_" + id);
        if (isMenu)
        {
            // In the menu, this also asks the scene's CharEnablerDisplayer to show the loaded
            // costumes, and throws if there is none in the scene.
            GameObject.FindObjectOfType<CharEnablerDisplayer>().LoadCostumes(id);
        }
        DebugPrefs(id);
    }

    public static void ResetPrefs(int id)
    {
        PlayerPrefs.DeleteKey("_Costume_Model_" + id);
        PlayerPrefs.DeleteKey("_Costume_Head_" + id);
        PlayerPrefs.DeleteKey("_Costume_Body_" + id);
        PlayerPrefs.DeleteKey("_Costume_Middle_" + id);
    }

    public static void DebugPrefs(int id)
    {
    }

    public static void LoadCurrency()
    {
        if (PlayerPrefs.HasKey("Currency"))
        {
            PlayerConfigSettings.Currency = PlayerPrefs.GetInt("Currency");
        }
        else
        {
            PlayerConfigSettings.Currency = PlayerConfigSettings.DefaultCurrency;
            // Writes the default back so that the next load takes the saved-value branch.
            PlayerPrefs.SetInt("Currency", PlayerConfigSettings.Currency);
        }
    }
    public static void SaveCurrency()
    {
        // Only writes; a change to Currency is lost on restart unless this runs after it.
        PlayerPrefs.SetInt("Currency", PlayerConfigSettings.Currency);
    }
    public static void SaveWeaponSupressor(int weaponID)
    {
        PlayerPrefs.SetInt("_Costume_Weapon_Supressor_" + weaponID, PlayerConfigSettings.SupressorID);
    }
    public static void SaveWeaponScope(int weaponID)
    {
        PlayerPrefs.SetInt("_Costume_Weapon_Scope_" + weaponID, PlayerConfigSettings.ScopeID);
    }
    public static void SaveWeaponSight(int weaponID)
    {
        PlayerPrefs.SetInt("_Costume_Weapon_Sight_" + weaponID, PlayerConfigSettings.SightID);
    }
    public static void SaveWeaponCamo(int weaponID, int camoElementID)
    {
        PlayerPrefs.SetInt("_Costume_Weapon_Camo_" + weaponID, PlayerConfigSettings.CamoID);
        // The element id is stored under its own key next to the camo index, and both are keyed by
        // weapon id.
        PlayerPrefs.SetInt("_Costume_Weapon_Camo_ElementID_" + weaponID, camoElementID);
    }
    public static void LoadWeapons(int weaponID)
    {
        PlayerConfigSettings.SupressorID = PlayerPrefs.GetInt("_Costume_Weapon_Supressor_" + weaponID);
        PlayerConfigSettings.ScopeID = PlayerPrefs.GetInt("_Costume_Weapon_Scope_" + weaponID);
        PlayerConfigSettings.SightID = PlayerPrefs.GetInt("_Costume_Weapon_Sight_" + weaponID);
        PlayerConfigSettings.CamoID = PlayerPrefs.GetInt("_Costume_Weapon_Camo_" + weaponID);
        PlayerConfigSettings.CamoElementID = PlayerPrefs.GetInt("_Costume_Weapon_Camo_ElementID_" + weaponID);

        // An element id of 0 is treated as missing. The key is deleted, the element id for the
        // loaded CamoID is looked up through WeaponCustomizerMenu.instance and saved, and the load
        // runs again to pick it up.
        if (PlayerConfigSettings.CamoElementID == 0)
        {
            PlayerPrefs.DeleteKey("_Costume_Weapon_Camo_ElementID_" + weaponID);
            SaveWeaponCamo(weaponID, WeaponCustomizerMenu.instance.Weapons[weaponID]._Camos[PlayerConfigSettings.CamoID].info.MyElementID);
            Debug.Log("<Color=red> Resaved due to issues </Color>");
            LoadWeapons(weaponID);
        }

        Debug.Log("Loaded Weapon Data Camo [ " + PlayerConfigSettings.CamoElementID + " ] / Loading Prefs ID [ " + PlayerPrefs.GetInt("_Costume_Weapon_Camo_ElementID_" + weaponID) + " ]");
    }
    public static void DeleteAllPrefs()
    {
        // Clears every PlayerPrefs key, including currency and level, not only the costume keys.
        PlayerPrefs.DeleteAll();
    }
    public static void LoadProfileLevel()
    {
        // A missing key gives level 0.
        PlayerConfigSettings.MyLevel = PlayerPrefs.GetInt("MyLevel");
    }
}
