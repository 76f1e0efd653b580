using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;

namespace FeatureSrBridgeLoadSpecification
{
    /// <summary>
    /// Takes the device's maximum power limit (database property SrbMaxPowerLimit) as the power limit's maximum.
    /// </summary>
    internal static class ViewModelInitializer
    {
        internal static void Initialize(IDeviceProperties properties, FeatureViewModel viewModel)
        {
            var model = viewModel as SrBridgeLoadSpecificationViewModelData;
            var srbProperties = properties as IPropertiesSrBridgeLoadSpecification;
            if (model == null || srbProperties?.SrbMaxPowerLimit == null)
            {
                return;
            }

            model.PowerLimit.Max = srbProperties.SrbMaxPowerLimit.Value;
        }
    }
}
