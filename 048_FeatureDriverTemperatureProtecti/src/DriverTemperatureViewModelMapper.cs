using System;
using System.Configuration;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureDriverTemperatureProtection;

/// <summary>
/// This class is used to update ViewModel's properties(spacific for Driver Temperature Protection feature) 
/// from device original properties. 
/// As this fetaure version changed many time, 
/// in order to meet backward compatibility this mapper used whenever a version being handled, 
/// And provide all DTP's properties to it's ViewModel.
/// </summary>
internal static class DriverTemperatureViewModelMapper
{
    #region Initializing Functions

    /// <summary>
    /// Cleared by Initialize before each device read and set by InitializeViewModelForVersion only
    /// when DtlShutdown is present.
    /// </summary>
    private static bool trDevice = false;

    /// <summary>
    /// True when start-dim was read from the device during the last device read.
    /// </summary>
    private static bool physicalStartDim = false;


    /// <summary>
    /// The initializing function that will be called from plugin binder class
    /// </summary>
    /// <param name="properties">Connected device's properties</param>
    /// <param name="model">Viewmodel to be initialized with device's propertied</param>
    internal static void ValidateAndApply(IDeviceProperties properties, FeatureGenerics.ViewModel.FeatureViewModel model)
    {
        // ArgumentException is thrown for a null view model; a null properties object is allowed
        // and only skips the device read.
        if (model == null)
        {
            throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        // The model must be the DTP data type; the cast pattern also binds viewModel for the call
        // below.
        if (!(model is DriverTemperatureProtectionViewModelData viewModel))
        {
            throw new InvalidCastException(
                                string.Format(
                                    FeatureGenerics.FeatureGenericStrings.Validator_ViewModelTypeIncorrect,
                                    model.FeatureId));
        }

        // Properties of any other interface become null here, so the model keeps its defaults plus
        // the version fixes below.
        Initialize(properties as IPropertiesDriverTemperatureProtection, viewModel);
    }

    private static void Initialize(IPropertiesDriverTemperatureProtection properties, DriverTemperatureProtectionViewModelData model)
    {
        var shutDownParameter = model.ShutDown;
        var shutDownDisableVlaue = model.ShutDownDisabledValue;

        // ShutDown.Max starts at the disabled value before the device read, so a device limit
        // never overrides it here.
        shutDownParameter.Max = shutDownDisableVlaue;
        // Must run before the version block: it sets trDevice, physicalStartDim and the
        // device values read below.
        trDevice = false;
        physicalStartDim = false;
        InitializeViewModelForVersion(properties, model);

        // For versions above 1, a device whose shutdown equals its stop-dim keeps its read values;
        // otherwise stop-dim and start-dim are forced to their maximums.
        if (model.FeatureVersion > 1)
        {
            if (trDevice)
            {
                model.ShutDown.Value = (model.ShutDown.Value.ToString() != null) ? model.ShutDown.Value : model.ShutDownMaxValue;
            }
            else if (model.ShutDown.Value != 255)
            {
                // Reads the start-dim flag written during the device read; when it is
                // set (start-dim was read from the device) shutdown is set to its maximum.
                if (model.ShutDown.Value.ToString() == null || physicalStartDim)
                {
                    model.ShutDown.Value = model.ShutDownMaxValue;
                }
                else
                {
                    model.ShutDown.Value = model.ShutDown.Value;
                }
            }
            else
            {
                model.ShutDown.Value = model.ShutDown.Value;
            }
            if (!trDevice)
            {
                model.StopDim.Value = model.StopDimMaxValue;
            }
            else
            {
                model.StopDim.Value = model.StopDim.Value;
            }
            model.StartDim.Value = (!trDevice)?model.StartDim.Max:(model.StartDim.Value.ToString()!=null)?model.StartDim.Value: model.StartDim.Max;
        }

        // Runs for every version: a hidden stop-dim gets the disabled value as its maximum.
        model.StopDim.Max = model.HasStopDim ? model.StopDimMaxValue : model.StopDimDisabledValue;

        // Set the actual Shutdown-Temperature's MAX value to the DEFAULT value
        if (model.ShutDownMaxValue == model.ShutDownDisabledValue)
        {
            // When the device reports a shutdown maximum equal to the disabled value, 253 is used
            // in its place.
            model.ShutDownMaxValue = 253;
        }

        // Runs last so the visibility flags read from the device decide which parameters are
        // shown.
        model.StopDim.SetHasParameter(model.HasStopDim);
        model.ShutDown.SetHasParameter(model.HasShutdown);
    }

    /// <summary>
    /// Initilialize Max and Hideenable for versions that should be handled
    /// </summary>
    /// <param name="properties">Specific interface for feature DTP</param>
    /// <param name="model">Specific viewModel for feature DTP</param>
    private static void InitializeViewModelForVersion(IPropertiesDriverTemperatureProtection properties, DriverTemperatureProtectionViewModelData model)
    {
        if (properties == null)
        {
            return;
        }

        if (properties.DtlShutdown != null)
        {
            // DtlStopdim is compared only when the device reports it.
            trDevice = properties.DtlStopdim != null && properties.DtlShutdown.Value == properties.DtlStopdim.Value;
        }

        if (properties.TMaxStart != null)
        {
            model.TMaxStartValue = Convert.ToByte(properties.TMaxStart.Value);
        }

        if (properties.TMaxStop != null)
        {
            model.TMaxStopValue = Convert.ToByte(properties.TMaxStop.Value);
        }

        if (properties.TMaxShutdown != null)
        {
            model.TMaxShutdownValue = Convert.ToByte(properties.TMaxShutdown.Value);
        }

        if (properties.DtlHideShutdown != null)
        {
            model.HasShutdown = (properties.DtlHideShutdown.Value == false);
        }

        if (properties.DtlHideStopDim != null)
        {
            model.HasStopDim = (properties.DtlHideStopDim.Value == false);
        }

        if (properties.MaxStartDim != null)
        {
            model.StartDim.Max = Convert.ToByte(properties.MaxStartDim.Value);
        }

        if (properties.MaxStopDim != null)
        {
            model.StopDimMaxValue = Convert.ToByte(properties.MaxStopDim.Value);
        }

        if (properties.MaxShutDown != null)
        {
            model.ShutDownMaxValue = Convert.ToByte(properties.MaxShutDown.Value);
        }

        if (properties.MinimumDimLevel != null)
        {
            model.DimLevel.Min = Convert.ToByte(properties.MinimumDimLevel.Value);
        }
        if (properties.DtlStartdim != null)
        {
            model.StartDim.Value = Convert.ToByte(properties.DtlStartdim.Value);
            // Initialize reads it for versions above 1 to tell
            // whether start-dim came from the device.
            physicalStartDim = true;
        }
        else
        {
            physicalStartDim = false;
        }
        if (properties.DtlStopdim != null)
        {
            model.StopDim.Value = Convert.ToByte(properties.DtlStopdim.Value);
        }

        if (properties.DtlShutdown != null)
        {
            model.ShutDown.Value = Convert.ToByte(properties.DtlShutdown.Value);

            // When shutdown equals stop-dim, start-dim is read again from DtlStartdim when the
            // device reports it.
            if (properties.DtlStopdim != null && properties.DtlShutdown.Value == properties.DtlStopdim.Value)
            {
                model.StopDim.Value = model.ShutDown.Value;
                if (properties.DtlStartdim != null)
                {
                    model.StartDim.Value = Convert.ToByte(properties.DtlStartdim.Value);
                }
            }
        }

        if (properties.DtlDimlevel != null)
        {
            model.DimLevel.Value = Convert.ToByte(properties.DtlDimlevel.Value);
        }

        if (properties.HideEnable != null)
        {

            model.HasEnabled = properties.HideEnable.Value == false;

        }
        if (properties.DtlEnable != null)
        {

            model.HasDtlEnable = properties.DtlEnable.Value;
            // FeatureEnabled takes DtlEnable.
            model.FeatureEnabled = properties.DtlEnable.Value;
        }
    }
    #endregion

}
