/*
 * Reads family type, family subtype and separate major and minor version bytes from a DALI device
 * node in a fixed order. Each read's status is folded into one success flag. The node is named
 * from its family and subtype alone and given a plain "major.minor" version. When any read fails,
 * the decoded fields are still stored, but the name becomes "Node" and the state becomes
 * BeingDiagnosed.
 */
using System;
using DaliCommunicationModule;
using NetworkLayout;

using static DaliCommunicationModule.CommandSpecificationUtilities;

internal static class NodeInfoLoader
{
    private const ushort DALIMB0 = 0;

    private const byte Family_Type_Address = 25;

    private const byte Family_Subtype_Address = 26;

    private const byte VersionMajorAddress = 9;

    private const byte VersionMinorAddress = 10;

    internal static void LoadNodeInfo(DeviceNode node, IDaliCommunicationModule comm)
    {
        // Starts true and is ANDed with all four read statuses; the reads are never skipped after
        // a failure.
        var communicationSuccessful = true;

        CommunicationData readResult;

        // The cast throws InvalidCastException if the node's address is not a DaliAddress.
        byte address = ((DaliAddress)node.Address).Address;

        readResult = comm.Read(address, DALIMB0, Family_Type_Address, 1);
        communicationSuccessful &= readResult.Result == ReadResult.OK;
        int familyType = readResult.Data[0];

        readResult = comm.Read(address, DALIMB0, Family_Subtype_Address, 1);
        communicationSuccessful &= readResult.Result == ReadResult.OK;
        int subFamilyType = readResult.Data[0];

        // Major and minor come from two separate one-byte reads, so each part ranges from 0 to
        // 255.
        readResult = comm.Read(address, DALIMB0, VersionMajorAddress, 1);
        communicationSuccessful &= readResult.Result == ReadResult.OK;
        int versionMaj = readResult.Data[0];

        readResult = comm.Read(address, DALIMB0, VersionMinorAddress, 1);
        communicationSuccessful &= readResult.Result == ReadResult.OK;
        int versionMin = readResult.Data[0];

        string productType = ComputeProductTypeAndSubType(familyType, subFamilyType);
        // Major 3 and minor 12 give "3.12", with no prefix and no zero padding.
        string version = $"{versionMaj}.{versionMin}";

        node.Name = productType;
        node.Version = version;
        ((DaliNodeInfo)node.NodeInfo).FamilyType = familyType;
        ((DaliNodeInfo)node.NodeInfo).SubFamilyType = subFamilyType;

        // Applied last, overriding only the name set above.
        if (!communicationSuccessful)
        {
            node.Name = "Node";
            node.State = NetworkState.BeingDiagnosed;
        }
    }

    /// <summary>
    /// Returns the first matching pair's name. Family 0 covers subtypes 0 to 4, families 2 and 4
    /// compare against enum values cast to byte, and any other pair gives "Unknown".
    /// </summary>
    private static string ComputeProductTypeAndSubType(int familyType, int subFamilyType)
    {
        if (familyType == 0 && subFamilyType == 0)
            return ResourceStringTable.GetString(21342);

        if (familyType == 0 && subFamilyType == 1)
            return ResourceStringTable.GetString(21371);

        if (familyType == 0 && subFamilyType == 2)
            return "Retrofit module – Middle East";

        if (familyType == 0 && subFamilyType == 3)
            return "Retrofit module";

        if (familyType == 0 && subFamilyType == 4)
            return "Retrofit with control of a single lighting ballast";

        if (familyType == 2
            && subFamilyType == (byte)DALISubFamily.CommunicationProtocolSubffamily.ExoSoft)
            return "ExoSoft Communication protocol";

        if (familyType == 2
            && subFamilyType == (byte)DALISubFamily.CommunicationProtocolSubffamily.DALI_RS485_Gateway)
            return "DALI RS-485 gateway";

        if (familyType == 4
            && subFamilyType == (byte)DALISubFamily.Exosoft_CommunicationProtocolSubffamily.TP485)
            return "TP485";

        return "Unknown";
    }
}
