/*
 * Copies driver-addressing device properties onto a driver-addressing view model. The internal
 * entry point checks that the model is non-null and of the right type, then passes the properties,
 * cast to the driver-addressing interface, to a private overload. For feature versions above
 * version 1, that overload marks the model as having a personality and sets a default count that
 * device data may overwrite.
 */
using System;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureDriverAddressing;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;

/// <summary>
/// Driver Addressing Property Applier class
/// </summary>
internal static class DriverAddressingPropertyApplier
{
    /// <summary>
    /// Fallback personality count, used when there are no properties or the device reports no
    /// value.
    /// </summary>
    private const byte DEFAULT_NR_OF_DMX_PERSONALITIES = 1;

    /// <summary>
    /// Apply Properties
    /// </summary>
    /// <param name="properties"></param>
    /// <param name="model"></param>
    /// <exception cref="System.ArgumentException"></exception>
    /// <exception cref="System.InvalidCastException"></exception>
    internal static void ApplyProperties(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }
        DriverAddressingViewModel driverAddressingViewModel = model as DriverAddressingViewModel;
        if (driverAddressingViewModel == null)
        {
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }
        // The `as` cast yields null for other property types; the overload then keeps the
        // defaults.
        ApplyProperties(properties as IPropertiesDriverAddressing, driverAddressingViewModel);
    }

    /// <summary>
    /// Apply Properties
    /// </summary>
    /// <param name="properties"></param>
    /// <param name="model"></param>
    private static void ApplyProperties(IPropertiesDriverAddressing properties, DriverAddressingViewModel model)
    {
        // At version 1 or below the model is left untouched.
        if (model.FeatureVersion > Constants.FEATURE_VERSION1)
        {
            model.HasPersonality = true;
            // This is set before the null check, so the model shows 1 even without properties.
            model.NrOfDmxPersonalities = DEFAULT_NR_OF_DMX_PERSONALITIES;
            if (properties == null)
            {
                return;
            }
            if (properties.NrOfDmxPersonalities.HasValue)
            {
                // If the device reports 3, the model shows 3; if it reports nothing, the model
                // stays at 1.
                model.NrOfDmxPersonalities = properties.NrOfDmxPersonalities.Value;
            }
        }
    }
}
