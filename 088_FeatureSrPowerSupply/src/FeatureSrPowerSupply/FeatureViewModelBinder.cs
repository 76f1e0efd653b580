using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;

namespace FeatureSrPowerSupply
{
    /// <summary>
    /// Takes the device's power supply options from its database properties: which options it has and their
    /// default values (a property the database leaves out keeps the model's own value).
    /// </summary>
    internal static class FeatureViewModelBinder
    {
        internal static void ApplyDeviceProperties(IDeviceProperties properties, FeatureViewModel viewModel)
        {
            var model = viewModel as SrPowerSupplyViewModelData;
            var psu = properties as IPropertiesSrPowerSupply;
            if (model == null || psu == null)
            {
                return;
            }

            model.HasCurrentSelect = psu.HasSrPsuCurrentSelect ?? model.HasCurrentSelect;
            model.HasAutoDisable = psu.HasSrPsuAutoDisable ?? model.HasAutoDisable;
            model.HasHeartBeat = psu.HasSrPsuHeartBeat ?? model.HasHeartBeat;
            model.HasLastGasp = psu.HasSrPsuLastGasp ?? model.HasLastGasp;
            model.FeatureEnabled = psu.SrPsuEnabled ?? model.FeatureEnabled;
            model.CurrentSelect.Value = psu.SrPsuCurrentSelect ?? model.CurrentSelect.Value;
            model.AutoDisable.Value = psu.SrPsuAutoDisable ?? model.AutoDisable.Value;
            model.HeartBeat.Value = psu.SrPsuHBEnable ?? model.HeartBeat.Value;
            model.LastGasp.Value = psu.SrPsuLastGaspEnable ?? model.LastGasp.Value;
        }
    }
}
