/*
 * Maps a device to the interfaces it supports. The lookup key is the device name and version
 * joined with an underscore. Nine fixed device lists are checked in order, and the first list that
 * holds the key selects one comma-separated interface string. That string is split and trimmed
 * into the returned list. A device found in no list gets an empty list. All state is static,
 * read-only data shared by every call.
 */
using System.Collections.Generic;
using FeatureGenerics.DataHandler;

/// <summary>
///     This static class implements the interface decider for the feature coded mains.
/// </summary>
internal static class DeviceInterfaceResolver
{
    #region Consts

    /// <summary>
    /// Each constant is a comma-separated interface set. It only becomes a list when
    /// ResolveInterfaces splits it.
    /// </summary>
    private const string INTERFACE_1 = "DALI,TouchAndDim";

    private const string INTERFACE_2 = "DALI";

    private const string INTERFACE_3 = "Dynadimmer";

    private const string INTERFACE_4 = "Dynadimmer,MinDimLevel1To10V";

    private const string INTERFACE_5 = "AmpDim,Dynadimmer,CodedMains,Lineswitch,DALI";

    private const string INTERFACE_6 = "Dynadimmer,DALI,Lineswitch,AmpDim";

    private const string INTERFACE_7 = "DALI,Dynadimmer,AmpDim,MinDimLevel1To10V";

    private const string INTERFACE_8 = "Dynadimmer,DALI,AmpDim";

    private const string INTERFACE_9 = "DALI,Dynadimmer,AmpDim,Lineswitch";

    #endregion

    #region Fields        

    /// <summary>
    /// Entries are compared by exact, case-sensitive string equality against the joined key
    /// "DeviceName_DeviceVersion".
    /// </summary>
    private static readonly List<string> _interface1Devices = new List<string>
        {
            "CDC2_4", "CDC2_4_v4.3", "CDC2_4_mini", "CDC2_4_mini_v4.3", "CDC2.4XL", "CDC2.4XL_v4.3", "CDC2_7",
            "CDC2_7_v4.3", "CDC2_7_mini", "CDC2_7_mini_v4.3",
            "CDC2.7XL", "CDC2.7XL_v4.3", "CDC3_6", "CDC3_6_v4.3", "CDC3_6_mini"
        };

    private static readonly List<string> _interface2Devices = new List<string>
        {
            "CDL2.7", "CDL2.7_v4.3"
        };

    private static readonly List<string> _interface3Devices = new List<string>
        {
            "CDCD2.4_v1.1", "CDCD2.4_v1.0", "CDCD2.4_v3.1", "CDCD2.4_v4.0"
        };

    private static readonly List<string> _interface4Devices = new List<string>
        {
            "CPAD_v1.5", "CPAD_mini_v1.5", "CPAD1.0_v1.5", "CPAD1.0_mini_v1.5"
        };

    private static readonly List<string> _interface5Devices = new List<string>
        {
            "CDTE1", "CDTE1.0"
        };

    /// <summary>
    /// "CDCD2.4_v3.2" and "CDCD2.4_v4.1" also appear in the ninth list. Because this list is
    /// checked first, those devices resolve to INTERFACE_6.
    /// </summary>
    private static readonly List<string> _interface6Devices = new List<string>
        {
            "CDCD2.4_v3.2", "CDCD2.4_v4.1", "CPAD_v1.2", "CPAD_v1.3", "CPAD_mini_v1.2", "CPAD_mini_v1.3",
            "CPAD1.0_v1.2", "CPAD1.0_v1.3", "CPAD1.0_mini_v1.2", "CPAD1.0_mini_v1.3"
        };

    private static readonly List<string> _interface7Devices = new List<string>
        {
            "CDCD2.42_v2.6.2", "CDCD2.4_v2.6.2", "CDCD2.4_v2.6.3"
        };

    private static readonly List<string> _interface8Devices = new List<string>
        {
            "CDCD2.4_v1.2"
        };

    private static readonly List<string> _interface9Devices = new List<string>
        {
            "CDCD2.4_v3.0", "CDCD2.4_v3.2", "CDCD2.4_v4.1"
        };

    #endregion

    /// <summary>
    ///     Gets the necessary interface info list for a given device name.
    /// </summary>
    /// <param name="deviceInfo">The information on the device.</param>
    /// <returns>A list with all interfaces needed for this device.</returns>
    internal static List<string> ResolveInterfaces(DeviceInfo deviceInfo)
    {
        string deviceName;
        // An empty string marks "no list matched". The split step is then skipped and an empty
        // list is returned rather than null.
        string interfaceText = string.Empty;
        List<string> interfaceInformation = new List<string>();

        // Determine device name.
        deviceName = string.Concat(deviceInfo.DeviceName, "_", deviceInfo.DeviceVersion);

        // Get interface 1 device list.
        if (_interface1Devices.Contains(deviceName))
        {
            interfaceText = INTERFACE_1;
        }

        // Get interface 2 device list.
        else if (_interface2Devices.Contains(deviceName))
        {
            interfaceText = INTERFACE_2;
        }

        // Get interface 3 device list.
        else if (_interface3Devices.Contains(deviceName))
        {
            interfaceText = INTERFACE_3;
        }

        // Get interface 4 device list.
        else if (_interface4Devices.Contains(deviceName))
        {
            interfaceText = INTERFACE_4;
        }

        // Get interface 5 device list.
        else if (_interface5Devices.Contains(deviceName) || _interface5Devices.Contains(deviceInfo.DeviceName))
        {
            // Only this branch also tests the bare device name. Any version of "CDTE1" or
            // "CDTE1.0" therefore matches, for example name "CDTE1" with version "v9" giving key
            // "CDTE1_v9".
            interfaceText = INTERFACE_5;
        }

        // Get interface 6 device list.
        else if (_interface6Devices.Contains(deviceName))
        {
            interfaceText = INTERFACE_6;
        }

        // Get interface 7 device list.
        else if (_interface7Devices.Contains(deviceName))
        {
            interfaceText = INTERFACE_7;
        }

        // Get interface 8 device list.
        else if (_interface8Devices.Contains(deviceName))
        {
            interfaceText = INTERFACE_8;
        }

        // Get interface 9 device list.
        else if (_interface9Devices.Contains(deviceName))
        {
            interfaceText = INTERFACE_9;
        }

        // generate interace info list
        if (!string.IsNullOrEmpty(interfaceText))
        {
            // For example, INTERFACE_8 yields "Dynadimmer", "DALI", "AmpDim" in that order. Trim
            // strips any spaces around each name.
            foreach (string interfaceInfo in interfaceText.Split(new[] { ',' }))
            {
                interfaceInformation.Add(interfaceInfo.Trim());
            }
        }

        // A new list is built on each call, so callers may change it without affecting the
        // constants. For example, name "CDL2.7" and version "v4.3" give key "CDL2.7_v4.3", which
        // returns a single entry, "DALI".
        return interfaceInformation;
    }
}
