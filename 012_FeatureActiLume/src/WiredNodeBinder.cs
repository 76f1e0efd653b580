/*
 * Applies wired device defaults to an ActiLume general view model: the public entry checks and
 * casts the model, then the private overload looks up defaults by node name and version.
 */
using DeviceLayerInterface;
using FeatureActiLume.ViewModel;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System;

internal static class WiredNodeBinder
{
    internal static void ApplyWiredNodeToModel(IDeviceProperties properties, FeatureViewModel model, NetworkNode networkNode)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }
        ActiLumeWiredGeneralViewModelData data = model as ActiLumeWiredGeneralViewModelData;
        if (data == null)
        {
            throw new InvalidCastException(StringTable.Get(9274));
        }
        ApplyWiredNodeToModel(data, networkNode);
    }

    private static void ApplyWiredNodeToModel(ActiLumeWiredGeneralViewModelData model, NetworkNode networkNode)
    {
        // Nodes other than DeviceNode leave the model unchanged, since only a DeviceNode supplies
        // the version needed to resolve defaults.
        if (!(networkNode is DeviceNode node))
        {
            return;
        }
        model.ApplyDeviceDefaults(WiredDefaultsResolver.ResolveWiredGeneralDefaults(networkNode.Name, node.Version));
    }
}
