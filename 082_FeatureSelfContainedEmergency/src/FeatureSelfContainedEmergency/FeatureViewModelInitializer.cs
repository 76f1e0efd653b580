using System;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureSelfContainedEmergency
{
    /// <summary>
    /// Hands the device's battery type and whether it may be configured (IPropertiesSelfContainedEmergency)
    /// to the view model.
    /// </summary>
    internal static class FeatureViewModelInitializer
    {
        internal static void Initialize(IDeviceProperties properties, FeatureViewModel model)
        {
            if (model == null)
            {
                throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
            }

            var viewModel = model as SelfContainedEmergencyViewModelData;
            if (viewModel == null)
            {
                throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
            }

            var emergencyProperties = properties as IPropertiesSelfContainedEmergency;
            if (emergencyProperties == null)
            {
                return;
            }

            viewModel.BatteryTypeProperty = (byte)(emergencyProperties.SelfContainedEmergencyBatteryType ?? 0);
            viewModel.BatteryTypeConfigurableProperty = emergencyProperties.SelfContainedEmergencyBatteryTypeConfigurable ?? false;
        }
    }
}
