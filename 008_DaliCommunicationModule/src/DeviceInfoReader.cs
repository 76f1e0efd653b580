/*
 * Fills in a device node from four single-byte reads in memory bank 0: family type, family
 * subtype, major version and minor version. The family pair picks the node name, the versions form
 * its version string, and any failed read overrides the name and sets the node state to Running.
 */
using DaliCommunicationModule;
using IOLab.Dali;
using NetworkLayout;

/// <summary>
/// This class provides functions to read basic device information over DALI.
/// </summary>
internal static class DeviceInfoReader
{
    private const ushort DALIMB0 = 0x0000;
    private const byte DEVICE_TYPE_ADDRESS = 0x17;
    private const byte DEVICE_FAMILY_TYPE_ADDRESS = 0x19;
    private const byte DEVICE_FAMILY_SUBTYPE_ADDRESS = 0x1A;
    private const byte VERSION_MAJOR_ADDRESS = 0x09;
    private const byte VERSION_MINOR_ADDRESS = 0x0A;

    /// <summary>
    /// Reads basic device information from a device and sets values of the device node
    /// </summary>
    /// <param name="node">Device node information</param>
    /// <param name="comm">Structure communication interface</param>
    public static void ReadDeviceInfo(DeviceNode node, IDaliCommunicationModule comm)
    {
        // The node address must be a DaliAddress; any other type throws InvalidCastException here.
        byte shortAddress = ((NetworkLayout.DaliAddress)node.Address).Address;
        // Each read's status is folded into this flag, but the first data byte is kept even when a
        // read fails.
        var allReadsSucceeded = true;
        CommunicationData readResult;
        int deviceFamilyType = 0;
        int deviceFamilySubtype = 0;
        int versionMajor = 0;
        int versionMinor = 0;

        readResult = comm.Read(shortAddress, DALIMB0, DEVICE_FAMILY_TYPE_ADDRESS, 1);
        allReadsSucceeded = allReadsSucceeded && readResult.Result == 0;
        deviceFamilyType = readResult.Data[0];

        readResult = comm.Read(shortAddress, DALIMB0, DEVICE_FAMILY_SUBTYPE_ADDRESS, 1);
        allReadsSucceeded = allReadsSucceeded && readResult.Result == 0;
        deviceFamilySubtype = readResult.Data[0];

        readResult = comm.Read(shortAddress, DALIMB0, VERSION_MAJOR_ADDRESS, 1);
        allReadsSucceeded = allReadsSucceeded && readResult.Result == (int)DaliResults.ReceiveSucces;
        versionMajor = readResult.Data[0];

        readResult = comm.Read(shortAddress, DALIMB0, VERSION_MINOR_ADDRESS, 1);
        allReadsSucceeded = allReadsSucceeded && readResult.Result == (int)DaliResults.ReceiveSucces;
        versionMinor = readResult.Data[0];

        ((DaliNodeInfo)node.NodeInfo).FamilyType = deviceFamilyType;

        ((DaliNodeInfo)node.NodeInfo).SubFamilyType = deviceFamilySubtype;

        // Only family type 0x0A together with subtype 0x0A gives Tap-WW; e.g. 0x0A with subtype
        // 0x01 gives Tap-one.
        node.Name = deviceFamilyType == 0x0A && deviceFamilySubtype == 0x0A ? "Tap-WW" : "Tap-one";

        // Major and minor are joined by a space, so 2 and 5 give "2 5".
        node.Version = versionMajor + " " + versionMinor;

        // Checked last, so a failed read replaces the name chosen above while the family values
        // and version stay set.
        if (!allReadsSucceeded)
        {
            node.Name = "Structure";
            node.State = NetworkState.Running;
        }
    }
}
