/*
 * Serializable shop item record holding id, name, price, purchase flag, required rank, type and a
 * camo texture, so Unity can store it inside assets and show it in the inspector.
 */
using UnityEngine;

namespace FlexyAssetEditor
{
    [System.Serializable]
    public class Item
    {
        [SerializeField]
        public int itemID;
        [SerializeField]
        public string itemName;
        [SerializeField]
        public int itemPrice;
        [SerializeField]
        public bool itemPurchased;
        [SerializeField]
        public int itemRankRequired;
        [SerializeField]
        public ItemTypes itemType;
        [SerializeField]
        public Texture ItemCamo;
        [SerializeField]
        public bool IsCamo;

        /// <summary>
        /// Copies each argument into its field; isCamo and itemCamo are set independently, so a
        /// camo texture can be stored while IsCamo is false.
        /// </summary>
        public Item(int itemID, string itemName, int itemPrice, bool itemPurchased, int itemRankRequired, ItemTypes itemType, bool isCamo, Texture itemCamo)
        {
            this.itemID = itemID;
            this.itemName = itemName;
            this.itemPrice = itemPrice;
            this.itemPurchased = itemPurchased;
            this.itemRankRequired = itemRankRequired;
            this.itemType = itemType;
            IsCamo = isCamo;
            ItemCamo = itemCamo;
        }
    }
}
