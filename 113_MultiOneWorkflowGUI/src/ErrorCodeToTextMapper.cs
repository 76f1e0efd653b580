/*
 * Turns an error code given as a string into display text for the GUI. Both overloads parse the
 * string as an integer and check that it names a defined ErrorCode that also has an entry in the
 * static text table. The text found there is then passed through
 * Languages.Languages.PrefixWithErrorNumber. The overload with parameters also formats that text
 * with the supplied arguments. It falls back to the plain overload when no arguments are given or
 * the lookup fails. A code that cannot be resolved is not rejected: its raw string is prefixed
 * instead, so callers get text for any input.
 */
using System.Collections.Generic;
using ActivitiesInterface;

namespace MultiOneWorkflowGUI
{
    /// <summary>
    /// Map error codes to corresponding error text.
    /// </summary>
    internal static class ErrorCodeToTextMapper
    {
        /// <summary>
        /// Maps an error code to the corresponding error text.
        /// </summary>
        /// <param name="errorCode"> <see cref="string"/> representing the ErrorCode to map to an error text.</param>
        /// <returns> <see cref="string"/> of the error text corresponding to the given error code.</returns>
        internal static string GetErrorTextForErrorCode(
            string errorCode)
        {
            // Assigned on exactly one of the two branches below, so the method has a single exit
            // point.
            string errorText;

            // All three checks must pass, in this order. TryParse fails on null, empty or
            // non-numeric input such as "abc". IsDefined rejects integers that parse but match no
            // ErrorCode member. ContainsKey rejects defined members that have no text in the
            // table. Because the checks short-circuit, the indexer below only runs after
            // ContainsKey has confirmed the key, so it cannot throw KeyNotFoundException.
            if (
                int.TryParse(errorCode, out int errorCodeValue)
                && System.Enum.IsDefined(typeof(ErrorCode), errorCodeValue)
                && _errorTextDictionary.ContainsKey((ErrorCode)errorCodeValue))
            {
                // The table maps several ErrorCode members to the same resource string, so
                // different codes can produce identical text here; the code value itself is not
                // added by this branch.
                errorText =
                    Languages.Languages.PrefixWithErrorNumber(_errorTextDictionary[(ErrorCode)errorCodeValue]);
            }
            else
            {
                // The code could not be mapped to any error code.
                errorText = Languages.Languages.PrefixWithErrorNumber(errorCode);
            }

            // Whichever branch ran, the caller gets the result of PrefixWithErrorNumber, either
            // applied to the table text or to the raw code string.
            return errorText;
        }

        /// <summary>
        /// Maps an error code to the corresponding error text.
        /// </summary>
        /// <param name="errorCode"> <see cref="string"/> representing the ErrorCode to map to an error text.</param>
        /// <param name="errorParams"> Error parameters that are formatted into the error string.</param>
        /// <returns> <see cref="string"/> of the error text corresponding to the given error code.</returns>
        internal static string GetErrorTextForErrorCode(
            string errorCode,
            object[] errorParams)
        {
            // Like the single-argument overload, this always produces some text. The arguments
            // only change the outcome when there is at least one of them and the code is found in
            // the table.
            string errorText;

            // Check if error parameters exists and if errorCode matched any error codes in the dictionary.
            if (HasValidErrorParams(errorParams)
                && int.TryParse(errorCode, out int errorCodeValue)
                && System.Enum.IsDefined(typeof(ErrorCode), errorCodeValue)
                && _errorTextDictionary.ContainsKey((ErrorCode)errorCodeValue))
            {
                // The prefix is applied before formatting, so the whole prefixed string becomes
                // the format string. string.Format throws FormatException if that string holds a
                // placeholder index at or beyond errorParams.Length, for example {1} with one
                // argument. Extra arguments are ignored, and null elements are formatted as empty
                // text.
                errorText = string.Format(
                    Languages.Languages.PrefixWithErrorNumber(
                        _errorTextDictionary[(ErrorCode)errorCodeValue]), errorParams);
            }
            else
            {
                // Fall back to the mapping without error parameters.
                errorText = GetErrorTextForErrorCode(errorCode);
            }

            // On the fallback path the arguments are dropped entirely, so any placeholders in the
            // table text are returned as they stand.
            return errorText;
        }

        /// <summary>
        /// Guards the formatted path: only a non-null array with at least one element counts as
        /// parameters.
        /// </summary>
        private static bool HasValidErrorParams(object[] errorParams)
        {
            // An empty array is treated like null. A call with new object[0] therefore goes to the
            // plain overload, and {0}-style placeholders in the table text stay unformatted
            // instead of causing an exception.
            return !(errorParams == null || errorParams.Length == 0);
        }

