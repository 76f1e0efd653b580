/*
 * Validates a feature view model and then overwrites its ActiLume settings with device-specific
 * defaults, chosen by the network node's name and the device version. A null model throws
 * ArgumentException and any other model type throws InvalidCastException, so Apply only ever
 * receives an ActiLumeGeneralViewModelData.
 */
using System;
using DeviceLayerInterface;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using FeatureActiLume.ViewModel;

internal static class ActiLumeViewModelApplier
{
    internal static void ValidateAndApply(IDeviceProperties properties, FeatureViewModel model, NetworkNode networkNode)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        var lume = model as ActiLumeGeneralViewModelData;

        if (lume == null)
        {
            throw new InvalidCastException("ViewModelDeviceEqualityComparer.Set(properties, model, networkNode) model is not a ActiLumeGeneralViewModelData.");
        }

        Apply(lume, networkNode);
    }

    private static void Apply(ActiLumeGeneralViewModelData model, NetworkNode networkNode)
    {
        // Nodes that are not a DeviceNode have no version to select defaults by, so the model is
        // returned unchanged instead of failing.
        var deviceNode = networkNode as DeviceNode;

        if (deviceNode == null)
        {
            return;
        }

        model.ApplyDeviceSpecificDefaults(ActiLumeGeneralDefaultsFactory.GetDefaults(networkNode.Name, deviceNode.Version));
    }
}
