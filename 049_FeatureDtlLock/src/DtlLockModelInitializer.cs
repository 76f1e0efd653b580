/*
 * Copies the device's DTL lock flag into a view model. The public InitializeModel checks that the
 * model is non-null and a DtlLockViewModelData, then passes the properties cast to
 * IPropertiesDtlLock. The private overload sets FeatureEnabled to false before reading, so
 * properties of another type, which the cast turns into null, leave the feature disabled.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureDtlLock;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;

internal static class DtlLockModelInitializer
{
    private const int NOTAVAILABLE = 0;

    private const byte UNLOCKED = 0;

    internal static void InitializeModel(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        if (!(model is DtlLockViewModelData dtlLockViewModel))
        {
            // The message names the model's FeatureId.
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        InitializeModel(properties as IPropertiesDtlLock, dtlLockViewModel);
    }

    private static void InitializeModel(IPropertiesDtlLock properties, DtlLockViewModelData model)
    {
        model.FeatureEnabled = false;
        SetConfigurationValuesFromDevice(properties, model);
    }

    private static void SetConfigurationValuesFromDevice(IPropertiesDtlLock properties, DtlLockViewModelData model)
    {
        if (properties == null)
        {
            return;
        }

        if (!properties.EnableDtlLock.HasValue)
        {
            model.FeatureEnabled = false;
        }
        else
        {
            // Only a stored 1 enables the feature, so a value of 0 or 2 both give false.
            model.FeatureEnabled = (properties.EnableDtlLock.Value == 1);
        }
    }
}
