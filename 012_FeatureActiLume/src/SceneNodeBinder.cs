/*
 * Applies scene defaults to a scene view model, choosing them by the network node's name and the
 * device node's version.
 */
using DeviceLayerInterface;
using FeatureActiLume.ViewModel;
using FeatureGenerics.ViewModel;
using NetworkLayout;

internal static class SceneNodeBinder
{
    internal static void BindSceneNode(IDeviceProperties properties, FeatureViewModel model, NetworkNode networkNode)
    {
        // A null model throws ArgumentException before the type check, and a model of any other
        // type throws InvalidCastException.
        _ = model ?? throw new System.ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        if (!(model is ActiLumeSceneViewModelData actiLumeSceneViewModelData))
        {
            throw new System.InvalidCastException("The view model is not a scene view model.");
        }
        BindSceneNode(actiLumeSceneViewModelData, networkNode);
    }

    private static void BindSceneNode(ActiLumeSceneViewModelData model, NetworkNode networkNode)
    {
        // Nodes that are not device nodes leave the model unchanged without error.
        if (!(networkNode is DeviceNode deviceNode))
        {
            return;
        }
        model.ApplyDeviceDefaults(ActiLumeSceneDefaultsFactory.GetDefaults(networkNode.Name, deviceNode.Version));
    }
}
