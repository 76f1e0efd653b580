/*
 * Checks a TxPower view model before it is used. Null models and models of the wrong type are
 * rejected with exceptions. When the device reports power limits, they overwrite the model's Min
 * and Max, and only then does the model run its own validation against those limits.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureTxPower;
using System;

internal static class TxPowerValidator
{
    internal static void ValidateModel(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        var modelTyped = model as TxPowerViewModelData;
        if (modelTyped == null)
        {
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        // Devices that do not implement IPropertiesTxPower arrive here as null and leave the
        // default limits unchanged.
        ValidateModel(properties as IPropertiesTxPower, modelTyped);

        modelTyped.Validate();
    }

    private static void ValidateModel(IPropertiesTxPower properties, TxPowerViewModelData model)
    {
        if (properties == null)
        {
            return;
        }

        // Each limit is applied on its own, so a device may narrow just one bound.
        if (properties.TxPowerMinimum != null)
        {
            model.TxPower.Min = (sbyte)properties.TxPowerMinimum;
        }

        if (properties.TxPowerMaximum != null)
        {
            model.TxPower.Max = (sbyte)properties.TxPowerMaximum;
        }
    }
}
