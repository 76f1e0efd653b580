/*
 * Transfers device capabilities onto an NTC-on-LED-set view model. The internal entry point checks
 * the model, then narrows the device properties to the NTC interface. Each optional device value
 * is applied only when present. The start and stop resistance ranges fall back to fixed 2500–50000
 * bounds when the device gives no limits.
 */
using System;
using DeviceLayerInterface;
using FeatureMtpIndoor.NtcOnLedSet;
using FeatureGenerics.ViewModel;
using DeviceLayerInterface.FeatureProperties;

internal static class NtcOnLedSetMapper
{
    private const int MIN_RESISTOR_VALUE = 2500;
    private const int MAX_RESISTOR_VALUE = 50000;        

    #region Methods
    /// <summary>
    /// Throws ArgumentException for a null model and InvalidCastException for a model of the wrong
    /// type.
    /// </summary>
    internal static void ApplyProperties(
       IDeviceProperties properties, FeatureViewModel model)
    {
        if (model == null)
            throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);

        if (!(model is NtcOnLedSetViewModelData ntcOnLedSetModel))
            throw new InvalidCastException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));

        // If the properties do not implement the NTC interface, the `as` cast yields null and the
        // model is left unchanged.
        ApplyProperties(properties as IPropertiesNtcOnLedSet, ntcOnLedSetModel);
    }
    private static void ApplyProperties(
        IPropertiesNtcOnLedSet properties, NtcOnLedSetViewModelData model)
    {
        if (properties == null)
            return;

        if(properties.ShutdownTemperatureMtpConfigurable.HasValue)
        {
            model.HasTurnOffPoint.Value = properties.ShutdownTemperatureMtpConfigurable.Value;
        }
        if(properties.DimStartStopDelta != null)
        {
            model.MinValueDistance.Value = (int)(properties.DimStartStopDelta);
        }
        if(properties.ShowAocWarningOnNtcOnLedSetTab.HasValue)
        {
            model.ShowAocWarning = (bool)(properties.ShowAocWarningOnNtcOnLedSetTab);
        }
        // Both limits must be present. If either one is missing, all four bounds use the built-in
        // defaults.
        if(properties.LedSetMinResistorValue != null && properties.LedSetMaxResistorValue != null)
        {
            model.Schedule.RStartDim.Min = (int)(properties.LedSetMinResistorValue);
            model.Schedule.RStartDim.Max = (int)(properties.LedSetMaxResistorValue);
            model.Schedule.RStopDim.Min = (int)(properties.LedSetMinResistorValue);
            model.Schedule.RStopDim.Max = (int)(properties.LedSetMaxResistorValue);
            // Start is placed at the upper limit and stop at the lower, after both ranges are set.
            // For device limits 3000 and 40000, start becomes 40000 and stop 3000.
            model.Schedule.RStartDim.Value = (int)(properties.LedSetMaxResistorValue);
            model.Schedule.RStopDim.Value = (int)(properties.LedSetMinResistorValue);
        }
        else
        {
            // Defaults give start 50000 and stop 2500.
            model.Schedule.RStartDim.Min = MIN_RESISTOR_VALUE;
            model.Schedule.RStartDim.Max = MAX_RESISTOR_VALUE; 
            model.Schedule.RStopDim.Min = MIN_RESISTOR_VALUE; 
            model.Schedule.RStopDim.Max = MAX_RESISTOR_VALUE;
            model.Schedule.RStartDim.Value = MAX_RESISTOR_VALUE; 
            model.Schedule.RStopDim.Value = MIN_RESISTOR_VALUE;
        }
    }        
    #endregion Methods
}
