using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;
using FeatureDtlUnlock;

internal static class DtlUnlockMapper
{
    #region Constants


    /// <summary>
    /// Possible value when the feature is not available
    /// </summary>
    const int NOTAVAILABLE = 0;

    #endregion

    #region Constants of unlock features and status

    /// <summary>
    /// Possible value of unlock command parameter when the Lock features are deactivated
    /// </summary>
    const byte DEACTIVATED = 0x00;

    /// <summary>
    /// Possible value of lock status parameter when the DTL feature is unlocked
    /// </summary>
    const byte UNLOCKED = 0x00;

    #endregion


    #region Internal methods

    /// <summary>
    ///  Initialize view model
    /// </summary>
    /// <param name="properties">Properties of the driver</param>
    /// <param name="model">DataSet of the driver</param>
    internal static void ApplyProperties(IDeviceProperties properties, FeatureViewModel model)
    {
        // A null model is rejected before the type check so the caller gets the null-model
        // message, not a cast error.
        if(model == null)
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);

        if (!(model is DtlUnlockViewModelData viewModel))
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));

        // The "as" cast yields null when the driver properties lack this interface; the callee
        // then keeps the default values of 0.
        InitializeViewModel(properties as IPropertiesDtlUnlock, viewModel);
    }

    /// <summary>
    /// Initializes the view model for the DTL Unlock feature
    /// </summary>
    /// <param name="properties">Contains the data read out from the device</param>
    /// <param name="model">Property of the Unlock View model</param>
    private static void InitializeViewModel(IPropertiesDtlUnlock properties, DtlUnlockViewModelData model)
    {
        // FeatureEnabled
        model.FeatureEnabled = IsDtlUnlockShutDownEnabled(properties as IPropertiesDriverTemperatureProtection);

        // Default values
        model.UnlockCommandValue.Value = 0;
        // Defaults are set before copying device values so a null property leaves 0 rather than a
        // value from an earlier device.
        model.LockStatusValue.Value = 0;

        ApplyDeviceValues(properties, model);
    }

    /// <summary>
    /// Copies the values read out from the device into the view model
    /// </summary>
    /// <param name="properties">Contains the data read out from the device</param>
    /// <param name="model">Property of the Unlock View model</param>
    private static void ApplyDeviceValues(IPropertiesDtlUnlock properties, DtlUnlockViewModelData model)
    {
        if (properties == null)
            return;

        // Unlock command
        if (properties.UnlockCommand != null)
        {
            // The cast truncates to a byte, so a stored 0x1FF becomes 0xFF.
            model.UnlockCommandValue.Value = (byte)properties.UnlockCommand;
        }

        // Lock status
        if (properties.LockStatus != null)
        {
           model.LockStatusValue.Value =  (byte)properties.LockStatus;
        }
    }

    /// <summary>
    /// Checks that Driver Temperature Protection shutdown is enabled
    /// </summary>
    /// <param name="properties">Properties dataset of Driver Temperature Protection</param>
    /// <returns>True if MaxStopDim is set and not zero and MaxShutDown is set to the same value</returns>
    private static bool IsDtlUnlockShutDownEnabled(IPropertiesDriverTemperatureProtection properties)
    {
        if (properties is null)
            return false;

        // A MaxStopDim of 0 counts as disabled even when MaxShutDown is also 0.
        if (properties.MaxStopDim == null || properties.MaxStopDim.Value == 0)
            return false;

        if (properties.MaxShutDown == null)
            return false;

        // Example: MaxStopDim 80 and MaxShutDown 80 gives true; 80 and 90 gives false.
        return properties.MaxShutDown.Value == properties.MaxStopDim.Value;
    }
    #endregion
}
