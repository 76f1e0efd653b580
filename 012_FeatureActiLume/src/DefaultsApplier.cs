using System;

using DeviceLayerInterface;

using FeatureActiLume.ViewModel;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWiredDefaults;

using FeatureGenerics;
using FeatureGenerics.ViewModel;

using NetworkLayout;

/// <summary>
///     Applies defaults to the ActiLume wired specific mode view model.
/// </summary>
internal static class DefaultsApplier
{
    /// <summary>
    ///     Applies defaults to all parameters.
    /// </summary>
    /// <param name="properties">
    ///     Properties of the device.
    /// </param>
    /// <param name="model">
    ///     View Model of the Feature.
    /// </param>
    /// <param name="networkNode">
    ///     Network node of the feature.
    /// </param>
    internal static void ApplyDefaults(
        IDeviceProperties properties,
        FeatureViewModel model,
        NetworkNode networkNode
    )
    {
        // A null model is reported as ArgumentException, and a model of the wrong type as
        // InvalidCastException, so callers can tell the two cases apart.
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        if (!(model is ActiLumeWiredModeViewModelData modeModel))
        {
            throw new InvalidCastException($"Expected a view model of type {nameof(ActiLumeWiredModeViewModelData)}.");
        }

        ApplyDefaults(modeModel, networkNode);
    }

    /// <summary>
    ///     Applies device specific defaults to all parameters.
    /// </summary>
    /// <param name="model">
    ///     View Model of the Feature.
    /// </param>
    /// <param name="networkNode">
    ///     Network node of the feature.
    /// </param>
    private static void ApplyDefaults(
        ActiLumeWiredModeViewModelData model,
        NetworkNode networkNode
    )
    {
        // Defaults are applied only for device nodes. For any other node the model is left
        // untouched and nothing is thrown.
        if (networkNode is DeviceNode device)
        {
            // The defaults are looked up twice: once to apply them and once to keep a separate
            // instance as DeviceRealDefaults. The first lookup uses networkNode.Name and the
            // second device.Name, which refer to the same object here.
            model.ApplyDeviceDefaults(
                ActiLumeWiredModeDefaultsFactory.GetDefaults(networkNode.Name, device.Version)
            );
            model.DeviceRealDefaults = ActiLumeWiredModeDefaultsFactory.GetDefaults(
                device.Name,
                device.Version
            );
        }
    }
}
