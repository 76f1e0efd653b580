using DatabaseHandler;
using NetworkLayout;
using NfcCommunication;
using System;
using System.Text;
using ParameterValues = DatabaseHandler.MemoryBanksDatabaseHandler.ParameterValues;

/// <summary>
/// This class implements device information reading over NFC. 
/// </summary>
internal class NfcDeviceInfoReader : IDeviceProcessor
{
    /// <summary>
    /// NFC Identification memory bank identifier.
    /// </summary>
    private const UInt16 NFC_IDENTIFICATION = 0x6437;

    /// <summary>
    /// Initial major version of the Identification memory bank that was defined for MB controls.
    /// </summary>
    private const byte MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MAJOR_VERSION = 1;

    /// <summary>
    /// Initial minor version of the Identification memory bank that was defined for MB controls.
    /// </summary>
    private const byte MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MINOR_VERSION = 56;

    private readonly IMemoryBanksDatabaseHandler _memoryBanksDatabaseHandler;
    private readonly INfcMemoryManager _memoryManager;

    private byte _nfcIdentificationMajorVersion;
    private byte _nfcIdentificationMinorVersion;

    /// <summary>
    /// Both dependencies are stored as given; every read and layout lookup goes through them.
    /// </summary>
    internal NfcDeviceInfoReader(IMemoryBanksDatabaseHandler memoryBanksDatabaseHandler, INfcMemoryManager memoryManager)
    {
        _memoryBanksDatabaseHandler = memoryBanksDatabaseHandler;
        _memoryManager = memoryManager;
    }

    /// <summary>
    /// The steps run in order because the name, version and type lookups all depend on the layout
    /// version chosen in Step 2.
    /// </summary>
    public void ProcessDevice(DeviceNode device)
    {
        //Step 1  
        //Check if ProtocolType == NFC  
        if (device.Type != ProtocolType.NFC)
        {
            throw new ArgumentException(Strings.ERR_NFC_PROTOCOL_TYPE);
        }

        //Step2 
        //Read nfcIdentification
        CommunicationResult result = _memoryManager.GetMemoryBankVersions(device, NFC_IDENTIFICATION, out _nfcIdentificationMajorVersion, out _nfcIdentificationMinorVersion);

        //Check if nfcIdentification is supported. If is not supported use the initial MB controls version.
        if (!_memoryBanksDatabaseHandler.CheckIfMemoryBankIsSupported(NFC_IDENTIFICATION, _nfcIdentificationMajorVersion, _nfcIdentificationMinorVersion))
        {
            // Replacing the reported version here means every later parameter lookup uses the
            // initial layout's offsets and sizes instead of the device's own layout.
            _nfcIdentificationMajorVersion = MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MAJOR_VERSION;
            _nfcIdentificationMinorVersion = MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MINOR_VERSION;
        }

        //Step3
        //Read DEVICE_NAME
        SetDeviceName(device);

        //Step4
        //Read VERSION
        SetDeviceVersion(device);

        //Step5
        //Read DEVICE_TYPE
        SetDeviceType(device);
    }

    /// <summary>
    /// Gets device type from version data.
    /// </summary>
    internal static DeviceType DecodeDeviceType(byte typeData)
    {
        switch (typeData)
        {
            case (byte)DeviceType.ML960_ML986_1:
                return DeviceType.ML960_ML986_1;
            case (byte)DeviceType.ML967:
                return DeviceType.ML967;
            case (byte)DeviceType.ML962:
                return DeviceType.ML962;
            case (byte)DeviceType.ML74R_ML75R:
                return DeviceType.ML74R_ML75R;
            default:
                // Any code not matched by the enum cases is classified here: 0x8 and 0x9 both map
                // to UCM, and every other unmatched value falls back to ML964, so an unknown
                // device code never throws.
                switch (typeData)
                {
                    case 0x9:
                    case 0x8:
                        return DeviceType.UCM;
                    default:
                        return DeviceType.ML964;
                }
        }
    }

