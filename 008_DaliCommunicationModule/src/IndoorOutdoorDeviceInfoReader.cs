/*
 * Probes the DALI device at a node's short address and fills in the node's name and version, its
 * family data on the indoor path, and a fallback name and state when reads fail. ProbeDevice first
 * reads one byte from the outdoor identification memory bank. A received reply sends the node down
 * the outdoor path; any other result sends it down the indoor path. The indoor path reads single
 * bytes from bank DALIMB0 plus an input-selector byte, then picks a display name through the
 * FriendlyName overloads. The outdoor path reads identification and version text and rewrites the
 * identification through a substitution table. Each path folds its read results into one flag
 * checked at the end.
 */
using System;
using System.Collections.Generic;
using DaliCommunicationModule;
using NetworkLayout;

internal static class IndoorOutdoorDeviceInfoReader
{
    #region Offset of Read MB function

    /// <summary>
    /// Memory bank passed to the indoor identification reads; the byte fields below are offsets
    /// within it.
    /// </summary>
    private static UInt16 DALIMB0 = 0;

    /// <summary>
    /// Resolved once at type initialisation and cast to byte, so a mapped value above 255 keeps
    /// only its low eight bits.
    /// </summary>
    private static byte FAMILY_TYPE_ADDRESS = (byte)ConstantTable.MapStatusCode(75);

    private static byte FAMILY_SUB_TYPE_ADDRESS = (byte)ConstantTable.MapStatusCode(76);

    private static byte VERSION_MAJOR_ADDRESS = (byte)ConstantTable.MapStatusCode(77);

    private static byte VERSION_MINOR_ADDRESS = (byte)ConstantTable.MapStatusCode(10);

    private static byte REVISION_ADDRESS = (byte)ConstantTable.MapStatusCode(94);


    /// <summary>
    /// Bank shared by the presence probe and both outdoor reads; the offsets and lengths that
    /// follow index into it.
    /// </summary>
    private static UInt16 OUTDOOR_IDENTIFICATION_MB = (UInt16)ConstantTable.MapStatusCode(96);

    /// <summary>
    /// The presence probe reads one byte here; only the reply status is used, never the byte's
    /// value.
    /// </summary>
    private static byte OUTDOOR_PRESENT_OFFSET = 0;

    /// <summary>
    /// Identification text starts at this offset and runs for OUTDOOR_IDENTIFICATION_MB_LENGTH
    /// bytes.
    /// </summary>
    private static byte OUTDOOR_IDENTIFICATION_MB_OFFSET = 3;

    private static byte OUTDOOR_IDENTIFICATION_MB_LENGTH = (byte)ConstantTable.MapStatusCode(10);

    /// <summary>
    /// Start and length of the version text within the outdoor bank.
    /// </summary>
    private static byte OUTDOOR_VERSION_MB_OFFSET = (byte)ConstantTable.MapStatusCode(97);

    private static byte OUTDOOR_VERSION_MB_LENGTH = (byte)ConstantTable.MapStatusCode(12);

    /// <summary>
    /// Bank and offset of the byte that later lets FriendlyName split some versions into two names.
    /// </summary>
    private const UInt16 INPUT_SELECTOR_MB = 53196;

    private const byte INPUT_SELECTOR_ADDRESS = 4;

    #endregion

    /// <summary>
    /// Read the identification and version of the node.
    /// </summary>
    /// <param name="node">
    /// Node instance.
    /// </param>
    /// <param name="comm">
    /// The communication module.
    /// </param>
    public static void ProbeDevice(DeviceNode node, IDaliCommunicationModule comm)
    {
        // node.Address must be a DaliAddress; any other type makes the cast throw
        // InvalidCastException.
        byte address = ((DaliAddress)node.Address).Address;
        // The outdoor or indoor choice rests only on whether the outdoor bank answers the one-byte
        // probe.
        if (IsOutdoorDevice(address, comm))
        {
            ReadOutdoorDeviceNodeInfo(node, comm);
        }
        else
        {
            ReadIndoorDeviceNodeInfo(node, comm);
        }
    }

    private static bool IsOutdoorDevice(byte shortAddress, IDaliCommunicationModule comm)
    {
        CommunicationData data = comm.Read(shortAddress, OUTDOOR_IDENTIFICATION_MB, OUTDOOR_PRESENT_OFFSET, 1);
        // Any Result other than data received counts as an indoor device.
        return data.Result == (byte)DALICommunicationState.DALI_COMMUNICATION_DATA_RECEIVED;
    }

