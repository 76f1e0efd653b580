/*
 * Models communication settings as named groups of item values. Equality compares groups in order,
 * and each group compares its name and its values in order. LoadSettings copies values from
 * another setting into this one's existing groups and values without adding or removing any,
 * matching groups by name in sequence and values by position.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace CommLayerInterface
{
    public sealed class CommunicationSetting : IEquatable<CommunicationSetting>
    {
        public SettingsGroup[] Groups { get; set; } = new SettingsGroup[0];

        /// <summary>
        /// Two settings are equal when their group arrays hold equal groups in the same order.
        /// </summary>
        public bool Equals(CommunicationSetting other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return this.Groups.SequenceEqual(other.Groups);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // An exact runtime type match is required before delegating to the typed Equals.
            if (obj.GetType() != this.GetType())
                return false;

            return this.Equals((CommunicationSetting)obj);
        }

        public override int GetHashCode()
        {
            return this.Groups?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// Returns false if any exception occurs while copying; values loaded before the failure
        /// stay changed.
        /// </summary>
        public bool LoadSettings(CommunicationSetting s)
        {
            try
            {
                // grIndex points at the next target group and advances only on a name match, so
                // targets are matched in order. With targets [A, B] and source [A, X, B], A loads,
                // X is skipped, and B loads; with source [B, A], B is skipped because A comes
                // first, then A loads.
                for (int grIndex = 0, gr = 0; gr < s.Groups.Length; gr++)
                 {
                    var sourceGroup = s.Groups[gr];

                    // The Count check stops matching once every target group has been used; extra
                    // source groups are ignored.
                    if (Groups.Count()> grIndex && Groups[grIndex].Name == sourceGroup.Name)
                    {
                        for (int valueIndex = 0, i = 0; i < sourceGroup.Values.Length; i++)
                        {
                            var itemValue = sourceGroup.Values[i];

                            // valueIndex always equals i, so source values load into target values
                            // by position; a source group with more values than its target throws
                            // and ends the load with false.
                            Groups[grIndex].Values[valueIndex].LoadValue(itemValue);

                            valueIndex++;
                        }

                        grIndex++;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }        
    }


    public sealed class SettingsGroup : IEquatable<SettingsGroup>
    {
        public string Name { get; set; }
        public ItemValue[] Values { get; set; }

        public bool Equals(SettingsGroup other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // A null Values on both sides counts as equal; otherwise lengths and items are
            // compared in order.
            return
                string.Equals(this.Name, other.Name) &&
                (ReferenceEquals(this.Values, other.Values) ||
                 (this.Values?.Length == other.Values?.Length &&
                  this.Values.SequenceEqual(other.Values)));
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != this.GetType())
                return false;

            return this.Equals((SettingsGroup)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Name's hash is multiplied by 397 and XORed with the hash of the Values array;
                // unchecked lets the multiplication wrap on overflow.
                return ((this.Name != null ? this.Name.GetHashCode() : 0) * 397)
                       ^ (this.Values != null ? this.Values.GetHashCode() : 0);
            }
        }
    }
}
