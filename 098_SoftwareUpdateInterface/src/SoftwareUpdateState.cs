/*
 * Declares two enums. SoftwareUpdateState names the read and write operations of the update
 * exchange, numbered 0 to 13 in order, followed by aliases that share those numbers.
 * UpdateProcessFailureReason gives signed codes that explain why a device's update failed: zero
 * means no failure, negative values mean non-specific outcomes, and positive values come in ranges
 * of tens by phase.
 */
namespace SoftwareUpdateInterface
{
    public enum SoftwareUpdateState
    {
        ReadStatusRegister,    
        ReadUpdateStatus,     
        ReadUpdateParams,
        WriteTransferFile,    
        WriteTransferPacket,
        WriteSwitchToNewImage,
        WriteSwImageVersion,    
        ReadPagesStatus,          
        ReadDeviceVersion,  
        ReadDeviceInformation,
        ReadDeviceState,
        ReadUniqueFirmwareUpdateId,
        WritePage,          
        RestartForUpdatePart,
        /// <summary>
        /// Each alias equals an earlier member, for example Idle equals WriteSwImageVersion (6). A
        /// stored value cannot tell them apart, and Enum.ToString may return either name.
        /// </summary>
        StartUpdate = WriteTransferFile,
        ReadStatus = ReadStatusRegister,
        ReadyToRead = ReadUpdateParams,
        ReadyToTransferPacket = WriteTransferPacket,
        ReadyToSwitch = WriteSwitchToNewImage,
        Idle = WriteSwImageVersion,        
    }

    /// <summary>
    /// Codes by range: 1 is flash I/O; 10 to 13 are verification; 21 to 27 are transfer-file
    /// errors; 31 to 38 are packet errors; 41 to 53 are image-switch errors; 60 and 61 are device
    /// conditions. UpdateDeviceBase leaves its property at the default of 0, None.
    /// </summary>
    public enum UpdateProcessFailureReason
    {
        Unknown = -2,

        NotSupported = -1,

        None = 0,

        FlashIoFailure = 1,

        VerifyUuIdMismatch = 10,
        VerifyHwVersionMismatch = 11,
        VerifySwVersionTooLow = 12,
        VerifySwVersionIsEqual = 13,

        TransferFilePacketsOutOfRange = 21,
        TransferFileInvalidMode = 22,
        TransferFileFailed1 = 23,
        TransferFileFailed2 = 24,
        TransferFileFailed3 = 25,
        TransferFileFailed4 = 26,
        TransferFileFailed5 = 27,

        TransferFilePacketFileIdMismatch = 31,
        TransferFilePacketFileNumberMismatch = 32,
        TransferPacketCrcNok = 33,
        TransferPacketFailed1 = 34,
        TransferPacketFailed2 = 35,
        TransferPacketFailed3 = 36,
        TransferPacketFailed4 = 37,
        TransferPacketFailed5 = 38,

        SwitchImageFileIdMismatch = 41,
        SwitchImageFileTransferIncomplete = 42,
        SwitchImageAuthenticationFailed = 43,
        SwitchImageDecryptFailed = 44,
        SwitchImageImageUuIdMismatch = 45,
        SwitchImageHwVersionMismatch = 46,
        SwitchImageSwVersionTooLow = 47,
        SwitchImageSwVersionIsEqual = 48,
        SwitchImageFailed1 = 49,
        SwitchImageFailed2 = 50,
        SwitchImageFailed3 = 51,
        SwitchImageFailed4 = 52,
        SwitchImageFailed5 = 53,

        DeviceRebootAfterCrash = 60,
        BoardTemperatureTooHighError = 61,
        /// <summary>
        /// NoFailure is 0, the same as None. Failed (-3) is separate from Unknown (-2) and
        /// NotSupported (-1).
        /// </summary>
        NoFailure = None,
        Failed = -3,
    }
}