    private static void ReadIndoorDeviceNodeInfo(DeviceNode node, IDaliCommunicationModule comm)
    {
        byte shortAddress = ((DaliAddress)node.Address).Address;
        // Starts true and each checked read ANDs its status in, so one failed read is enough to
        // mark the node.
        bool validData = true;
        CommunicationData daliData;

        daliData = comm.Read(shortAddress, DALIMB0, FAMILY_TYPE_ADDRESS, 1);
        validData &= daliData.Result == (byte)DALICommunicationState.DALI_COMMUNICATION_DATA_RECEIVED;
        // Data[0] is taken before the flag is consulted, so values from a failed read still reach
        // NodeInfo below.
        var familyType = daliData.Data[0];

        daliData = comm.Read(shortAddress, DALIMB0, FAMILY_SUB_TYPE_ADDRESS, 1);
        validData &= daliData.Result == (byte)DALICommunicationState.DALI_COMMUNICATION_DATA_RECEIVED;
        var subFamilyType = daliData.Data[0];

        daliData = comm.Read(shortAddress, DALIMB0, VERSION_MAJOR_ADDRESS, 1);
        validData &= daliData.Result == (byte)DALICommunicationState.DALI_COMMUNICATION_DATA_RECEIVED;
        var dataMajor = daliData.Data[0];

        daliData = comm.Read(shortAddress, DALIMB0, VERSION_MINOR_ADDRESS, 1);
        validData &= daliData.Result == (byte)DALICommunicationState.DALI_COMMUNICATION_DATA_RECEIVED;
        var dataMinor = daliData.Data[0];

        // A failed four-byte revision read also clears validData.
        daliData = comm.Read(shortAddress, DALIMB0, REVISION_ADDRESS, 4);
        validData &= daliData.Result == (byte)DALICommunicationState.DALI_COMMUNICATION_DATA_RECEIVED;
        var versionString = string.Empty + (char)daliData.Data[0] + (char)daliData.Data[1] + (char)daliData.Data[2] + (char)daliData.Data[3];

        // This read's status is not folded into validData; its byte only steers FriendlyName for
        // versions that branch on it.
        daliData = comm.Read(shortAddress, INPUT_SELECTOR_MB, INPUT_SELECTOR_ADDRESS, 1);
        var inputSelect = daliData.Data[0];

        // The name is matched on major and minor only, e.g. major 3, minor 12 gives "3.12"; the
        // revision is not part of it.
        var fullVersion = $"{dataMajor}.{dataMinor}";
        // The name is set before the validity check so the fallback below can overwrite it.
        node.Name = FriendlyName(familyType, subFamilyType, fullVersion, inputSelect);

        var version = $"{dataMajor}.{dataMinor}";
        // The version stays on the node even when validData is false.
        node.Version = version;

        ((DaliNodeInfo)node.NodeInfo).FamilyType = familyType;
        ((DaliNodeInfo)node.NodeInfo).SubFamilyType = subFamilyType;

        // On any failed checked read the name becomes Text.PLUGIN_NAME and the state NOFAMILYNAME,
        // while version and family values keep what was read.
        if (!validData)
        {
            node.Name = Text.PLUGIN_NAME;
            node.State = NetworkState.NOFAMILYNAME;
        }
    }

    private static void ReadOutdoorDeviceNodeInfo(DeviceNode node, IDaliCommunicationModule comm)
    {
        byte shortAddress = ((DaliAddress)node.Address).Address;

        bool validData = true;
        // Reads the identification text; its status is checked only after decoding.
        CommunicationData data = comm.Read(shortAddress, OUTDOOR_IDENTIFICATION_MB, OUTDOOR_IDENTIFICATION_MB_OFFSET, OUTDOOR_IDENTIFICATION_MB_LENGTH);

        // Encoding.Default uses the runtime's default code page; NUL padding is stripped so, for
        // example, bytes "AB\0\0" give "AB" before the substitution table is applied.
        string rawData = System.Text.Encoding.Default.GetString(data.Data).Replace("\0", string.Empty);
        string id = ConvertCbDaliAutoInputSelect(rawData);
        // The display name is a fixed prefix followed by the rewritten identification.
        string name = string.Concat("Outdoor Logic ", id);
        validData &= data.Result == (byte)DALICommunicationState.DALI_COMMUNICATION_DATA_RECEIVED;

        data = comm.Read(shortAddress, OUTDOOR_IDENTIFICATION_MB, OUTDOOR_VERSION_MB_OFFSET, OUTDOOR_VERSION_MB_LENGTH);
        // Unlike the identification, the version text keeps any NUL padding bytes.
        string version = System.Text.Encoding.Default.GetString(data.Data);
        validData &= data.Result == (byte)DALICommunicationState.DALI_COMMUNICATION_DATA_RECEIVED;

        node.Name = name;
        node.Version = version;

        // Same fallback as the indoor path: name and state are replaced, the decoded version is
        // kept.
        if (!validData)
        {
            node.Name = Text.PLUGIN_NAME;
            node.State = NetworkState.NOFAMILYNAME;
        }
    }

