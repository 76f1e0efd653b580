/*
 * Copies corridor device properties into a corridor view model. The public overload checks that
 * the model is a CorridorViewModel and sets FeatureEnabled when CorridorEnabled has a value. It
 * then hands off to the private overload, which derives HasFadeDelayTime from the model's version
 * and copies the fade delay when the device supplies one.
 */
using System;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using CommLayerInterface;
using static Utility.FeatureSet;
using FeatureCorridor;

internal static class CorridorPropertyMapper
{
    internal static void ApplyCorridorState(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }
        var corrModel = model as CorridorViewModel;
        if (corrModel == null)
        {
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        // This direct cast throws if properties is some other type, while a null properties stays
        // null and passes the check below.
        var propCorridor = (IPropertiesCorridor)properties;
        if ((propCorridor != null) && (propCorridor.CorridorEnabled != null))
        {
            model.FeatureEnabled = (bool)propCorridor.CorridorEnabled;
        }

        ApplyCorridorState(properties as IPropertiesCorridor, corrModel);
    }

    private static void ApplyCorridorState(IPropertiesCorridor properties, CorridorViewModelData model)
    {
        // This is set whether or not properties is present, using the same 1 or 0 comparison
        // against IntLookup.oa(1).
        model.HasFadeDelayTime = ((model.FeatureVersion < IntLookup.oa(0)) ? 1 : 0) == IntLookup.oa(1);

        if (properties != null)
        {
            // A null fade delay leaves the model's current FadeDelayTime value unchanged.
            if (properties.CorridorTimeFadeDelay != null)
            {
                model.FadeDelayTime.Value = (int)properties.CorridorTimeFadeDelay;
            }
        }
    }
}
