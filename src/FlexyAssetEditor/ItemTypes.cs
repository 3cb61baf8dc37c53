namespace FlexyAssetEditor
{
    /// <summary>
    /// The kinds of shop item, in the same order as ItemManager.ItemType.
    /// </summary>
    public enum ItemTypes
    {
        None,
        Camo,
        Weapon,
        Attachment
    }
}
