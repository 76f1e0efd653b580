/*
 * Sets the default ranges and values of the AmpDim voltage and level parameters on a view model,
 * then validates it.
 */
using FeatureAmpDim;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using System;

internal static class ViewModelApplier
{
    internal static void Apply(FeatureViewModel model)
    {
        AmpDimViewModelData vModel = model as AmpDimViewModelData;
        if (vModel == null)
        {
            throw new InvalidCastException(String.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        // Because vModel has the static type AmpDimViewModelData, this call resolves to the
        // private overload and does not recurse.
        Apply(vModel); 
    }

    private static void Apply(AmpDimViewModelData model)
    {
        model.HasEnabled = true;
        model.MinvaluesDistance = AmpDimConstants.DefaultMinValuesDistance;
        // Stop voltage may range from the converted minimum distance up to the converted Usher
        // maximum. Start voltage may range from the converted Usher minimum up to that same
        // distance value, so the two ranges meet there.
        model.Values.StopVoltage.Min = bl.cu(model.MinvaluesDistance);
        model.Values.StartVoltage.Min = bl.cu(AmpDimConstants.UsherMinValue);

        model.Values.StopVoltage.Max = bl.cu(AmpDimConstants.UsherMaxValue);
        model.Values.StopLevel.Min = FeatureGenericsConstants.DeviceMinDevicePercentage;
        model.Values.StartVoltage.Max = bl.cu(model.MinvaluesDistance);

        model.Values.StopLevel.Max = FeatureGenericsConstants.DeviceMaxDevicePercentage;
        // Stop voltage starts at its top bound and start voltage at its bottom bound, with the
        // stop level at the lowest percentage.
        model.Values.StopVoltage.Value = bl.cu(AmpDimConstants.UsherMaxValue);
        model.Values.StopLevel.Value = FeatureGenericsConstants.DeviceMinDevicePercentage;
        model.Values.StartVoltage.Value = bl.cu(AmpDimConstants.UsherMinValue);

        // Runs last, once all bounds and values are in place.
        model.Validate();
    }
}
