/*
 * Turns a protocol, an address kind and optional text into an address object. Only the Dali
 * protocol is handled: its text is parsed as a decimal byte, then the address kind selects the
 * broadcast, group or short form.
 */
using System;
using System.ComponentModel;



namespace NetworkLayout
{
    public static class NetworkAddressFactory
    {
        public static NetworkAddress Create(ProtocolType protocolType, AddressType addressType, string addressAsString = null)
        {
            switch (protocolType)
            {
                case ProtocolType.Dali:
                    byte address = 0;
                    // Null or empty text gives 0; otherwise Convert.ToByte parses decimal, so "12"
                    // gives 12, "300" throws OverflowException and "0x0C" throws FormatException.
                    if (!string.IsNullOrEmpty(addressAsString))
                    {
                        address = Convert.ToByte(addressAsString);
                    }
                    return Create(addressType, address);
                // Any protocol value other than Dali throws.
                default:
                    throw new InvalidEnumArgumentException(Strings.LocalizedTextPj);
            }
        }

        static DaliAddress Create(AddressType addressType, byte address)
        {
            switch (addressType)
            {
                case AddressType.BroadcastAddress:
                    return DaliAddress.BroadCastAddress;
                case AddressType.GroupAddress:
                    // A group address is the group offset address raised by the number, so group 3
                    // is the offset plus 3.
                    DaliAddress addr = DaliAddress.GroupAddressOffset;
                    addr.Address += address;
                    return addr;
                case AddressType.ShortAddress:
                    return new DaliAddress(address);
                default:
                    throw new InvalidEnumArgumentException(Strings.LocalizedTextPi);
            }
        }

        /// <summary>
        /// Only the broadcast kind is supported here; any other kind throws.
        /// </summary>
        static DMXAddress Create(AddressType addressType)
        {
            switch (addressType)
            {
                case AddressType.BroadcastAddress:
                    return DMXAddress.BroadCastAddress;
                default:
                    throw new InvalidEnumArgumentException(Strings.LocalizedTextPi);
            }
        }
    }
}
