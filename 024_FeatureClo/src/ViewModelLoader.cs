using FeatureClo;
using System;

internal static partial class ViewModelLoader
{
    /// <summary>
    /// Brings the CLO viewmodel up to date with an given featureproperties
    /// </summary>
    internal static void ApplyToViewModel(DeviceLayerInterface.IDeviceProperties properties, FeatureGenerics.ViewModel.FeatureViewModel model)
    {
        // A null model is reported as an ArgumentException, a model of the wrong type as an
        // InvalidCastException naming its feature id.
        if (model == null)
            throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);

        CLOViewModelData castedModel = model as CLOViewModelData;

        if (castedModel == null)
            throw new InvalidCastException(String.Format(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));

        // Properties that are not IPropertiesClo become null here, so the private overload returns
        // without changing anything.
        ApplyToViewModel(properties as DeviceLayerInterface.FeatureProperties.IPropertiesClo, castedModel);
    }

    /// <summary>
    /// Brings the CLO viewmodel up to date with an given featureproperties
    /// </summary>
    private static void ApplyToViewModel(DeviceLayerInterface.FeatureProperties.IPropertiesClo properties, CLOViewModelData model)
    {
        // If something goes wrong the featureproperties will be at null, then there is nothing that can be used to bring the viewmodel up to date
        if (properties == null)
            return;

        // Bring step up to date
        int? propertyStep = properties.BurninHoursClipInterval;
        // When the device supplies no step, the current step is kept. A zero step is rejected
        // because schedule steps depend on it.
        if (propertyStep != null)
        {
            model.StepValue = propertyStep.Value;

            if (model.StepValue == 0)
                throw new InvalidOperationException("De stap kan niet 0 zijn.");
        }

        // Make sure max dimlevel is not null
        int? maxDimLevel = properties.MaxPowerLevel;
        // When the device supplies no maximum power level, the current maximum dim level is kept.
        if (maxDimLevel != null)
            model.MaxDimLevel = maxDimLevel.Value;

        // Bring the more basic settings up to date
        ApplyBaseProperties(properties, model);
    }
}
