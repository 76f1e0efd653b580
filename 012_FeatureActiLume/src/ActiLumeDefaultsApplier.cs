/*
 * Applies device-specific defaults to a feature view model. Only wired scene view model data is
 * accepted, and its defaults are fetched from a factory using the network node's name and version.
 */
using System;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using FeatureActiLume.ViewModel;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWiredDefaults;

internal static class ActiLumeDefaultsApplier
{
    #region Public Methods
    internal static void ApplyDefaults(IDeviceProperties properties, FeatureViewModel model, NetworkNode networkNode)
    {
        // A null model is reported as an ArgumentException before any type check is made.
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }
        if (model is ActiLumeWiredSceneViewModelData activeLumeWiredSceneData)
        {
            SetActiLumeWiredSceneDefaults(activeLumeWiredSceneData, networkNode);
            return;
        }

        throw new InvalidCastException("Expected ViewModelData object.");
    }

    private static void SetActiLumeWiredSceneDefaults(ActiLumeWiredSceneViewModelData model, NetworkNode networkNode)
    {
        DeviceNode objectNode = networkNode as DeviceNode;
        // A node that is not a DeviceNode, including null, is skipped silently and the model keeps
        // its current values.
        if (objectNode == null)
        {
            return;
        }
        model.ApplyDeviceDefaults(ActiLumeWiredSceneDefaultsFactory.GetDefaults(networkNode.Name, objectNode.Version));
    }
    #endregion Public Methods
}
