/*
 * Holds the player's loadout ids, costume parts, currency and level as static fields that persist
 * across scenes; SaveLoad reads and writes them through PlayerPrefs. ActivateMe loads the saved
 * currency and appends the character model names.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerConfigSettings : MonoBehaviour
{
    public static int FFA_Last_Selected_Character = 0;
    public static int PlayerHeadCostume = 0;
    public static int PlayerMiddleBodyCostume = 0;
    public static int PlayerBodyCostume = 0;
    /// <summary>
    /// Written into Currency and saved by SaveLoad.LoadCurrency when no saved value exists.
    /// </summary>
    public static int DefaultCurrency = 5000;
    public static int ValuePerKill = 50;
    public static int Currency = 0;
    public static int PlayerCharacterModel = 0;
    public static List<string> CharacterModels = new List<string>();
    public static int DefaultWeapon1 = 0;
    public static int DefaultWeapon2 = 1;
    public static int WeaponID = 0;
    public static int ScopeID =0;
    public static int SightID = 0;
    public static int SupressorID = 0;
    public static int CamoID = 0;
    public static int CamoElementID = 0;
    public static int MyLevel = 0;
    public static void ActivateMe()
    {
        SaveLoad.LoadCurrency();
        // Appends without clearing the list first, so each call adds the names again.
        PlayerConfigSettings.CharacterModels.Add("Mercenary");
        PlayerConfigSettings.CharacterModels.Add("SWAT");
        PlayerConfigSettings.CharacterModels.Add("Zombie");
        PlayerConfigSettings.CharacterModels.Add("P1mPP");
    }

}
