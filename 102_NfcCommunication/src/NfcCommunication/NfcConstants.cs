namespace NfcCommunication
{
    internal static class Constants
    {
        internal const bool True = true;
        internal const bool False = false;
    }

    /// <summary>
    /// Memory bank ids the NFC layer reads by itself.
    /// </summary>
    internal static class MemoryBankIds
    {
        /// <summary>Major byte of the standard pointer banks (0x00xx).</summary>
        internal const byte STD_PTR_0000_00 = 0x00;

        /// <summary>Production information bank holding the member code (12NC) from address 2.</summary>
        internal const ushort PRO_INF_MEMBER_CODE = 0x6400;
    }

    /// <summary>
    /// Fixed texts and values of the NFC layer: reader names as the reader driver reports them,
    /// memory-bank parameter names as the memory bank database lists them, the initialisation timeout.
    /// </summary>
    internal static class NfcMessageStrings
    {
        internal const int InitCommulationsMaxTimeout = 5;
        internal const string CR95HF = "LCN9600";
        internal const string ZentevikLCN9610HardwareName = "Zentevik LCN9610";
        internal const string ZentevikLCN9620HardwareName = "Zentevik LCN9620";
        internal const string FIELD_NAME_MACADDRESS = "MAC_ADDRESS";
        internal const string FIELD_NAME_MACADDRESS_MULTIPLE = "MAC_ADDRESS_MULTIPLE";
        internal const string FIELD_NAME_FIRMWAREVERSION = "FIRMWARE_VERSION";
        internal const string FIELD_NAME_UIDTYPE = "UID_TYPE";
        internal const string FIELD_NAME_PRODUCTCODE = "PRODUCT_CODE";
    }

    /// <summary>
    /// Builds the layout tree of the tag (discover) and identifies the device found on it.
    /// </summary>
    internal interface INetworkLayoutObserver
    {
        event System.EventHandler Discovered;
        event System.EventHandler Identified;

        void BuildFrom(NetworkLayout.NetworkNode rootNode);
        void Identify();
    }

    /// <summary>
    /// Reads the identity (name, version, type) of a device found on the tag.
    /// </summary>
    internal interface IDeviceProcessor
    {
        void ProcessDevice(NetworkLayout.DeviceNode device);
    }
}

namespace Utility.Helpers
{
    /// <summary>Index of a byte in a big-endian memory bank id.</summary>
    internal enum MemoryBankIdByteIndex
    {
        MajorByte = 0,
        MinorByte = 1
    }

    /// <summary>Bit offsets inside the wire-mapping property byte.</summary>
    internal enum WireMappingByteOffset
    {
        ConnectedFactoryUidType = 0
    }

    /// <summary>Memory bank ids with a special role in a write session.</summary>
    internal enum SubmemoryBank
    {
        DefaultAndPostV40XX = 0x100
    }

    /// <summary>Reserved addresses of a memory bank (a write there changes no data).</summary>
    internal enum SystemReservedAddress
    {
        DirtyBit = 0x02
    }
}
