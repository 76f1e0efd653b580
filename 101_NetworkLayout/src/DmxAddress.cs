/*
 * Models a six-part hex network address, checking the text when an instance is created and
 * whenever the address changes, and tracking whether it equals the all-FF broadcast form.
 * Equality, hashing and ordering all use the stored string, compared ordinally and
 * case-sensitively, and Port takes no part in any of them.
 */
using System;
using System.Globalization;



namespace NetworkLayout
{
    public class DMXAddress : NetworkAddress
    {
        const string BROADCAST_ADDRESS = "FF:FF:FF:FF:FF:FF";
       
        public static DMXAddress BroadCastAddress
        {
            get
            {
                // Each read builds a new instance, so a caller that changes it affects no other
                // holder.
                return new DMXAddress(BROADCAST_ADDRESS);
            }
        }

        public DMXAddress(string dmxAddress)
        {
            // Validation runs before the field is set, so an invalid string throws and no object
            // is created.
            CheckForValidAddress(dmxAddress);
            _dmxAddress = dmxAddress;
            // The ordinal comparison is case-sensitive, so "ff:ff:ff:ff:ff:ff" passes validation
            // but is not flagged as broadcast.
            IsBroadcastAddress = (String.CompareOrdinal(_dmxAddress, BROADCAST_ADDRESS) == 0);
        }

        string _dmxAddress = String.Empty;
        public string Address
        {
            get
            {
                return _dmxAddress;
            }
            set
            {
                if (_dmxAddress != value)
                {
                    // An invalid value throws here and leaves the old address, the broadcast flag
                    // and any change notification untouched.
                    CheckForValidAddress(value);
                    _dmxAddress = value;
                    IsBroadcastAddress = (String.CompareOrdinal(_dmxAddress, BROADCAST_ADDRESS) == 0);
                    InvokeAddressChanged();
                }
            }
        }

        public byte Port { get; set; }

        public override string ToString()
        {
            if (this._dmxAddress.Equals(BROADCAST_ADDRESS))
            {
                // The broadcast address is shown as localized text rather than as its hex digits.
                return Strings.LocalizedTextOo;
            }
            return this._dmxAddress;
        }

        public override bool Equals(object obj)
        {
            DMXAddress other = obj as DMXAddress;
            return (other != null) && (other.Address == _dmxAddress);
        }

        public override int GetHashCode()
        {
            int hashCode = 17;
            // Only Address feeds the hash, which matches Equals, so two instances with different
            // Port values hash alike.
            hashCode = (hashCode * 23) + Address.GetHashCode();
            return hashCode;
        }

        public override int CompareTo(object obj)
        {
            // Broadcast sorts before every other address, and all others follow ordinal string
            // order; a null or non-DMX argument compares as equal (0).
            DMXAddress other = obj as DMXAddress;

            if (other == null)
            {
                return 0;
            }
            else if (String.CompareOrdinal(_dmxAddress, other.Address) == 0)
            {
                return 0;
            }
            else if (other.Address.Equals(BROADCAST_ADDRESS))
            {
                return 1;
            }
            else if (_dmxAddress.Equals(BROADCAST_ADDRESS))
            {
                return -1;
            }
            else if (String.CompareOrdinal(_dmxAddress, other.Address) < 0)
            {
                return -1;
            }
            else if (String.CompareOrdinal(_dmxAddress, other.Address) > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        void CheckForValidAddress(string dmxAddress)
        {
            // "00:1A:2B:3C:4D:5E" splits into six parts that each parse as a hex byte; "00:1A" has
            // two parts and throws the first message; "00:1A:2B:3C:4D:GG" throws the second
            // message on its last part. Short parts such as "1" or "0F" also pass.
            string[] components = dmxAddress.Split(new char[] { ':' });
            foreach (string component in components)
            {
                if (components.Length != 6)
                {
                    throw new ArgumentException(Strings.LocalizedTextOw, "dmxAddress");
                }
                else if (!byte.TryParse(component, NumberStyles.HexNumber, null, out _))
                {
                    throw new ArgumentException(Strings.LocalizedTextOx, "dmxAddress");
                }
            }
        }
    }
}
