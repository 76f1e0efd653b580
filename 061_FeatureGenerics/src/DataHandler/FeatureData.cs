using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace FeatureGenerics.DataHandler
{
    /// Data container for a feature. It supports serialization that is used to create a feature save file with this data.
    public class FeatureData
    {
        /// Constructor
        public FeatureData()
        {
            // All other constructors chain here, so ItemData is never null after construction.
            this.ItemData = new Dictionary<string, FeatureItemData>();
        }

        /// Constructor
        public FeatureData(FeatureData featureData) : this(featureData.FeatureId, featureData.FeatureIdExtension, featureData.FeatureVersion)
        {
            // Makes a deep copy: each key and each item is duplicated, so editing the copy leaves
            // the source untouched.
            foreach (var itemData in featureData.ItemData)
            {
                this.ItemData.Add(string.Copy(itemData.Key), new FeatureItemData(itemData.Value));
            }
        }
        
        /// Constructor
        public FeatureData(string featureId, int? featureIdExtension, int featureVersion) : this()
        {
            this.FeatureId = featureId;
            this.FeatureIdExtension = featureIdExtension;
            this.FeatureVersion = featureVersion;
        }

        // Properties

        /// Gets or sets the feature id
        [XmlElement(ElementName = "FeatureName")]
        public string FeatureId { get; set; }

        /// Gets or sets the feature version
        public int FeatureVersion { get; set; }

        /// Gets or sets the feature Id extension
        public int? FeatureIdExtension { get; set; }

        /// Gets or sets the feature item keys
        public string[] ItemKeys
        {
            get
            {
                // Returns a fresh snapshot of the keys for serialization. Changing the array does
                // not change ItemData.
                return this.ItemData.Keys.ToArray();
            }

            set
            {
                // Only stores the keys. The dictionary is rebuilt when ItemValues is set, so the
                // keys must arrive first; XmlSerializer reads members in declaration order.
                this._itemKeys = value;
            }
        }

        /// Gets or sets the feature item data values
        public FeatureItemData[] ItemValues
        {
            get
            {
                return this.ItemData.Values.ToArray();
            }

            set
            {
                this._itemValues = value;
                // Runs after every ItemValues assignment, pairing values with the keys already
                // stored.
                BuildDictionary();
            }
        }

        /// Item Data in dictionary form 
        [XmlIgnore]
        public Dictionary<string, FeatureItemData> ItemData { get; set; }

        // Methods

        /// Build Dictionary for ItemData from ItemKeys and ItemValues Arrays for Serialization
        public void BuildDictionary()
        {
            // Clearing first makes a reload replace the contents rather than merge into them.
            this.ItemData.Clear();
            string[] itemKeys = this._itemKeys;
            // Keys and values pair by position, so ItemValues needs at least as many entries as
            // ItemKeys. A repeated key makes Add throw.
            for (int i = 0, j = 0; j < itemKeys.Length; i++, j++)
            {
                var itemKey = itemKeys[j];
                this.ItemData.Add(itemKey, this._itemValues[i]);
            }
        }

        private string[] _itemKeys;
        private FeatureItemData[] _itemValues;
    }
}