        /// <summary>
        /// This dictionary must contain all ErrorCodes and the corresponding text to display on GUI.
        /// </summary>
        private static readonly Dictionary<ErrorCode, string>
            _errorTextDictionary = new Dictionary<ErrorCode, string>()
            {
                {
                    ErrorCode.FinalizeCommunicationActivity_Failed,
                    Languages.Resources.ComponentStrings.DeviceLayer_Activity_FinalizeCommunicationActivity_Failed
                },
                {
                    ErrorCode.FinalizeCommunicationActivity_MultiOneDirtyBitsInvalid,
                    Languages.Resources.ComponentStrings.DeviceLayer_Activity_FinalizeCommunicationActivity_MultiOneDirtyBitsInvalid
                },
                {
                    ErrorCode.IdentifyDevice_NoDeviceFound,
                    Languages.Resources.ComponentStrings.DeviceLayer_Activity_IdentifyDeviceActivity_UnableToDiscover
                },
                {
                    ErrorCode.IdentifyDevice_UnableToDiscover,
                    Languages.Resources.ComponentStrings.DeviceLayer_Activity_IdentifyDeviceActivity_UnableToDiscover
                },
                {
                    ErrorCode.IdentifyDevice_UnsupportedDevice,
                    Languages.Resources.ComponentStrings.DeviceLayer_Activity_IdentifyDeviceActivity_UnsupportedDevice
                },
                {
                    ErrorCode.IdentifyDevice_MultipleDevicesFound,
                    Languages.Resources.ComponentStrings.DeviceLayer_Activity_IdentifyDeviceActivity_MultipleDevicesFound
                },
                {
                    ErrorCode.SetFeatureWriteFlagsActivity_MultiOneDirtyBitsInvalid,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_SetFeatureWriteFlagsActivity_MultiOneDirtyBitsInvalid
                },
                {
                    ErrorCode.SetFeatureWriteFlagsActivity_RecoveringDeviceFailed,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_SetFeatureWriteFlagsActivity_RecoveringDeviceFailed
                },
                {
                    ErrorCode.WriteFeatureDataActivity_NoFeaturesToWrite,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_WriteFeatureDataActivity_NoFeaturesToWrite
                },
                {
                    ErrorCode.TraceabilityActivity_Failure,
                    Languages.Resources.ComponentStrings.Traceability_Activity_TraceabilityActivity_Failure
                },
                {
                    ErrorCode.InitializeCommunicationActivity_Failure,
                    Languages.Resources.ComponentStrings.
                        DeviceLayer_Activity_InitializeCommunicationActivity_Failure
                },
                {
                    ErrorCode.SetFeatureWriteFlagsActivity_ConnectionError,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_SetFeatureWriteFlagsActivity_ConnectionError
                },
                {
                    ErrorCode.SetFeatureWriteFlagsActivity_CommunicationError,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_SetFeatureWriteFlagsActivity_CommunicationError
                },
                {
                    ErrorCode.VerifyFeatureDataActivity_VerifyFailure,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_VerifyFeatureDataActivity_VerifyFailure
                },
                {
                    ErrorCode.IdentifyDevice_SupportsWriteProtectionError,
                    Languages.Resources.ComponentStrings.
                        DeviceLayer_Activity_IdentifyDeviceActivity_SupportsWriteProtectionError
                },
                {
                    ErrorCode.IdentifyDevice_NoSupportedDevices,
                    Languages.Resources.ComponentStrings.
                        DeviceLayer_Activity_IdentifyDeviceActivity_NoSupportedDevices
                },
                {
                    ErrorCode.HandleOWPActivity_Device_Owp_Initialization_Failed,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_HandleOWPActivity_Device_Owp_Initialization_Failed
                },
                {
                    ErrorCode.WriteFeatureDataActivity_WriteFeatureFlagFailed,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_WriteFeatureDataActivity_NoFeaturesToWrite
                },
                {
                    ErrorCode.ReadWriteFeatureDataActivity_WriteFailure,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_ReadWriteFeatureDataActivity_WriteFailure
                },
                {
                    ErrorCode.ReadWriteFeatureDataActivity_CompareFailure,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_ReadWriteFeatureDataActivity_WriteFailure
                },
                {
                    ErrorCode.VerifyFeatureDataActivity_NoFeaturesToVerify,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_VerifyFeatureDataActivity_NoFeaturesToVerify
                },
                {
                    ErrorCode.VerifyFeatureDataActivity_VerifyFeatureFlagFailed,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_VerifyFeatureDataActivity_NoFeaturesToVerify
                },
                {
                    ErrorCode.IdentifyDevice_UnsupportedDispenseMode,
                    Languages.Resources.ComponentStrings.
                        DeviceLayer_Activity_IdentifyDeviceActivity_NoDeviceFound
                },
                {
                    ErrorCode.IdentifyDevice_MultipleDevicesFoundNotPossibleToChoose,
                    Languages.Resources.ComponentStrings.
                        DeviceLayer_Activity_IdentifyDeviceActivity_MultipleDevicesFound
                },
                {
                    ErrorCode.SetFeatureWriteFlagsActivity_AllDeviceStatusFlagsNotChecked,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_SetFeatureWriteFlagsActivity_MultiOneDirtyBitsInvalid
                },
                {
                    ErrorCode.GenerateLabelImageActivity_LabelCannotBeCreated,
                    Languages.Resources.ComponentStrings.GenerateLabelImageActivity_LabelCannotBeCreated
                },
                {
                    ErrorCode.ValidateDirectPrinterActivity_PrinterIsNoLongerConnected,
                    Languages.Resources.ComponentStrings.ValidateDirectPrinterActivity_PrinterIsNoLongerConnected
                },
                {
                    ErrorCode.PrintingActivity_PrintingErrorOccurred,
                    Languages.Resources.ComponentStrings.PrintingActivity_PrintingErrorOccurred
                },
                {
                    ErrorCode.FeatureCompletenessActivity_DimmingInterfaceMissingFeatures,
                    Languages.Resources.ComponentStrings.
                        FeaturesHandler_Activity_FeatureCompletenessActivity_DimmingInterfaceMissingFeatures
                },
            };
    }
}
