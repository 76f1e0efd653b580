/*
 * Wraps a one-byte DALI short address, where 255 marks broadcast and bytes above 63 display as
 * group numbers offset by 64. The constructor and the Address setter both recompute the
 * IsBroadcastAddress flag, so it stays in step with the stored byte. Only the setter raises the
 * address-changed notification.
 */
using System;

namespace NetworkLayout
{
    public class DaliAddress : NetworkAddress
    {
        private const byte BROADCAST_ADDRESS = 255;
        private byte _shortAddress = BROADCAST_ADDRESS;

        public DaliAddress(byte shortAddress)
        {
            _shortAddress = shortAddress;
            IsBroadcastAddress = (_shortAddress == BROADCAST_ADDRESS);
        }

        /// <summary>
        /// Gets the broadcast address.
        /// </summary>
        /// <value>
        /// The broadcast address.
        /// </value>
        public static DaliAddress BroadCastAddress
        {
            get
            {
                return new DaliAddress(BROADCAST_ADDRESS);
            }
        }

        public static DaliAddress GroupAddressOffset
        {
            get
            {
                return new DaliAddress(64);
            }
        }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>
        /// The address.
        /// </value>
        public byte Address
        {
            get
            {
                return _shortAddress;
            }
            set
            {
                // Assigning the current value again does nothing: the flag is not recomputed and
                // no change notification is raised.
                if (_shortAddress != value)
                {
                    _shortAddress = value;
                    IsBroadcastAddress = (_shortAddress == BROADCAST_ADDRESS);

                    InvokeAddressChanged();
                }
            }
        }

        public override string ToString()
        {
            switch (_shortAddress)
            {
                case BROADCAST_ADDRESS:
                    return Strings.LocalizedTextOo;

                default:
                    // Bytes 64 to 254 render as the group label followed by the distance from 64;
                    // for example, 66 gives the label followed by 2.
                    if (_shortAddress > 63)
                    {
                        return Strings.LocalizedTextOz+Convert.ToInt32(_shortAddress - 64);
                    }
                    else
                    {
                        return _shortAddress.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
            }
        }

        public override bool Equals(object obj)
        {
            DaliAddress address = obj as DaliAddress;

            // Equality depends only on the byte, so two separately built instances holding the
            // same address are equal, while null or non-DaliAddress objects are unequal.
            bool isEqual = address != null ? address.Address == this._shortAddress : false;

            return isEqual;
        }

        public override int GetHashCode()
        {
            int hash = 0;

            // Starting from zero, this reduces to the byte's own hash, which keeps equal addresses
            // hashing alike.
            hash = (hash * 13) + Address.GetHashCode();

            return hash;
        }

        public override int CompareTo(object obj)
        {
            DaliAddress otherAddress = obj as DaliAddress;

            // Null and non-DaliAddress arguments compare as equal rather than throwing.
            if ((otherAddress == null)
                || (this._shortAddress == otherAddress.Address))
            {
                return 0;
            }
            else if (otherAddress.Address == BROADCAST_ADDRESS)
            {
                return 1;
            }
            else if (_shortAddress == BROADCAST_ADDRESS)
            {
                return -1;
            }

            if (this._shortAddress < otherAddress.Address)
            {
                return -1;
            }
            else if (this._shortAddress > otherAddress.Address)
            {
                return 1;
            }

            return 0;
        }
    }
}
