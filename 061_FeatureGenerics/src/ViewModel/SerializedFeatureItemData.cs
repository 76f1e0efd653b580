/*
 * Holds one serialized node of name, value and unit strings, with nested nodes in ItemValues; a
 * container parameter fills one with each child's serialized node.
 */
using System.Collections.Generic;

namespace FeatureGenerics.ViewModel
{
    public class SerializedFeatureItemData
    {

        public SerializedFeatureItemData(string name, string value = "", string unit = "", List<SerializedFeatureItemData> itemValues = null)
        {
            ItemName = name;
            ItemValue = value;
            ItemUnit = unit;
            // A null list is replaced by a new empty one, so ItemValues is never null after
            // construction and callers can add to it directly.
            ItemValues = itemValues ?? new List<SerializedFeatureItemData>();
        }
        public List<SerializedFeatureItemData> ItemValues { get; private set; }
        public string ItemName { get; set; }
        public string ItemValue { get; private set; }
        public string ItemUnit { get; private set; }
    }
}