    /// <summary>
    /// Set device name from NFC.
    /// </summary>
    private void SetDeviceName(DeviceNode device)
    {
        ParameterValues name = _memoryBanksDatabaseHandler.GetParameterValues(NFC_IDENTIFICATION, _nfcIdentificationMajorVersion, _nfcIdentificationMinorVersion, "DEVICE_NAME");
        if (name != null)
        {
            //Device name is supported
            CommunicationResult result = _memoryManager.ReadMemoryBank(device, NFC_IDENTIFICATION, Convert.ToByte(name.Offset), Convert.ToByte(name.BytesToRead));
            if (result.Result == ResultValue.RESULT_OK)
            {
                //Remove any null character at the end of the string
                device.Name = Encoding.Default.GetString(result.Data).Replace("\0", String.Empty);
                device.NameRead = true;
            }
        }
    }

    /// <summary>
    /// Set device version from NFC.
    /// </summary>
    private void SetDeviceVersion(DeviceNode device)
    {      
        byte customerMajorVersionData = 0;
        byte versionMajorData = 0;
        bool versionNotSupported = false;

        ParameterValues customerVersion = _memoryBanksDatabaseHandler.GetParameterValues(NFC_IDENTIFICATION, _nfcIdentificationMajorVersion, _nfcIdentificationMinorVersion, "CUSTOMER_VERSION");
        if (customerVersion != null)
        {
            //Customer version are supported
            CommunicationResult result = _memoryManager.ReadMemoryBank(device, NFC_IDENTIFICATION, Convert.ToByte(customerVersion.Offset), Convert.ToByte(customerVersion.BytesToRead));
            if (result.Result != ResultValue.RESULT_OK)
            {
                // A failed read leaves Version and VersionRead unchanged, and the VERSION field is
                // not read at all.
                return;
            }
            // Only the first byte, the major part, is kept, whatever BytesToRead the layout gives.
            customerMajorVersionData = result.Data[0];
        }
        else
        {
            //Customer version are not supported
            versionNotSupported = true;
        }

        ParameterValues version = _memoryBanksDatabaseHandler.GetParameterValues(NFC_IDENTIFICATION, _nfcIdentificationMajorVersion, _nfcIdentificationMinorVersion, "VERSION");
        if (version != null)
        {
            //Version are supported
            CommunicationResult result = _memoryManager.ReadMemoryBank(device, NFC_IDENTIFICATION, Convert.ToByte(version.Offset), Convert.ToByte(version.BytesToRead));
            if (result.Result != ResultValue.RESULT_OK)
            {
                return;
            }
            versionMajorData = result.Data[0];
        }
        else
        {
            //Version are not supported
            versionNotSupported = true;
        }

        // If either field has no entry in the layout, the fixed NFC version text is used and any
        // byte already read is discarded; VersionRead is still set to true.
        device.Version = versionNotSupported ? Strings.DEVICE_NFC_VERSION_FMT : string.Format(Strings.DEVICE_VERSION_FMT, customerMajorVersionData, versionMajorData);
        device.VersionRead = true;              
    }

    /// <summary>
    /// Set device type from NFC.
    /// </summary>
    private void SetDeviceType(DeviceNode device)
    {
        ParameterValues deviceType = _memoryBanksDatabaseHandler.GetParameterValues(NFC_IDENTIFICATION, _nfcIdentificationMajorVersion, _nfcIdentificationMinorVersion, "DEVICE_TYPE");
        if (deviceType != null)
        {
            //Device type are supported
            CommunicationResult result = _memoryManager.ReadMemoryBank(device, NFC_IDENTIFICATION, Convert.ToByte(deviceType.Offset), Convert.ToByte(deviceType.BytesToRead));
            if (result.Result == ResultValue.RESULT_OK)
            {
                DeviceType type = DecodeDeviceType(result.Data[0]);
                // The decoded type is appended to the device's list, so processing the same node
                // again adds a second entry.
                device.DeviceType.Add(type);
                (device.NodeInfo as NfcNodeInfo).DeviceType = type;
            }
        }
    }
}
