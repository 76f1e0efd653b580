using DeviceLayerInterface;
using FeatureActiLume.ViewModel;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using NetworkLayout;

internal static class WirelessModeNodeUpdater
{
    /// <summary>
    /// Populates the <paramref name="model"/> with the data from the <paramref name="properties"/> and <paramref name="networkNode"/>.
    /// </summary>
    /// <param name="properties">The <see cref="IDeviceProperties"/> containing the device's data.</param>
    /// <param name="model">The <see cref="FeatureViewModel"/> to populate the data of.</param>
    /// <param name="networkNode">The <see cref="NetworkNode"/> corresponding to the device to pull device name from.</param>
    /// <exception cref="System.ArgumentException"/> when <paramref name="model"/> is null.
    internal static void UpdateNodeFromModel(IDeviceProperties properties, FeatureViewModel model, NetworkNode networkNode)
    {
        // A null model is reported as ArgumentException, while a non-null model of the wrong type
        // gets InvalidCastException below.
        if (model == null)
        {
            throw new System.ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        // Properties is not read; only the node supplies the data used.
        if (model is ActiLumeWirelessModeViewModelData laserLightViewModel)
        {
            PopulateViewModel(laserLightViewModel, networkNode);
            return;
        }

        throw new System.InvalidCastException($"{nameof(model)} is not of type {nameof(ActiLumeWirelessModeViewModelData)}.");
    }

    /// <summary>
    /// Applies the device-specific defaults for the <paramref name="networkNode"/> to the <paramref name="model"/>.
    /// </summary>
    /// <param name="model">The view model to populate the data into.</param>
    /// <param name="networkNode">The node to pull the device name and version number from.</param>
    private static void PopulateViewModel(ActiLumeWirelessModeViewModelData model, NetworkNode networkNode)
    {
        // Nodes that are not DeviceNode have no version, so the model keeps its current values and
        // no error is raised.
        if (networkNode is not DeviceNode deviceNode)
        {
            return;
        }

        // Defaults are chosen from the node name together with the device version, so the same
        // device name at another version can get different defaults.
        model.ApplyDeviceDefaults(WirelessDefaultsResolver.ResolveWirelessDefaults(networkNode.Name, deviceNode.Version));
    }
}
