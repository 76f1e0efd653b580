/*
 * Checks and repairs a UART settings view model in two passes: ValidateModel marks out-of-range
 * values by setting their Status to Infra with a message, and NormalizeModel clamps the same
 * values to their limits and sets Status back to Normal. Both cast the incoming model to
 * UARTViewModelData, throw ArgumentException if that fails, and do nothing further unless the
 * model's IsValid is true. Each pass then sends six channel containers through ValidateChannel or
 * FixChannel, which check each entry's power-on level, system failure level and channel address.
 * NormalizeModel also strips leading zeros from the numeric text fields it handles.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Linq;
using System.Text;

namespace FeatureUARTControlInterface
{
    public static class UARTModelValidator
    {
        #region Variables

        /// <summary>
        /// Replaces text made only of zeros during normalization, so "000" becomes "0" rather than
        /// an empty string.
        /// </summary>
        private const string DEFAULT_MIN_VALUE = "0";

        /// <summary>
        /// MASK_value (255) has two roles: it is the upper limit for the slave address, and a level
        /// equal to it skips the 0 to 2 range check. FailureDetectionTimeout_Value (240) is the
        /// timeout's upper limit.
        /// </summary>
        private const int MASK_value = 0xFF, MAX_value = 100, FailureDetectionTimeout_Value = 240;

        /// <summary>
        /// Upper limit for each channel entry's ChannelAddress, used by both passes.
        /// </summary>
        private const int CHANNEL_ADDRESS_MAX_VALUE = 65535;

        #endregion

        #region Public Methods

        /// <summary>
        /// A method for validating the Uart Settings model.
        /// </summary>
        /// <param name="viewModel">The model that is to be validated.</param>
        internal static void ValidateModel(FeatureViewModel viewModel)
        {
            // The `as` cast yields null for any other model type and also for a null argument, so
            // both cases end in the exception below.
            UARTViewModelData tempModel = viewModel as UARTViewModelData;

            if (tempModel == null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, "UARTSettingsData"));
            }

            // When IsValid is false, no field is checked and no status is changed.
            if (tempModel.IsValid)
            {
                // Text that does not parse as an int, such as empty text or letters, is skipped
                // without a status change; only a parsed value above 240 is flagged, so "300" is
                // marked Infra and "240" passes.
                if (int.TryParse(tempModel.FailureDetectionTimeout.Value, out int num))
                {
                    if (num > FailureDetectionTimeout_Value)
                    {
                        tempModel.FailureDetectionTimeout.Status = ParameterStatus.Infra;
                        tempModel.FailureDetectionTimeout.StatusMessage = Strings.FailureDetectionTimeout_ValueOutofRange_InfraMessage;
                    }
                }

                // Reuses num from the timeout check. Only the upper limit is tested: "256" is
                // flagged, while "255" and "-1" are not.
                if (int.TryParse(tempModel.SlaveAddress.Value, out num))
                {
                    if (num > MASK_value)
                    {
                        tempModel.SlaveAddress.Status = ParameterStatus.Infra;
                        tempModel.SlaveAddress.StatusMessage = Strings.SlaveAddress_ValueOutofRange_InfraMessage;
                    }
                }

                // The active channel count must lie from 1 to MaxNumberOfChannels inclusive, so 0
                // or MaxNumberOfChannels + 1 is flagged. NormalizeModel does not change this field
                // or ControlProtocol.
                if (tempModel.NumberOfActiveChannels.Value < 1 || tempModel.NumberOfActiveChannels.Value > tempModel.MaxNumberOfChannels)
                {
                    tempModel.NumberOfActiveChannels.StatusMessage = Strings.NumberOfActiveChannels_OutOfRange_InfraMessage;
                    tempModel.NumberOfActiveChannels.Status = ParameterStatus.Infra;
                }

                // Protocol values up to 3 pass; only values above 3 are flagged.
                if (tempModel.ControlProtocol.Value > 3)
                {
                    tempModel.ControlProtocol.Status = ParameterStatus.Infra;
                    tempModel.ControlProtocol.StatusMessage = Strings.ControlProtocol_ValueOutofRange_InfraMessage;
                }

                // All six containers are checked whatever NumberOfActiveChannels holds.
                ValidateChannel(tempModel.ChannelOneSettings);
                ValidateChannel(tempModel.ChannelTwoSettings);
                ValidateChannel(tempModel.ChannelThreeSettings);
                ValidateChannel(tempModel.ChannelFourSettings);
                ValidateChannel(tempModel.ChannelFiveSettings);
                ValidateChannel(tempModel.ChannelSixSettings);
            }

        }

        /// <summary>
        /// A method for applying the fixes to the Uart Settings model.
        /// </summary>
        /// <param name="viewModel">VieW model to be fixed.</param>
        internal static void NormalizeModel(FeatureViewModel viewModel)
        {
            UARTViewModelData tempModel = viewModel as UARTViewModelData;

            if (tempModel == null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, "UARTSettingsData"));
            }

            if (tempModel.IsValid)
            {
                // A parsed value above 240 is clamped, so "500" becomes "240" and its Infra status
                // and message are cleared. A value in range is only reformatted.
                if (int.TryParse(tempModel.FailureDetectionTimeout.Value, out int num))
                {
                    if (num > FailureDetectionTimeout_Value)
                    {
                        tempModel.FailureDetectionTimeout.Value = FailureDetectionTimeout_Value.ToString();
                        tempModel.FailureDetectionTimeout.Status = ParameterStatus.Normal;
                        tempModel.FailureDetectionTimeout.StatusMessage = string.Empty;
                    }
                    else
                    {
                        // TrimStart alone would turn "000" into an empty string, so text made only
                        // of zeros becomes "0" instead. Otherwise leading zeros are removed, so
                        // "0042" becomes "42".
                        if (tempModel.FailureDetectionTimeout.Value.All(c => c == '0'))
                        {
                            tempModel.FailureDetectionTimeout.Value = DEFAULT_MIN_VALUE;
                        }
                        else
                        {
                            tempModel.FailureDetectionTimeout.Value = tempModel.FailureDetectionTimeout.Value.TrimStart('0');
                        }
                    }
                }


                // Follows the same scheme as the timeout with a limit of 255, so "300" becomes
                // "255" and "007" becomes "7".
                if (int.TryParse(tempModel.SlaveAddress.Value, out num))
                {
                    if (num > MASK_value)
                    {
                        tempModel.SlaveAddress.Value = MASK_value.ToString();
                        tempModel.SlaveAddress.Status = ParameterStatus.Normal;
                        tempModel.SlaveAddress.StatusMessage = string.Empty;
                    }
                    else
                    {

                        if (tempModel.SlaveAddress.Value.All(c => c == '0'))
                        {
                            tempModel.SlaveAddress.Value = DEFAULT_MIN_VALUE;
                        }
                        else
                        {
                            tempModel.SlaveAddress.Value = tempModel.SlaveAddress.Value.TrimStart('0');
                        }
                    }
                }

                // Every container is fixed, matching the six containers that ValidateModel checks.
                FixChannel(tempModel.ChannelOneSettings);
                FixChannel(tempModel.ChannelTwoSettings);
                FixChannel(tempModel.ChannelThreeSettings);
                FixChannel(tempModel.ChannelFourSettings);
                FixChannel(tempModel.ChannelFiveSettings);
                FixChannel(tempModel.ChannelSixSettings);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The method the validates the Channel Settings
        /// </summary>
        /// <param name="channel"></param>
        private static void ValidateChannel(ContainerParameter<UARTViewModelData.UARTChannels> channel)
        {
            // The builder gathers the messages from every entry, so the container's message is the
            // concatenation of all its entries' messages.
            if (channel.IsValid)
            {
                StringBuilder statusMessage = new StringBuilder();
                foreach (UARTViewModelData.UARTChannels settings in channel.Parameters)
                {
                    // A level of 255 is exempt. Any other level must be at most 2, so 3 is flagged
                    // and 255 is not.
                    if (settings.PoweronLevel.Value != MASK_value)
                    {
                        if (settings.PoweronLevel.Value > 2)
                        {
                            statusMessage.Append(string.Format(Strings.PowerOnLevel_ValueErrorInfraMessage));
                            settings.PoweronLevel.StatusMessage = string.Format(Strings.PowerOnLevel_ValueErrorInfraMessage);
                            settings.PoweronLevel.Status = ParameterStatus.Infra;
                        }
                    }

                    if (settings.SystemFailureLevel.Value != MASK_value)
                    {
                        if (settings.SystemFailureLevel.Value > 2)
                        {
                            settings.SystemFailureLevel.StatusMessage = string.Format(Strings.SystemFailureLevel_ValueErrrorInfraMessage);
                            settings.SystemFailureLevel.Status = ParameterStatus.Infra;
                            statusMessage.Append(string.Format(Strings.SystemFailureLevel_ValueErrrorInfraMessage));
                        }

                    }
                    // Only the upper bound is checked: 65536 is flagged and 65535 passes.
                    if (settings.ChannelAddress.Value > CHANNEL_ADDRESS_MAX_VALUE)
                    {
                        settings.ChannelAddress.StatusMessage = string.Format(Strings.ChannelAddress_ValueErrorInfraMessage);
                        settings.ChannelAddress.Status = ParameterStatus.Infra;
                        statusMessage.Append(string.Format(Strings.ChannelAddress_ValueErrorInfraMessage));
                    }
                }

                // The container becomes Infra only if at least one entry failed; otherwise its
                // status is left as it was.
                if (statusMessage.Length > 0)
                {
                    channel.StatusMessage = statusMessage.ToString();
                    channel.Status = ParameterStatus.Infra;
                }
            }
        }

        /// <summary>
        /// The method the fixes the Channel Settings
        /// </summary>
        /// <param name="channel"></param>
        private static void FixChannel(ContainerParameter<UARTViewModelData.UARTChannels> channel)
        {
            // Unlike ValidateChannel, this loop does not check channel.IsValid, so entries are
            // fixed in every container.
            foreach (UARTViewModelData.UARTChannels settings in channel.Parameters)
            {

                if (settings.PoweronLevel.Value != MASK_value)
                {
                    if (settings.PoweronLevel.Value > 2)
                    {
                        // A level above 2 is clamped to 2, while 255 stays unchanged because of
                        // the check above.
                        settings.PoweronLevel.Value = 2;
                        settings.PoweronLevel.Status = ParameterStatus.Normal;
                        settings.PoweronLevel.StatusMessage = string.Empty;
                    }
                }
                if (settings.SystemFailureLevel.Value != MASK_value)
                {
                    if (settings.SystemFailureLevel.Value > 2)
                    {
                        settings.SystemFailureLevel.Value = 2;
                        settings.SystemFailureLevel.Status = ParameterStatus.Normal;
                        settings.SystemFailureLevel.StatusMessage = string.Empty;
                    }
                }
                // The address is formatted to text and parsed again. If that text does not parse
                // as an int, the entry's address is left untouched.
                String chString = settings.ChannelAddress.Value.ToString();
                if (int.TryParse(chString, out int num))
                {
                    if (num > CHANNEL_ADDRESS_MAX_VALUE)
                    {
                        settings.ChannelAddress.Value = CHANNEL_ADDRESS_MAX_VALUE;
                        settings.ChannelAddress.Status = ParameterStatus.Normal;
                        settings.ChannelAddress.StatusMessage = string.Empty;
                    }
                    else
                    {
                        // Text made of zeros maps to 0. Otherwise, for an address in range, e.g.
                        // 42 gives "42", which converts back to 42.
                        if (chString.All(c => c == '0'))
                        {
                            settings.ChannelAddress.Value = 0;
                        }
                        else
                        {
                            settings.ChannelAddress.Value = Convert.ToInt32(chString.TrimStart('0'));
                        }
                    }
                }
            }
            // The container's Infra status and message, as set by ValidateChannel, are cleared
            // once its entries have been clamped.
            if (channel.Status == ParameterStatus.Infra)
            {
                channel.Status = ParameterStatus.Normal;
                channel.StatusMessage = string.Empty;
            }
        }
        #endregion Private Methods
    }
}