    /// <summary>
    /// Checks run in order and the first match wins: family 0 with sub-family 1 gives a resource
    /// string, the signals-controlling family is named by sub-family, and family 0 with sub-family
    /// 2 is named by version and input selector. Any other pair keeps the default, for example
    /// family 0 with sub-family 5.
    /// </summary>
    private static string FriendlyName(int familyType, int subFamilyType, string version, int inputSelect)
    {
        string friendlyName = "DALI Wired device";
        if (familyType == 0 && subFamilyType == 1)
        {
            friendlyName = ResourceStringTable.GetString(21220);
        }
        else if (familyType == (int)DaliConstant.DaliFamilyType.DALI_SIGNALS_CONTROLLING_DEVICE)
        {
            friendlyName = FriendlyName(subFamilyType);
        }
        else if (familyType == 0 && subFamilyType == 2)
        {
            friendlyName = FriendlyName(version, inputSelect);
        }

        return friendlyName;
    }

    /// <summary>
    /// Maps a sub-family of the signals-controlling family to fixed text; the empty initial value
    /// is always overwritten.
    /// </summary>
    private static string FriendlyName(int subFamilyType)
    {
        string friendlyName = string.Empty;
        if (subFamilyType == (int)DaliConstant.DaliSubFamilyType.DALI_ODG)
        {
            friendlyName = "CP i Switch Lid";
        }
        else if (subFamilyType == (int)DaliConstant.DaliSubFamilyType.DALI_JRM)
        {
            friendlyName = "CP i Switch";
        }
        else if (subFamilyType == (int)DaliConstant.DaliSubFamilyType.DALI_CLEA_2D)
        {
            friendlyName = "CLEA 2D";
        }
        else if (subFamilyType == (int)DaliConstant.DaliSubFamilyType.DALI_PHOTOCELL)
        {
            friendlyName = "PHOTOCELL";
        }
        else
        {
            // An unrecognised sub-family gets one comma-separated string listing several device
            // names rather than an empty name.
            friendlyName = "LOGIC 2.0,COMPACT BEAM,POWER PACK,CBMI,CLEA,DIC";
        }

        return friendlyName;
    }

