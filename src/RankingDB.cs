/*
 * Defines a rank asset: a list of levels, each pairing a level number and its required kills with
 * an icon texture.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Levels
{
    public int Level_Level;
    public int Level_Kills_Required;
    public Texture2D RankTexture;
}

[CreateAssetMenu(fileName = "Rank Database", menuName = "ObnoFenStudios/RanksDatabase")]
public class Ranks : ScriptableObject
{
    public List<Levels> RankDatabase = new List<Levels>();
}
