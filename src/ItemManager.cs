/*
 * Item asset created from the editor menu, holding lock state, price, rank requirement and a
 * category from the nested ItemType enum.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "NewItem", menuName = "Create New Item")]
public class ItemManager : ScriptableObject
{
    public bool isLocked;
    public int ItemPrice;
    public int RankRequired;
    public ItemType m_Type;
    public enum ItemType
    {
        None,
        Camo,
        Weapon,
        Attachment
    }
}
