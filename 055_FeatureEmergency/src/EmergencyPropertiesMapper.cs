/*
 * Copies emergency capabilities reported by a device onto an emergency view model. The public
 * overload checks that the model is present and of the emergency data type. It then passes the
 * properties, viewed as IPropertiesEmergency, to the private overload, which writes only the
 * values the device supplies.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureEmergency;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

internal static class EmergencyPropertiesMapper
{
    internal static void ApplyDeviceProperties(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model is null)
        {
            throw new System.ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        if (!(model is EmergencyViewModelData viewModel))
        {
            throw new System.InvalidCastException(
                string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        // If properties does not implement IPropertiesEmergency, the as-cast yields null and the
        // private overload returns without touching the model.
        ApplyDeviceProperties(properties as IPropertiesEmergency, viewModel);
    }

    private static void ApplyDeviceProperties(IPropertiesEmergency properties, EmergencyViewModelData model)
    {
        if (properties is null)
        {
            return;
        }

        // A null property is skipped and the model keeps its current value; with EmergencyMax
        // null, a freshly constructed model keeps Max at 100.
        if (properties.EmergencyHasEnabled != null)
        {
            model.HasEnabled = properties.EmergencyHasEnabled.Value;
        }

        if (properties.EmergencyAllowDimmingAvailable != null)
        {
            model.HasDimmingOption = properties.EmergencyAllowDimmingAvailable.Value;
        }

        if (properties.EmergencyMin != null)
        {
            model.EmergencyLevel.Min = properties.EmergencyMin.Value;
        }

        if (properties.EmergencyMax != null)
        {
            model.EmergencyLevel.Max = properties.EmergencyMax.Value;
        }

        if (properties.EmergencyLevelUnit != null)
        {
            // Any unit other than Arc sets the flag to false.
            model.LevelInArcPower =
                properties.EmergencyLevelUnit.Value == EmergencyLevelUnit.Arc;
        }
    }
}
