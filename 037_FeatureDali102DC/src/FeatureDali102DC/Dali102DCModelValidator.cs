/*
 * Checks and repairs the settings of a Dali102DC view model, which holds two parallel sets of
 * short address, operating mode and min/max level. ValidateModel only marks failing parameters
 * with Error status and a localized message, while RepairModel runs the same tests and overwrites
 * the failing values in place. Both throw ArgumentException when given any other FeatureViewModel
 * type, and both return at once when the model's IsValid flag is false.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;

namespace FeatureDali102DC
{
    public static class Dali102DCModelValidator
    {
        /// <summary>
        /// Flags errors without changing any Value. A parameter that passes is not reset to Normal
        /// here, so any status it already had stays as it was.
        /// </summary>
        internal static void ValidateModel(FeatureViewModel viewModel)
        {
            Dali102DCViewModelData _data = viewModel as Dali102DCViewModelData;

            if (_data == null)
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(Dali102DCViewModelData)));
            }

            // A model whose IsValid is false is left as it is, with no status or message set on
            // it.
            if (!_data.IsValid)
            {
                return;
            }

            // Addresses up to SHORT_ADDRESS_RELAY_MAX pass, and exactly one value above it, MAX +
            // 1, is also accepted. MAX + 2 or higher is an error.
            if (_data.ShortAddress.Value <= Dali102DCFeatureConstants.SHORT_ADDRESS_RELAY_MAX)
            {
                // Short address max in range
            }
            else if (_data.ShortAddress.Value != Dali102DCFeatureConstants.SHORT_ADDRESS_RELAY_MAX + 1)
            {
                _data.ShortAddress.Status = ParameterStatus.Error;
                _data.ShortAddress.StatusMessage = Strings.LocalizedString07;
            }

            // Mode 0 and any mode at or above Custom are accepted. Every nonzero value below
            // Custom fails.
            if (_data.OperatingMode.Value < (byte)Dali102DCOperatingModes.Custom && _data.OperatingMode.Value != 0)
            {
                _data.OperatingMode.Status = ParameterStatus.Error;
                _data.OperatingMode.StatusMessage = Strings.LocalizedString06;
            }

            // When Min exceeds Max, both ends of the range are flagged, each with its own message.
            // Equal values pass.
            if (_data.MinLevel.Value > _data.MaxLevel.Value)
            {
                _data.MinLevel.Status = ParameterStatus.Error;
                _data.MaxLevel.Status = ParameterStatus.Error;
                _data.MinLevel.StatusMessage = Strings.LocalizedString11;
                _data.MaxLevel.StatusMessage = Strings.LocalizedString09;
            }

            // The second set repeats the same three rules. Here the in-range address case is
            // folded into one condition.
            if (_data.ShortAddress_2.Value > Dali102DCFeatureConstants.SHORT_ADDRESS_RELAY_MAX && _data.ShortAddress_2.Value != Dali102DCFeatureConstants.SHORT_ADDRESS_RELAY_MAX + 1)
            {
                _data.ShortAddress_2.Status = ParameterStatus.Error;
                _data.ShortAddress_2.StatusMessage = Strings.LocalizedString07;
            }

            if (_data.OperatingMode_2.Value < (byte)Dali102DCOperatingModes.Custom && _data.OperatingMode_2.Value != 0)
            {
                _data.OperatingMode_2.Status = ParameterStatus.Error;
                _data.OperatingMode_2.StatusMessage = Strings.LocalizedString06;
            }

            if (_data.MinLevel_2.Value > _data.MaxLevel_2.Value)
            {
                _data.MinLevel_2.Status = ParameterStatus.Error;
                _data.MaxLevel_2.Status = ParameterStatus.Error;
                _data.MinLevel_2.StatusMessage = Strings.LocalizedString11;
                _data.MaxLevel_2.StatusMessage = Strings.LocalizedString09;
            }
        }

        /// <summary>
        /// Uses the same tests as ValidateModel but rewrites the failing values. For the address
        /// and mode fields, a repaired value passes ValidateModel's tests.
        /// </summary>
        internal static void RepairModel(FeatureViewModel viewModel)
        {
            Dali102DCViewModelData _data = viewModel as Dali102DCViewModelData;

            if (_data == null)
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(Dali102DCViewModelData)));
            }

            if (!_data.IsValid)
            {
                return;
            }

            if (_data.ShortAddress.Value <= Dali102DCFeatureConstants.SHORT_ADDRESS_RELAY_MAX)
            {
                // Short address max in range
            }
            else if (_data.ShortAddress.Value != Dali102DCFeatureConstants.SHORT_ADDRESS_RELAY_MAX + 1)
            {
                // An address of MAX + 2 or more is clamped down to SHORT_ADDRESS_RELAY_MAX, and
                // any error state left by validation is cleared.
                _data.ShortAddress.Value = Dali102DCFeatureConstants.SHORT_ADDRESS_RELAY_MAX;
                _data.ShortAddress.Status = ParameterStatus.Normal;
                _data.ShortAddress.StatusMessage = string.Empty;
            }

            if (_data.OperatingMode.Value < (byte)Dali102DCOperatingModes.Custom && _data.OperatingMode.Value != 0)
            {
                // An invalid nonzero mode becomes Custom rather than 0.
                _data.OperatingMode.Value = (byte)Dali102DCOperatingModes.Custom;
                _data.OperatingMode.Status = ParameterStatus.Normal;
                _data.OperatingMode.StatusMessage = string.Empty;
            }

            if (_data.MinLevel.Value > _data.MaxLevel.Value)
            {
                // Max is raised to Min first, and Clip is then applied to the new value. For
                // example, Min 200 and Max 100 give Max 200 before clipping.
                _data.MaxLevel.Value = _data.MinLevel.Value;
                _data.MaxLevel.Clip();
            }

            // This second test only fires if Clip left MaxLevel below MinLevel. MinLevel is then
            // lowered to match and clipped in turn. The status fields of the level pair are not
            // reset in either step.
            if (_data.MaxLevel.Value < _data.MinLevel.Value)
            {
                _data.MinLevel.Value = _data.MaxLevel.Value;
                _data.MinLevel.Clip();
            }

            // The second set gets the same repairs in the same order.
            if (_data.ShortAddress_2.Value > Dali102DCFeatureConstants.SHORT_ADDRESS_RELAY_MAX && _data.ShortAddress_2.Value != Dali102DCFeatureConstants.SHORT_ADDRESS_RELAY_MAX + 1)
            {
                _data.ShortAddress_2.Value = Dali102DCFeatureConstants.SHORT_ADDRESS_RELAY_MAX;
                _data.ShortAddress_2.Status = ParameterStatus.Normal;
                _data.ShortAddress_2.StatusMessage = string.Empty;
            }

            if (_data.OperatingMode_2.Value < (byte)Dali102DCOperatingModes.Custom && _data.OperatingMode_2.Value != 0)
            {
                _data.OperatingMode_2.Value = (byte)Dali102DCOperatingModes.Custom;
                _data.OperatingMode_2.Status = ParameterStatus.Normal;
                _data.OperatingMode_2.StatusMessage = string.Empty;
            }

            if (_data.MinLevel_2.Value > _data.MaxLevel_2.Value)
            {
                _data.MaxLevel_2.Value = _data.MinLevel_2.Value;
                _data.MaxLevel_2.Clip();
            }

            if (_data.MaxLevel_2.Value < _data.MinLevel_2.Value)
            {
                _data.MinLevel_2.Value = _data.MaxLevel_2.Value;
                _data.MinLevel_2.Clip();
            }
        }
    }
}
