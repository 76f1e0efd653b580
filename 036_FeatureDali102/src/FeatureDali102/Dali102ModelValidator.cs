using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;

namespace FeatureDali102
{
    /// <summary>
    /// Validator class which validates property changed on feature panel.
    /// </summary>
    public static class Dali102ModelValidator
    {
        /// <summary>
        /// Validates the property changed on DALI-102 viewModel.
        /// </summary>
        /// <param name="viewModel">The ViewModel class model of the feature panel.</param>
        internal static void ValidateModel(FeatureViewModel viewModel)
        {
            // The cast yields null for any other view model type, which the next check turns into
            // an ArgumentException instead of a NullReferenceException further down.
            Dali102ViewModelData model = viewModel as Dali102ViewModelData;

            if (model == null)
                throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, StringTable.mq(34827)));
            // A model that is already invalid is left untouched, so no status or message is set on
            // it here.
            if (!model.IsValid)
                return;

            //Short Address Changed
            if (model.ShortAddress.Value > 63 && model.ShortAddress.Value != 255)
            {
                // 255 is let through as a second accepted value beside 0 to 63; 64 to 254 is
                // flagged.
                model.ShortAddress.Status = ParameterStatus.Error;
                model.ShortAddress.StatusMessage = Strings.LocalizedText07;
            }

            // Operating Mode Changed
            if (model.OperatingMode.Value != 0 && model.OperatingMode.Value < 100)
            {
                // 0 and any value from 100 up are accepted; only 1 to 99 is flagged.
                model.OperatingMode.Status = ParameterStatus.Error;
                model.OperatingMode.StatusMessage = Strings.LocalizedText06;
            }

            //Minimum Level Changed
            if (model.MinLevel.Value > model.MaxLevel.Value)
            {
                // MinLevel and MaxLevel are checked from both sides, so when min is above max both
                // fields end up in error, each with its own message.
                model.MinLevel.Status = ParameterStatus.Error;
                model.MinLevel.StatusMessage = Strings.LocalizedText11;
            }

            //MaxLevel Level Changed
            if (model.MaxLevel.Value < model.MinLevel.Value)
            {
                model.MaxLevel.Status = ParameterStatus.Error;
                model.MaxLevel.StatusMessage = Strings.LocalizedText09;
            }
        }

        /// <summary>
        /// Fixes the property changed on DALI viewModel.
        /// </summary>
        /// <param name="viewModel">The ViewModel class model of the feature panel.</param>
        internal static void RepairModel(FeatureViewModel viewModel)
        {
            Dali102ViewModelData model = viewModel as Dali102ViewModelData;

            if (model == null)
                throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, StringTable.mq(34846)));
            if (!model.IsValid)
                return;

            //Short Address Changed
            if (model.ShortAddress.Value > 63 && model.ShortAddress.Value != 255)
            {
                // Out-of-range addresses are pulled down to the top of the range rather than to
                // 255, so 200 becomes 63.
                model.ShortAddress.Value = 63;
                model.ShortAddress.Status = ParameterStatus.Valid;
                model.ShortAddress.StatusMessage = string.Empty;
            }

            // Operating Mode Changed
            if (model.OperatingMode.Value != 0 && model.OperatingMode.Value < 100)
            {
                // 1 to 99 is raised to 100, the lowest value above zero that the validator
                // accepts; 50 becomes 100.
                model.OperatingMode.Value = 100;
                model.OperatingMode.Status = ParameterStatus.Valid;
                model.OperatingMode.StatusMessage = string.Empty;
            }

            //Minimum and Maximum changed
            if (model.MinLevel.Value > model.MaxLevel.Value)
            {
                // MaxLevel is raised to meet MinLevel, so min 200 and max 100 become 200 and 200;
                // Clip then keeps the new value within the field's own limits.
                model.MaxLevel.Value = model.MinLevel.Value;
                model.MaxLevel.Clip();
            }

            // This runs after the raise above and after Clip, so it only fires if Clip pulled
            // MaxLevel below MinLevel; MinLevel is then lowered to the clipped maximum.
            if (model.MaxLevel.Value < model.MinLevel.Value)
            {
                model.MinLevel.Value = model.MaxLevel.Value;
                model.MinLevel.Clip();
            }
        }
    }
}
