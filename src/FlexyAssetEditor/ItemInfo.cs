using UnityEngine;

namespace FlexyAssetEditor
{
    /// <summary>
    /// Sits on a shop entry and links it to its item in an ItemDatabase.
    /// </summary>
    public class ItemInfo : MonoBehaviour
    {
        public ItemDatabase itemDatabase;

        // The item's itemID in itemDatabase; ids start at 1.
        public int MyElementID;

        private Item item;

        /// <summary>
        /// Looked up on first use rather than in Awake, so it is readable from any other
        /// object's Awake. A purchase saved earlier is applied to the item then.
        /// </summary>
        public Item myItem
        {
            get
            {
                if (item == null)
                {
                    item = itemDatabase.FindItem(MyElementID);
                    if (PlayerPrefs.GetInt(PurchaseKey) == 1)
                    {
                        item.itemPurchased = true;
                    }
                }
                return item;
            }
        }

        private string PurchaseKey
        {
            get { return "_Item_Purchased_" + MyElementID; }
        }

        /// <summary>
        /// Marks the item bought and keeps that in PlayerPrefs, so it stays bought after a restart.
        /// </summary>
        public void PurchaseItem()
        {
            myItem.itemPurchased = true;
            PlayerPrefs.SetInt(PurchaseKey, 1);
        }
    }
}
