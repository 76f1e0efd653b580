/*
 * Checks an FccRed view model after casting it from FeatureViewModel; only a null or wrongly typed
 * model throws an ArgumentException. Every other problem is recorded on the parameter itself by
 * setting its Status to Error and its StatusMessage to a localized text. ValidateModel checks the
 * wireless interface, then the FRT test ID, then the channel, while ValidateFccRedModel checks
 * only the wireless interface. No check clears an earlier Error, so a passing value keeps whatever
 * status it already had.
 */
using System;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureFccRed
{
    /// <summary>
    ///     FccRed Model Validator class
    /// </summary>
    public static class FccRedModelValidator
    {
        #region Methods

        #region Internal Methods

        /// <summary>
        ///     This method Validates the FccRed feature view model.
        /// </summary>
        /// <param name="viewModel">View model needs to be validated.</param>
        internal static void ValidateModel(FeatureViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
            }

            // The as cast returns null for any FeatureViewModel that is not an
            // FccRedViewModelData, so a wrong type is reported with its own message, separate from
            // a null model.
            var model = viewModel as FccRedViewModelData;

            if (model == null)
            {
                throw new ArgumentException(
                    string.Format(
                        FeatureGenericStrings.Validator_IncorrectModelProvided,
                        typeof(FccRedViewModelData)
                    )
                );
            }

            // Each check writes only its own parameter, and ValidateChannel reads the interface
            // value but not its status, so this order does not change the result.
            ValidateWirelessInterface(model);
            ValidateFrtTestId(model);
            ValidateChannel(model);
        }

        /// <summary>
        ///     This method Validates the FccRed feature view model.
        /// </summary>
        /// <param name="viewModel">View model needs to be validated.</param>
        internal static void ValidateFccRedModel(FeatureViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
            }

            var model = viewModel as FccRedViewModelData;

            if (model == null)
            {
                throw new ArgumentException(
                    string.Format(
                        FeatureGenericStrings.Validator_IncorrectModelProvided,
                        typeof(FccRedViewModelData)
                    )
                );
            }

            ValidateWirelessInterface(model);
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        ///     Validate the Channel associated with the Model
        /// </summary>
        /// <param name="viewModel">viewModel to be validated</param>
        private static void ValidateChannel(FccRedViewModelData viewModel)
        {
            // For UWB only the upper channel bound is enforced. Every other interface must lie
            // within both bounds, and each branch uses a different message argument.
            if (viewModel.WirelessInterface.Value == (byte)FccRedViewModelData.WirelessInterfaces.UWB)
            {
                // Values at or below MaxChannelId pass here, including any below MinChannelId,
                // even though the message names both bounds.
                if (viewModel.Channel.Value > FccRedViewModelData.MaxChannelId)
                {
                    viewModel.Channel.Status = ParameterStatus.Error;
                    viewModel.Channel.StatusMessage
                        = string.Format(
                            global::FeatureFccRed.Strings.LocalizedMessage06,
                            global::FeatureFccRed.Strings.LocalizedMessage01,
                            FccRedViewModelData.MinChannelId,
                            FccRedViewModelData.MaxChannelId
                        );
                }
            }
            else if (viewModel.Channel.Value < FccRedViewModelData.MinChannelId ||
                     viewModel.Channel.Value > FccRedViewModelData.MaxChannelId)
            {
                viewModel.Channel.Status = ParameterStatus.Error;
                viewModel.Channel.StatusMessage
                    = string.Format(
                        global::FeatureFccRed.Strings.LocalizedMessage06,
                        global::FeatureFccRed.Strings.LocalizedMessage18,
                        FccRedViewModelData.MinChannelId,
                        FccRedViewModelData.MaxChannelId
                    );
            }
        }

        /// <summary>
        ///     Validate the FRT Test ID
        /// </summary>
        /// <param name="viewModel">This is the view model used to validate</param>
        private static void ValidateFrtTestId(FccRedViewModelData viewModel)
        {
            // The test ID packs two values: the quotient picks an entry in SupportedTestMaskIds
            // and the remainder picks a bit in it. For example, if the divisor were 8, an ID of 19
            // would select entry 2 and bit 3.
            var testId = viewModel.FrtTestId.Value / FccRedViewModelData.MaxFrtTestRelaysToCoverAllTestModes;
            // With no mask list, an empty list or an entry index past the end, the ID is accepted
            // and no error is recorded.
            if (viewModel.SupportedTestMaskIds is null
                || viewModel.SupportedTestMaskIds.Count == 0
                || testId >= viewModel.SupportedTestMaskIds.Count)
            {
                return;
            }

            bool testIdValid;
            {
                var supportedTestMaskId = viewModel.SupportedTestMaskIds[testId];
                var subTestId = viewModel.FrtTestId.Value % FccRedViewModelData.MaxFrtTestRelaysToCoverAllTestModes;
                // The ID is valid when Calculation.IsBitSet reports subTestId as set in the
                // selected mask.
                testIdValid = Calculation.IsBitSet(subTestId, supportedTestMaskId) || subTestId >= FccRedViewModelData.MaxFrtTestRelaysToCoverAllTestModes;
            }

            if (testIdValid)
            {
                return;
            }

            // Only a present mask entry that rejects the sub-ID reaches this point.
            viewModel.FrtTestId.Status = ParameterStatus.Error;
            viewModel.FrtTestId.StatusMessage
                = global::FeatureFccRed.Strings.LocalizedMessage16;
        }

        /// <summary>
        ///     Validate the Wireless Interface associated with the Model
        /// </summary>
        /// <param name="viewModel">viewModel to be validated</param>
        private static void ValidateWirelessInterface(FccRedViewModelData viewModel)
        {
            // The chosen interface value is tested against the SupportedWirelessInterfaces mask,
            // and a rejected value marks only the WirelessInterface parameter.
            var isWirelessInterfaceSupported = Calculation.IsBitSet(
                viewModel.WirelessInterface.Value,
                viewModel.SupportedWirelessInterfaces
            );

            if (isWirelessInterfaceSupported)
            {
                return;
            }

            viewModel.WirelessInterface.Status = ParameterStatus.Error;
            viewModel.WirelessInterface.StatusMessage
                = global::FeatureFccRed.Strings.LocalizedMessage15;
        }

        #endregion Private Methods

        #endregion Methods
    }
}
