/*
 * Turns software update enum values into display text from SoftwareUpdateFormStrings.
 * GetSupportedStateString picks text for a supported state and, for NotSupported, calls
 * GetUpdateProcessFailureReasonString to append the reason; that method can also be called alone
 * for any failure reason. Both methods end in a default case, so a value they do not list still
 * yields text.
 */
using SoftwareUpdateInterface;

namespace MultiOne.Forms.SoftwareUpdateForm
{
    /// <summary>
    /// Holds no state, so both methods return the same text for the same inputs as long as the
    /// localized strings stay the same.
    /// </summary>
    internal static class SoftwareUpdateEnumsToString
    {
        /// <summary>
        /// Maps each listed failure reason to its own localized string; a reason added to the enum
        /// without a case here falls to the default.
        /// </summary>
        internal static string GetUpdateProcessFailureReasonString(UpdateProcessFailureReason reason)
        {
            switch (reason)
            {
                // Unknown and Failed are separate cases, although the default falls back to the
                // same text as Failed.
                case UpdateProcessFailureReason.Unknown:                            return SoftwareUpdateFormStrings.Unknown;
                case UpdateProcessFailureReason.Failed:                             return SoftwareUpdateFormStrings.FailedText;
                // NoFailure is the success value and yields the OK text rather than a failure
                // message.
                case UpdateProcessFailureReason.NoFailure:                          return SoftwareUpdateFormStrings.OkText;
                // From here on, each reason returns the string with its own name.
                case UpdateProcessFailureReason.FlashIoFailure:                     return SoftwareUpdateFormStrings.FlashIoFailure;
                case UpdateProcessFailureReason.VerifyUuIdMismatch:                 return SoftwareUpdateFormStrings.VerifyUuIdMismatch;
                case UpdateProcessFailureReason.VerifyHwVersionMismatch:            return SoftwareUpdateFormStrings.VerifyHwVersionMismatch;
                case UpdateProcessFailureReason.VerifySwVersionTooLow:              return SoftwareUpdateFormStrings.VerifySwVersionTooLow;
                case UpdateProcessFailureReason.VerifySwVersionIsEqual:             return SoftwareUpdateFormStrings.VerifySwVersionIsEqual;
                case UpdateProcessFailureReason.TransferFilePacketsOutOfRange:      return SoftwareUpdateFormStrings.TransferFilePacketsOutOfRange;
                case UpdateProcessFailureReason.TransferFileInvalidMode:            return SoftwareUpdateFormStrings.TransferFileInvalidMode;
                // The numbered TransferFileFailed1 to 5 reasons each map to a separate string
                // rather than one shared text.
                case UpdateProcessFailureReason.TransferFileFailed1:                return SoftwareUpdateFormStrings.TransferFileFailed1;
                case UpdateProcessFailureReason.TransferFileFailed2:                return SoftwareUpdateFormStrings.TransferFileFailed2;
                case UpdateProcessFailureReason.TransferFileFailed3:                return SoftwareUpdateFormStrings.TransferFileFailed3;
                case UpdateProcessFailureReason.TransferFileFailed4:                return SoftwareUpdateFormStrings.TransferFileFailed4;
                case UpdateProcessFailureReason.TransferFileFailed5:                return SoftwareUpdateFormStrings.TransferFileFailed5;
                case UpdateProcessFailureReason.TransferFilePacketFileIdMismatch:   return SoftwareUpdateFormStrings.TransferFilePacketFileIdMismatch;
                case UpdateProcessFailureReason.TransferFilePacketFileNumberMismatch:return SoftwareUpdateFormStrings.TransferFilePacketFileNumberMismatch;
                case UpdateProcessFailureReason.TransferPacketCrcNok:               return SoftwareUpdateFormStrings.TransferPacketCrcNok;
                case UpdateProcessFailureReason.TransferPacketFailed1:              return SoftwareUpdateFormStrings.TransferPacketFailed1;
                case UpdateProcessFailureReason.TransferPacketFailed2:              return SoftwareUpdateFormStrings.TransferPacketFailed2;
                case UpdateProcessFailureReason.TransferPacketFailed3:              return SoftwareUpdateFormStrings.TransferPacketFailed3;
                case UpdateProcessFailureReason.TransferPacketFailed4:              return SoftwareUpdateFormStrings.TransferPacketFailed4;
                case UpdateProcessFailureReason.TransferPacketFailed5:              return SoftwareUpdateFormStrings.TransferPacketFailed5;
                // These SwitchImage reasons mirror the Verify group's UuId, HwVersion and
                // SwVersion checks, but they are separate members with their own strings.
                case UpdateProcessFailureReason.SwitchImageFileIdMismatch:          return SoftwareUpdateFormStrings.SwitchImageFileIdMismatch;
                case UpdateProcessFailureReason.SwitchImageFileTransferIncomplete:  return SoftwareUpdateFormStrings.SwitchImageFileTransferIncomplete;
                case UpdateProcessFailureReason.SwitchImageAuthenticationFailed:    return SoftwareUpdateFormStrings.SwitchImageAuthenticationFailed;
                case UpdateProcessFailureReason.SwitchImageDecryptFailed:           return SoftwareUpdateFormStrings.SwitchImageDecryptFailed;
                case UpdateProcessFailureReason.SwitchImageImageUuIdMismatch:       return SoftwareUpdateFormStrings.SwitchImageImageUuIdMismatch;
                case UpdateProcessFailureReason.SwitchImageHwVersionMismatch:       return SoftwareUpdateFormStrings.SwitchImageHwVersionMismatch;
                case UpdateProcessFailureReason.SwitchImageSwVersionTooLow:         return SoftwareUpdateFormStrings.SwitchImageSwVersionTooLow;
                case UpdateProcessFailureReason.SwitchImageSwVersionIsEqual:        return SoftwareUpdateFormStrings.SwitchImageSwVersionIsEqual;
                case UpdateProcessFailureReason.SwitchImageFailed1:                 return SoftwareUpdateFormStrings.SwitchImageFailed1;
                case UpdateProcessFailureReason.SwitchImageFailed2:                 return SoftwareUpdateFormStrings.SwitchImageFailed2;
                case UpdateProcessFailureReason.SwitchImageFailed3:                 return SoftwareUpdateFormStrings.SwitchImageFailed3;
                case UpdateProcessFailureReason.SwitchImageFailed4:                 return SoftwareUpdateFormStrings.SwitchImageFailed4;
                case UpdateProcessFailureReason.SwitchImageFailed5:                 return SoftwareUpdateFormStrings.SwitchImageFailed5;
                // Any value not listed, such as an undefined number cast to the enum, gets the
                // generic failed text.
                default:                                                            return SoftwareUpdateFormStrings.FailedText;
            }
        }

