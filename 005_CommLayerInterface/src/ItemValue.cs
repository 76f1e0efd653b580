using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace CommLayerInterface
{
    /// <summary>
    /// Object returned when a Channel or Config item is requested. 
    /// </summary>
    public sealed partial class ItemValue : IEquatable<ItemValue>
    {
        /// <summary>
        /// Constructor that sets default values for MaxValue, MinValue and IsValid
        /// </summary>
        public ItemValue()
        {
            // The defaults mirror the DefaultValue attributes below, so a freshly built item
            // reports the same values those attributes declare.
            MaxValue = 65535;
            MinValue = 0;
            IsValid = true;
        }

        /// <summary>
        /// Item name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Item value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Type of item
        /// </summary>
        [XmlIgnore]
        public SettingsType ItemType { get; set; }

        /// <summary>
        /// Selected value if type is Choice_selection
        /// </summary>
        [XmlIgnore]
        public ItemValue ChosenValue { get; set; }

        /// <summary>
        /// Contained values if ItemType = Complex
        /// </summary>
        [XmlIgnore]
        public ItemValue[] Items { get; set; }

        /// <summary>
        /// The maximum allowed length of value
        /// </summary>
        [XmlIgnore]
        [DefaultValue(65535)]
        public int MaxValue { get; set; }

        /// <summary>
        /// The minimum allowed length of value
        /// </summary>
        [XmlIgnore]
        [DefaultValue(0)]
        public int MinValue { get; set; }

        /// <summary>
        /// True if string is within allowed range
        /// </summary>
        [XmlIgnore]
        [DefaultValue(true)]
        public bool IsValid { get; set; }

        /// <summary>
        /// Order and selction intact sequence for serializing
        /// </summary>
        public ItemValue[] XmlItems
        {
            get
            {
                // A chosen value takes precedence: a choice item serializes only its selection,
                // while a complex item serializes all of its children in order.
                if (ChosenValue == null)
                {
                    return Items;
                }
                var values = new ItemValue[1];
                values[0] = ChosenValue;
                return values;
            }
            set
            {
                // A one-element array is always read back as a choice, so a complex item with
                // exactly one child is restored into ChosenValue, not Items. A null value throws
                // here.
                if (value.Length == 1)
                {
                    ChosenValue = value[0];
                }
                else
                {
                    Items = value;
                }
            }
        }

        /// <summary>
        /// Gets if objects are the same
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            // The typed Equals(ItemValue) overload is called here and must be present for
            // IEquatable to compile.
            return Equals((ItemValue)obj);
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Items contributes its array reference hash, so two items holding equal but
                // separate arrays get different hash codes.
                int hashCode = (Name != null ? Name.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Value != null ? Value.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)ItemType;
                hashCode = (hashCode * 397) ^ (ChosenValue != null ? ChosenValue.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Items != null ? Items.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ MaxValue.GetHashCode();
                hashCode = (hashCode * 397) ^ MinValue.GetHashCode();
                hashCode = (hashCode * 397) ^ IsValid.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Loads a value in a the local ItemValue (parent). If val is not part of this item (parents) it is ignored. 
        /// This is used when the parent is complex and has more references. 
        /// </summary>
        public void LoadValue(ItemValue val)
        {
            //Check if item is whole item
            if (val.Name != Name)
            {
                // A mismatched name is skipped silently, which lets a parent pass any loaded value
                // to each child and only the matching one applies it.
                return;
            }

            //Load simplex value
            Value = val.Value;

            //Load choice
            if (val.XmlItems != null && val.XmlItems.Length == 1 && Items != null)
            {
                // The selection is matched by Value, not by Name. If several options share a
                // Value, the last match becomes ChosenValue.
                foreach (var itemValue in Items)
                {
                    if (itemValue.Value == val.XmlItems[0].Value)
                    {
                        ChosenValue = itemValue;
                        itemValue.LoadValue(val.XmlItems[0]);
                    }
                }

                // When the value takes the choice path it never falls through to the complex
                // loading below, even if nothing matched.
                return;
            }


            //Load complex value
            if (Items == null || val.XmlItems == null)
            {
                return;
            }

            // Complex children are loaded by position, so a saved array of a different length is
            // dropped entirely rather than being partly applied.
            if (val.XmlItems.Length != Items.Length)
            {
                //Xml item is outdated do not load
                return;
            }

            // j always equals i here, because the lengths are already equal; the j check only
            // guards the index.
            var j = 0;
            for (var i = 0; i < Items.Length; i++)
            {
                if (j < val.XmlItems.Length)
                {
                    Items[i].LoadValue(val.XmlItems[j]);
                    j++;
                }
            }
        }

        /// <summary>
        /// Gets a string with the item name
        /// </summary>
        public override string ToString() => Name;
    }
}
