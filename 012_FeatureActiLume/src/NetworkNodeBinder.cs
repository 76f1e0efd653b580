using System;
using DeviceLayerInterface;
using FeatureActiLume.ViewModel;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using NetworkLayout;

/// <summary>
/// Applies network node information to the feature's view model.
/// </summary>
internal static class NetworkNodeBinder
{
    /// <summary>
    /// Loads the mode defaults matching the given network node into the view model
    /// </summary>
    /// <exception cref="ArgumentException">The view model is null.</exception>
    /// <exception cref="InvalidCastException">The view model is not a mode view model.</exception>
    internal static void ApplyNetworkNode(IDeviceProperties properties, FeatureViewModel model, NetworkNode networkNode)
    {
        // A null model is reported as ArgumentException, not ArgumentNullException.
        if (model is null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        // Only the mode view model type is accepted; every other model type throws.
        if (model is ActiLumeModeViewModelData activeModeViewModel)
        {
            ApplyNetworkNode(activeModeViewModel, networkNode);
        }
        else
        {
            throw new InvalidCastException("Trying to forgive a non-native viewModel.");
        }


    }


    /// <summary>
    /// <see cref="ApplyNetworkNode(IDeviceProperties, FeatureViewModel, NetworkNode)"/>
    /// </summary>
    private static void ApplyNetworkNode(ActiLumeModeViewModelData model, NetworkNode networkNode)
    {
        // Nodes that are not device nodes are ignored, leaving the model's defaults unchanged,
        // because only a device node carries a version.
        if (networkNode is DeviceNode node)
        {
            // The defaults are chosen by the node's name together with its version.
            model.LoadModeDefaults(ActiLumeModeDefaultsFactory.GetDefaults(networkNode.Name, node.Version));
        }
    }
}