        /// <summary>
        /// Only the NotSupported state uses failureReason; every other state ignores it.
        /// </summary>
        internal static string GetSupportedStateString(UpdateSupportedState state, UpdateProcessFailureReason failureReason)
        {
            // NotReachable and LosesConfiguration each map directly to their own string.
            switch (state)
            {
                case UpdateSupportedState.NotReachable:       return SoftwareUpdateFormStrings.NotReachable;
                case UpdateSupportedState.LosesConfiguration: return SoftwareUpdateFormStrings.LosesConfiguration;
                // Example: NotSupported with FlashIoFailure gives the NotSupported text, a colon
                // and a space, then the FlashIoFailure text; with NoFailure it gives the
                // NotSupported text alone.
                case UpdateSupportedState.NotSupported:
                     // A reason outside the listed cases still produces a suffix, the generic
                     // failed text, because the lookup's default applies.
                     return failureReason == UpdateProcessFailureReason.NoFailure ? SoftwareUpdateFormStrings.NotSupported :
                     string.Format("{0}: {1}", SoftwareUpdateFormStrings.NotSupported, GetUpdateProcessFailureReasonString(failureReason));                    
                // Supported maps to the generic Yes string.
                case UpdateSupportedState.Supported:          return SoftwareUpdateFormStrings.Yes;
                // Unlisted states return the enum member's name, or its number if the value is
                // undefined, without localization.
                default:                                      return state.ToString();
            }
        }
    }
}