    /// <summary>
    /// Matches are exact string comparisons against major and minor, e.g. "3.12"; a version that no
    /// branch names falls to the final default.
    /// </summary>
    private static string FriendlyName(string version, int inputSelect)
    {
        // Because the first matching branch wins, a version string that also appears in a later
        // list is named by the earlier branch.
        string friendlyName = string.Empty;
        if (version == "3.0" ||
            version == "3.12" ||
            version == "3.70" ||
            version == "3.31" ||
            version == "3.9")
        {
            friendlyName = "DIS";
        }
        else if (version == "3.13" ||
                  version == "3.22")
        {
            friendlyName = Text.MULTISENSOR_NAME;
        }
        else if (version == ResourceStringTable.GetString(21512) ||
                  version == ResourceStringTable.GetString(21510))
        {
            friendlyName = ResourceStringTable.GetString(21532);
        }
        else if (version == ResourceStringTable.GetString(21537) ||
                  version == ResourceStringTable.GetString(21567))
        {
            friendlyName = ResourceStringTable.GetString(21557);
        }
        else if (version == ResourceStringTable.GetString(21594) ||
                  version == ResourceStringTable.GetString(21584))
        {
            friendlyName = ResourceStringTable.GetString(21614);
        }
        else if (version == ResourceStringTable.GetString(21619))
        {
            // For this version the input-selector byte from ReadIndoorDeviceNodeInfo picks between
            // two names: equal to the mapped code gives one, any other value the other.
            if (inputSelect == ConstantTable.MapStatusCode(25))
            {
                friendlyName = ResourceStringTable.GetString(21642);
            }
            else
            {
                friendlyName = ResourceStringTable.GetString(21676);
            }
        }
        else if (version == ResourceStringTable.GetString(21697) ||
                  version == ResourceStringTable.GetString(21727))
        {
            friendlyName = ResourceStringTable.GetString(21676);
        }
        else if (version == ResourceStringTable.GetString(21717))
        {
            if (inputSelect == ConstantTable.MapStatusCode(25))
            {
                friendlyName = ResourceStringTable.GetString(21740);
            }
            else
            {
                friendlyName = ResourceStringTable.GetString(22277);
            }
        }
        else if (version == ResourceStringTable.GetString(22329) ||
                  version == ResourceStringTable.GetString(22327) ||
                  version == ResourceStringTable.GetString(22349))
        {
            friendlyName = ResourceStringTable.GetString(22277);
        }
        else if (version == ResourceStringTable.GetString(22363))
        {
            friendlyName = ResourceStringTable.GetString(22354);
        }
        else if (version == ResourceStringTable.GetString(22386))
        {
            if (inputSelect == ConstantTable.MapStatusCode(25))
            {
                friendlyName = ResourceStringTable.GetString(22409);
            }
            else
            {
                friendlyName = ResourceStringTable.GetString(22435);
            }
        }
        else if (version == ResourceStringTable.GetString(22471) ||
                  version == ResourceStringTable.GetString(22493) ||
                  version == ResourceStringTable.GetString(22507))
        {
            friendlyName = ResourceStringTable.GetString(22435);
        }
        else if (version == ResourceStringTable.GetString(22497))
        {
            friendlyName = ResourceStringTable.GetString(22520);
        }
        else if (version == ResourceStringTable.GetString(22034) ||
                  version == ResourceStringTable.GetString(22057) ||
                  version == ResourceStringTable.GetString(22048) ||
                  version == ResourceStringTable.GetString(22079) ||
                  version == ResourceStringTable.GetString(22070) ||
                  version == ResourceStringTable.GetString(22093) ||
                  version == ResourceStringTable.GetString(22107) ||
                  version == ResourceStringTable.GetString(22097) ||
                  version == ResourceStringTable.GetString(22127))
        {
            friendlyName = ResourceStringTable.GetString(22117);
        }
        else
        {
            // Versions matched by no branch, including an empty version, get this default name.
            friendlyName = ResourceStringTable.GetString(22144);
        }

        return friendlyName;
    }

    /// <summary>
    /// Builds a ten-entry table on every call and applies each pair's Replace to the whole string
    /// in the dictionary's enumeration order, so text produced by one replacement can be rewritten
    /// again by a later key. Add throws ArgumentException if two keys resolve to the same string.
    /// </summary>
    private static string ConvertCbDaliAutoInputSelect(string input)
    {
        Dictionary<string, string> autoInputVersions = new Dictionary<string, string>();

        autoInputVersions.Add(ResourceStringTable.GetString(22266), ResourceStringTable.GetString(22258));
        autoInputVersions.Add(ResourceStringTable.GetString(18700), ResourceStringTable.GetString(18695));
        autoInputVersions.Add(ResourceStringTable.GetString(18718), ResourceStringTable.GetString(18710));
        autoInputVersions.Add(ResourceStringTable.GetString(22235), ResourceStringTable.GetString(22237));
        autoInputVersions.Add(ResourceStringTable.GetString(22165), ResourceStringTable.GetString(22189));
        autoInputVersions.Add(ResourceStringTable.GetString(18725), ResourceStringTable.GetString(18750));
        autoInputVersions.Add(ResourceStringTable.GetString(22249), ResourceStringTable.GetString(22243));
        autoInputVersions.Add(ResourceStringTable.GetString(18768), ResourceStringTable.GetString(18795));
        autoInputVersions.Add(ResourceStringTable.GetString(18762), ResourceStringTable.GetString(18754));
        autoInputVersions.Add(ResourceStringTable.GetString(22207), ResourceStringTable.GetString(22199));

        foreach (KeyValuePair<string, string> pair in autoInputVersions)
        {
            input = input.Replace(pair.Key, pair.Value);
        }

        // Input that contains no key comes back unchanged.
        return input;
    }
}
