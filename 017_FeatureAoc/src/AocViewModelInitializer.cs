/*
 * Copies device capability properties onto an AOC view model. The entry point checks the model's
 * type, then applies the optional current range, enabling mode, default mode and warning flag,
 * then the optional PWM point lists, and finally passes the derived enabling and default modes
 * into the model. Each property is applied only when it has a value, so absent properties leave
 * the model's existing values or the local defaults in place. PWM points are read after the
 * current range, so a non-empty PWM current list replaces the Min and Max taken from AocMinCurrent
 * and AocMaxCurrent.
 */
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureAoc;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

internal static class AocViewModelInitializer
{
  internal static void InitializeAoc(IDeviceProperties properties, FeatureViewModel model)
  {
    if (model == null)
      throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
    // A view model of any other type is rejected, with its FeatureId in the message, before
    // anything is written to it.
    if (!(model is AocViewModelData model1))
      throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
    // If properties does not implement IPropertiesAoc, null is passed on and only the defaults and
    // the model's own enabling state are applied.
    LoadPropertiesToModel(properties as IPropertiesAoc, model1);
  }

  private static void LoadPropertiesToModel(IPropertiesAoc propertiesAoc, AocViewModelData model)
  {
    // Fallback used when the device gives no default mode; it converts to the view model's Current
    // mode.
    AocDefaultMode defaultMode = AocDefaultMode.UserDefinedCurrent;
    // Starts from the model's own state so a device without an enabling-mode property keeps it;
    // any model state other than Disabled counts as Enabled.
    AocEnablingMode enablingMode = model.EnablingMode == AocViewModelData.AocEnablingMode.Disabled ? AocEnablingMode.Disabled : AocEnablingMode.Enabled;
    if (propertiesAoc != null)
    {
      if (propertiesAoc.AocMaxCurrent.HasValue)
        model.AocValue.Max = propertiesAoc.AocMaxCurrent.Value;
      if (propertiesAoc.AocMinCurrent.HasValue)
        model.AocValue.Min = propertiesAoc.AocMinCurrent.Value;
      if (propertiesAoc.AocEnablingMode.HasValue)
        enablingMode = propertiesAoc.AocEnablingMode.Value;
      if (propertiesAoc.AocDefaultMode.HasValue)
      {
        defaultMode = propertiesAoc.AocDefaultMode.Value;
        // The stored default value is copied only for ReadPowerDown; for the user-defined modes
        // the model's current value stays.
        if (defaultMode == AocDefaultMode.ReadPowerDown && propertiesAoc.AocDefaultValue.HasValue)
          model.AocValue.Value = propertiesAoc.AocDefaultValue.Value;
      }
      if (propertiesAoc.ShowNtcOnLedSetWarningOnAocTab.HasValue)
        model.ShowNtcOnLedSetWarning = propertiesAoc.ShowNtcOnLedSetWarningOnAocTab.Value;
    }
    // Runs even when propertiesAoc is null, because the PWM loader returns at once for a null
    // argument.
    LoadPwmModeProperties(propertiesAoc as IPropertiesAocPwm, model);
    // HasEnabled and the converted mode can differ: EnabledWithWarning gives HasEnabled false but
    // converts to Enabled.
    model.HasEnabled = IsEnabled(enablingMode);
    model.SetEnablingAndDefaultMode(Convert(enablingMode), Convert(defaultMode));
  }

  private static void LoadPwmModeProperties(
    IPropertiesAocPwm aocpwmProperties,
    AocViewModelData model)
  {
    if (aocpwmProperties == null)
      return;
    // Without a point count, the point lists and the range are left untouched.
    if (!aocpwmProperties.AocPwmNumberOfPoints.HasValue)
      return;
    model.NumberOfPoints = aocpwmProperties.AocPwmNumberOfPoints.Value;
    LoadPwmAdditionalPointValues(aocpwmProperties, model);
  }

  private static void LoadPwmAdditionalPointValues(
    IPropertiesAocPwm aocpwmProperties,
    AocViewModelData model)
  {
    // Clearing first makes a repeated initialization replace the lists instead of appending to
    // them.
    model.AocValues.Clear();
    model.PwmWidthValues.Clear();
    foreach (int? nullable in new List<int?>()
    {
      aocpwmProperties.AocPwmCurrentPoint1,
      aocpwmProperties.AocPwmCurrentPoint2,
      aocpwmProperties.AocPwmCurrentPoint3,
      aocpwmProperties.AocPwmCurrentPoint4
    })
    {
      // Missing points are skipped, so positions shift: currents 100, null, 300, 400 give
      // AocValues [100, 300, 400].
      if (nullable.HasValue)
        model.AocValues.Add(nullable.Value);
    }
    foreach (int? nullable in new List<int?>()
    {
      aocpwmProperties.AocPwmPulseWidthPoint1,
      aocpwmProperties.AocPwmPulseWidthPoint2,
      aocpwmProperties.AocPwmPulseWidthPoint3,
      aocpwmProperties.AocPwmPulseWidthPoint4
    })
    {
      if (nullable.HasValue)
        model.PwmWidthValues.Add(nullable.Value);
    }
    // With no current points, Min and Max keep the values taken from the device's range
    // properties.
    if (!model.AocValues.Any())
      return;
    // The first and last collected points become the range: [100, 300, 400] gives Min 100 and Max
    // 400, with no check of their order.
    model.AocValue.Min = model.AocValues.First();
    model.AocValue.Max = model.AocValues.Last();
  }

  private static AocViewModelData.AocEnablingMode Convert(AocEnablingMode enablingMode)
  {
    switch (enablingMode)
    {
      case AocEnablingMode.Disabled:
        return AocViewModelData.AocEnablingMode.Disabled;
      case AocEnablingMode.Enabled:
      case AocEnablingMode.EnabledWithWarning:
      case AocEnablingMode.SecurityMode:
        return AocViewModelData.AocEnablingMode.Enabled;
      default:
        throw new ArgumentException("Unknown enable mode.");
    }
  }

  private static bool IsEnabled(AocEnablingMode enablingMode)
  {
    // Sets HasEnabled apart from Convert; only Enabled and SecurityMode count as enabled here.
    switch (enablingMode)
    {
      case AocEnablingMode.Disabled:
      case AocEnablingMode.EnabledWithWarning:
        return false;
      case AocEnablingMode.Enabled:
      case AocEnablingMode.SecurityMode:
        return true;
      default:
        throw new ArgumentException("Unknown enable mode.");
    }
  }

  private static AocViewModelData.AocDefaultMode Convert(AocDefaultMode defaultMode)
  {
    switch (defaultMode)
    {
      case AocDefaultMode.UserDefinedTemperature:
        return AocViewModelData.AocDefaultMode.Temperature;
      case AocDefaultMode.UserDefinedCurrent:
        return AocViewModelData.AocDefaultMode.Current;
      // ReadPowerDown maps to None; its stored value has already been copied into AocValue.Value.
      case AocDefaultMode.ReadPowerDown:
        return AocViewModelData.AocDefaultMode.None;
      default:
        throw new ArgumentException("Unknown default mode.");
    }
  }
}
