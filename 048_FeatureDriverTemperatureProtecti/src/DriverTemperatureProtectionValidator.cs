/*
 * Checks and corrects a driver feature's three temperature-protection thresholds (start of
 * dimming, stop of dimming and shutdown) held in a feature view model. ValidateViewModel marks
 * fields as errors with localized messages when a value passes its maximum or breaks a required
 * gap: StartDim plus DimDistance must not pass StopDim, and StopDim plus the margin must not pass
 * ShutDown. ValidateViewModelParameters first flags device maxima that are too low. If the model
 * is still valid, it changes values in place: ShutDown and StopDim are clamped and StopDim and
 * StartDim are lowered to restore the gaps, with each changed field marked valid again. Disabled
 * values, the Has flags and a DtlLock exchange tag each switch off parts of these checks.
 */
using System;
using Resource = FeatureDriverTemperatureProtection.Strings;

#region Using Directives

using FeatureDriverTemperatureProtection;
using FeatureGenerics.ViewModel;
using static Utility.FeatureSet;

#endregion

internal static class DriverTemperatureProtectionValidator
{
    #region Validate Methods

    /// <summary>
    /// Lowest device maxima accepted: a ShutDown Max below 7 or a StopDim Max below 5 is flagged,
    /// while StartDim is flagged only when its Max equals 0.
    /// </summary>
    private const int DEVICE_MINIMUM_SHUTDOWN_MAX_VALUE = 7;
    private const int DEVICE_MINIMUM_STOPDIM_MAX_VALUE = 5;
    private const int DEVICE_MINIMUM_STARTDIM_MAX_VALUE = 0;

    /// <summary>
    /// Flagging pass: this method sets statuses and messages but never changes values.
    /// </summary>
    internal static void ValidateViewModel(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        var model = viewModel as DriverTemperatureProtectionViewModelData;

        if (model == null)
        {
            throw new ArgumentException(
                string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided,
                              nameof(DriverTemperatureProtectionViewModelData)));
        }

        // A model whose IsValid is already false is returned without further checks.
        if (!model.IsValid)
        {
            return;
        }

