using System.Linq;

namespace CommLayerInterface
{
    public sealed partial class ItemValue
    {
        /// <summary>
        /// Equal when every field matches; chosen value and contained items compare by content.
        /// </summary>
        public bool Equals(ItemValue other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return string.Equals(Name, other.Name) &&
                   string.Equals(Value, other.Value) &&
                   ItemType == other.ItemType &&
                   Equals(ChosenValue, other.ChosenValue) &&
                   (Items == other.Items || (Items != null && other.Items != null && Items.SequenceEqual(other.Items))) &&
                   MaxValue == other.MaxValue &&
                   MinValue == other.MinValue &&
                   IsValid == other.IsValid;
        }
    }
}
