/*
 * Checks that a feature model is a wireless-general view model and, when the network node is a
 * DeviceNode, overwrites its values with defaults chosen by the node's name and version.
 */
using DeviceLayerInterface;
using FeatureActiLume.ViewModel;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System;

internal static class WirelessDeviceApplier
{
    /// <summary>
    /// A null model throws ArgumentException and a model of another type throws
    /// InvalidCastException.
    /// </summary>
    internal static void ApplyWirelessGeneral(IDeviceProperties properties, FeatureViewModel model, NetworkNode networkNode)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        var modeViewModel = model as ActiLumeWirelessGeneralViewModelData;
        if (modeViewModel == null)
        {
            throw new InvalidCastException(StringTable.Get(7068));
        }

        ApplyWirelessGeneral(modeViewModel, networkNode);
    }

    private static void ApplyWirelessGeneral(ActiLumeWirelessGeneralViewModelData model, NetworkNode networkNode)
    {
        var networkNodeWithVersion = networkNode as DeviceNode;
        // Nodes that are not DeviceNode leave the model unchanged without error.
        if (networkNodeWithVersion == null)
        {
            return;
        }

        IActiLumeWirelessGeneralDeviceSpecificDefaults deviceDefaults = DeviceDefaultsFactory.SelectDefaults(networkNode.Name, networkNodeWithVersion.Version);
        model.ApplyDeviceSpecificDefaults(deviceDefaults);
    }
}
