using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A character model of the menu display and its interchangeable costume parts.
/// </summary>
[System.Serializable]
public class CharacterCostume
{
    public GameObject Model;
    public List<GameObject> Heads = new List<GameObject>();
    public List<GameObject> MiddleBodies = new List<GameObject>();
    public List<GameObject> Bodies = new List<GameObject>();
}

/// <summary>
/// Shows the menu's character as PlayerConfigSettings currently describes it.
/// </summary>
public class CharEnablerDisplayer : MonoBehaviour
{
    // Indexed like PlayerConfigSettings.PlayerCharacterModel.
    public List<CharacterCostume> Characters = new List<CharacterCostume>();

    /// <summary>
    /// id is the save slot SaveLoad.LoadCharacter has just read into PlayerConfigSettings; only
    /// the chosen model with its chosen head, middle body and body stays visible.
    /// </summary>
    public void LoadCostumes(int id)
    {
        for (int i = 0; i < Characters.Count; i++)
        {
            bool shown = i == PlayerConfigSettings.PlayerCharacterModel;
            Characters[i].Model.SetActive(shown);
            ShowPart(Characters[i].Heads, shown ? PlayerConfigSettings.PlayerHeadCostume : -1);
            ShowPart(Characters[i].MiddleBodies, shown ? PlayerConfigSettings.PlayerMiddleBodyCostume : -1);
            ShowPart(Characters[i].Bodies, shown ? PlayerConfigSettings.PlayerBodyCostume : -1);
        }
    }

    // Activates only the part at index; -1 hides them all.
    private void ShowPart(List<GameObject> parts, int index)
    {
        for (int i = 0; i < parts.Count; i++)
        {
            parts[i].SetActive(i == index);
        }
    }
}