        BasicFieldValidation(model);
        StopDimShutdownBasicFieldValidation(model);
    }

    /// <summary>
    /// Correcting pass: it checks device maxima first and then changes values so that the
    /// thresholds fit their limits and gaps.
    /// </summary>
    internal static void ValidateViewModelParameters(FeatureViewModel viewModel)
    {
        if (viewModel == null)
        {
            throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        var model = viewModel as DriverTemperatureProtectionViewModelData;

        if (model == null)
        {
            throw new ArgumentException(
                string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided,
                              nameof(DriverTemperatureProtectionViewModelData)));
        }

        if (model.IsValid)
        {
            if (model.HasShutdown)
            {
                if (model.ShutDown.Max < DEVICE_MINIMUM_SHUTDOWN_MAX_VALUE)
                {
                    model.ShutDown.Status = ParameterStatus.Error;
                    model.ShutDown.StatusMessage =
                        string.Format(Resource.LocalizedString04, Resource.LocalizedString06);
                }
            }

            if (model.HasStopDim && (model.StopDim.Max < DEVICE_MINIMUM_STOPDIM_MAX_VALUE))
            {
                model.StopDim.Status = ParameterStatus.Error;
                model.StopDim.StatusMessage =
                    string.Format(Resource.LocalizedString04, Resource.LocalizedString05);
            }

            // StartDim has no Has flag guarding it, so StartDim must always be present on the
            // model.
            if (model.StartDim.Max == DEVICE_MINIMUM_STARTDIM_MAX_VALUE)
            {
                model.StartDim.Status = ParameterStatus.Error;
                model.StartDim.StatusMessage = string.Format(Resource.LocalizedString04,
                                                             Resource.LocalizedString07);
            }
        }

        // IsValid is read again after the range checks, so the corrections below run only while it
        // is still true.
        if (!model.IsValid)
        {
            return;
        }

        // The order matters: ShutDown is clamped before StopDim is measured against it, and
        // StopDim is settled before StartDim is measured against StopDim.
        ShutDownCrossFieldValidation(model);
        StopDimCrossFieldValidation(model);
        StartDimCrossFieldValidation(model);
    }

    /// <summary>
    /// A StopDim equal to its disabled value skips both checks, since that value means StopDim is
    /// off.
    /// </summary>
    private static void BasicFieldValidation(DriverTemperatureProtectionViewModelData concreteViewModel)
    {
        if (concreteViewModel.HasStopDim &&
            !concreteViewModel.StopDim.Value.Equals(concreteViewModel.StopDimDisabledValue) &&
            (concreteViewModel.StopDim.Value > concreteViewModel.StopDimMaxValue))
        {
            concreteViewModel.StopDim.Status = ParameterStatus.Error;
            concreteViewModel.StopDim.StatusMessage =
                string.Format(Resource.LocalizedString04, Resource.LocalizedString05);
        }

        // The error is placed on StartDim, not StopDim; for example, with StartDim 60, DimDistance
        // 5 and StopDim 63, the sum 65 exceeds 63, so StartDim is flagged.
        if (concreteViewModel.HasStopDim &&
            !concreteViewModel.StopDim.Value.Equals(concreteViewModel.StopDimDisabledValue) &&
            (concreteViewModel.StartDim.Value + concreteViewModel.DimDistance) >
            concreteViewModel.StopDim.Value)
        {
            concreteViewModel.StartDim.Status = ParameterStatus.Error;
            concreteViewModel.StartDim.StatusMessage =
                string.Format(Resource.LocalizedString02, concreteViewModel.DimDistance);
        }
    }

    private static void StopDimShutdownBasicFieldValidation(DriverTemperatureProtectionViewModelData concreteViewModel)
    {
        // There is nothing to check when shutdown is absent or set to its disabled value.
        if (!concreteViewModel.HasShutdown ||
            concreteViewModel.ShutDown.Value.Equals(concreteViewModel.ShutDownDisabledValue))
        {
            return;
        }

        if (concreteViewModel.ShutDown.Value > concreteViewModel.ShutDownMaxValue)
        {
            concreteViewModel.ShutDown.Status = ParameterStatus.Error;
            concreteViewModel.ShutDown.StatusMessage =
                string.Format(Resource.LocalizedString04, Resource.LocalizedString06);
        }

        // When the exchange tags hold DtlLock.FeatureId, only the maximum check above applies and
        // the margin check is skipped.
        if (FeatureViewModel.ExchangeTags.ContainsKey(DtlLock.FeatureId))
        {
            return;
        }

        // For example, StopDim 80 with margin 5 and ShutDown 84 gives 85, which exceeds 84, so
        // StopDim is flagged.
        if ((concreteViewModel.StopDim.Value + concreteViewModel.StopDimShutdownMinimumMargin) >
            concreteViewModel.ShutDown.Value)
        {
            concreteViewModel.StopDim.Status = ParameterStatus.Error;
            concreteViewModel.StopDim.StatusMessage =
                string.Format(Resource.LocalizedString03,
                              concreteViewModel.StopDimShutdownMinimumMargin);
        }
    }

    private static void ShutDownCrossFieldValidation(DriverTemperatureProtectionViewModelData tempModel)
    {
        // This clamps rather than flags: a ShutDown of 120 with a maximum of 110 becomes 110 and
        // is marked valid.
        if (tempModel.HasShutdown && !tempModel.ShutDown.Value.Equals(tempModel.ShutDownDisabledValue) &&
            (tempModel.ShutDown.Value > tempModel.ShutDownMaxValue))
        {
            // ShutDown is clamped back to its limit.
            tempModel.ShutDown.Value = tempModel.ShutDownMaxValue;
            tempModel.ShutDown.Status = ParameterStatus.Valid;
            tempModel.ShutDown.StatusMessage = string.Empty;
        }
    }

    private static void StopDimCrossFieldValidation(DriverTemperatureProtectionViewModelData tempModel)
    {
        if (tempModel.HasStopDim &&
            !tempModel.StopDim.Value.Equals(tempModel.StopDimDisabledValue) &&
            tempModel.StopDim.Value > tempModel.StopDimMaxValue)
        {
            tempModel.StopDim.Value = tempModel.StopDimMaxValue;
            tempModel.StopDim.Status = ParameterStatus.Valid;
            tempModel.StopDim.StatusMessage = string.Empty;
        }

        // No margin correction is made under a DtlLock tag, without stop dim, with shutdown
        // disabled, or when StopDim plus the margin already fits under ShutDown.
        if (FeatureViewModel.ExchangeTags.ContainsKey(DtlLock.FeatureId) ||
            !tempModel.HasStopDim ||
            tempModel.ShutDown.Value.Equals(tempModel.ShutDownDisabledValue) ||
            ((tempModel.StopDim.Value + tempModel.StopDimShutdownMinimumMargin) <= tempModel.ShutDown.Value))
        {
            return;
        }

        // Subtracting the margin from a smaller ShutDown would go negative, and Convert.ToByte
        // throws OverflowException on negative values.
        if (tempModel.ShutDown.Value < tempModel.StopDimShutdownMinimumMargin)
        {
            return;
        }

        // A StopDim equal to ShutDown is kept at that value and accepted as valid.
        if (tempModel.StopDim.Value == tempModel.ShutDown.Value)
        {
            tempModel.StopDim.Value = Convert.ToByte(tempModel.ShutDown.Value);
            tempModel.StopDim.Status = ParameterStatus.Valid;
            tempModel.StopDim.StatusMessage = string.Empty;
            return;
        }

        // With this app setting equal to "true" (case ignored), StopDim keeps its value; otherwise
        // it drops to ShutDown minus the margin, so ShutDown 90, margin 5 and StopDim 88 give 85.
        if (System.Configuration.ConfigurationManager.AppSettings["write_temperature_protection_factory_settings"]
                  .ToString()
                  .ToLower() == "true")
        {
            tempModel.StopDim.Value = Convert.ToByte(tempModel.StopDim.Value);
        }
        else
        {
            tempModel.StopDim.Value = Convert.ToByte(tempModel.ShutDown.Value - tempModel.StopDimShutdownMinimumMargin);
        }

        // Both branches leave StopDim marked valid.
        tempModel.StopDim.Status = ParameterStatus.Valid;
        tempModel.StopDim.StatusMessage = string.Empty;
    }

    private static void StartDimCrossFieldValidation(DriverTemperatureProtectionViewModelData tempModel)
    {
        // When StopDim equals ShutDown, StopDim keeps its value and any error on it is cleared.
        if (tempModel.StopDim.Value == tempModel.ShutDown.Value)
        {
            tempModel.StopDim.Value = Convert.ToByte(tempModel.StopDim.Value);
            tempModel.StopDim.Status = ParameterStatus.Valid;
            tempModel.StopDim.StatusMessage = string.Empty;
        }

        if (tempModel.HasStopDim &&
            ((tempModel.StartDim.Value + tempModel.DimDistance) > tempModel.StopDim.Value))
        {
            // The overshoot past StopDim: StartDim 60, DimDistance 5 and StopDim 62 give 3, so
            // StartDim becomes 57.
            int invalidValues = tempModel.StartDim.Value + tempModel.DimDistance -
                                tempModel.StopDim.Value;

            // StartDim is lowered only when the result stays at zero or above and fits in a byte;
            // otherwise its value and status are left unchanged.
            if (tempModel.StartDim.Value >= invalidValues)
            {
                tempModel.StartDim.Value = Convert.ToByte(tempModel.StartDim.Value - invalidValues);
                tempModel.StartDim.Status = ParameterStatus.Valid;
                tempModel.StartDim.StatusMessage = string.Empty;
            }
        }
    }

    #endregion
}
