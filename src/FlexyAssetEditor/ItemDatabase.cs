using System.Collections.Generic;
using UnityEngine;

namespace FlexyAssetEditor
{
    [CreateAssetMenu(fileName = "ItemDatabase", menuName = "Create Item Database")]
    public class ItemDatabase : ScriptableObject
    {
        public List<Item> items = new List<Item>();

        /// <summary>
        /// The item whose itemID is id, or null when there is none.
        /// </summary>
        public Item FindItem(int id)
        {
            return items.Find(i => i.itemID == id);
        }
    }
}
