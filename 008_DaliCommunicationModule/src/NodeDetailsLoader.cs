/*
 * Reads a device's family type, family subtype and four version bytes through the communication
 * module at the node's DALI address. It then builds a product name and a version string from them
 * and writes these, with the two family values, onto the node. If any read fails, the values are
 * still written, but the node is renamed "Node" and marked as being diagnosed.
 */
using System;
using DaliCommunicationModule;
using NetworkLayout;

using static DaliCommunicationModule.CommandSpecificationUtilities;

internal static class NodeDetailsLoader
{
    private const ushort DALIMB0 = 0;

    private const byte Family_Type_Address = 25;

    private const byte Family_Subtype_Address = 26;

    private const byte VersionAddress = 29;

    internal static void LoadNodeDetails(DeviceNode node, IDaliCommunicationModule comm)
    {
        // Starts true and is ANDed with each read's status, so one failed read out of three is
        // enough; every read runs either way.
        var communicationSuccessful = true;

        CommunicationData readResult;

        // The cast assumes node.Address is a DaliAddress and throws InvalidCastException
        // otherwise.
        byte address = ((DaliAddress)node.Address).Address;

        readResult = comm.Read(address, DALIMB0, Family_Type_Address, 1);
        communicationSuccessful &= readResult.Result == ReadResult.OK;
        int familyType = readResult.Data[0];

        readResult = comm.Read(address, DALIMB0, Family_Subtype_Address, 1);
        communicationSuccessful &= readResult.Result == ReadResult.OK;
        int familySubtype = readResult.Data[0];

        // Only the second and third of the four bytes are used: Data = {x, 2, 5, y} gives a
        // version of the resource prefix followed by "2.5".
        readResult = comm.Read(address, DALIMB0, VersionAddress, 4);
        communicationSuccessful &= readResult.Result == ReadResult.OK;
        int versionMaj = readResult.Data[1];
        int versionMin = readResult.Data[2];
        string version = $"{ResourceStringTable.GetString(21058)}{versionMaj}.{versionMin}";

        string productType = GetProductType(familyType, familySubtype, versionMaj, versionMin);

        node.Name = productType;
        node.Version = version;
        ((DaliNodeInfo)node.NodeInfo).FamilyType = familyType;
        ((DaliNodeInfo)node.NodeInfo).SubFamilyType = familySubtype;

        // This runs after the fields are assigned, so a failed node keeps its family, subtype and
        // version but loses its product name.
        if (!communicationSuccessful)
        {
            node.Name = "Node";
            node.State = NetworkState.BeingDiagnosed;
        }
    }

    private static string GetProductType(int familyType, int subFamilyType, int versionMaj, int versionMin)
    {
        // Version plays no part for this pair.
        if (familyType == 1 && subFamilyType == 2)
            return ResourceStringTable.GetString(21099);

        // Versions above 1.0 give "SA-IO", so 2.1, 1.5 and 3.0 do; 1.0 and below fall through
        // to the legacy name.
        if (familyType == 0 && subFamilyType == 1 && (versionMaj > 0x01 || (versionMaj == 0x01 && versionMin > 0x00)))
            return "SA-IO";

        if (familyType == 0 && subFamilyType == 1)
            return "SA-IO" + " (legacy firmware)";

        // Reached by any family and subtype pair not matched above.
        return "Unknown";
    }
}
