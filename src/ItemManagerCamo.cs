/*
 * Camo item asset holding lock state, price, required rank and the camo texture.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "NewItem", menuName = "Create New Camo Item")]
public class ItemManagerCamo : ScriptableObject
{
    public bool isLocked;
    public int ItemPrice;
    public int RankRequired;
    public Texture CamoTexture;
}
