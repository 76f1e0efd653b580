/*
 * Shared helpers for OEM traceability validation: placeholder values, normalization of GTIN and
 * identification number text, and two entry points that take a generic FeatureViewModel.
 * ValidateByFormat runs the general-field validator and then one chosen by the model's format
 * identifier through ValidatorFactory. ValidateModelFields instead clears statuses and normalizes
 * the fields of a model that is already marked valid. Both throw ArgumentException when the view
 * model is not OemTraceabilityViewModelData.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureOemTraceability;
using System;

internal static class ValidationHelpers
{
    /// <summary>
    /// Matches the factory case that returns OemTraceabilityValidator for the general fields.
    /// </summary>
    private const int GENERAL_FIELDS_FORMAT = -1;
    internal static string PlaceholderGtin => "0000000000000";
    internal static string PlaceholderIdentificationNumber => "00000000000000000000";
    internal static int MaxIdentifierLength => 12;
    internal static int MinIdentifierLength => 6;

    internal static void ValidateByFormat(FeatureViewModel viewModel)
    {
        if (!(viewModel is OemTraceabilityViewModelData model))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(OemTraceabilityViewModelData)));
        }
        // The general pass runs first because it may reset an unsupported FormatIdentifier to the
        // smallest supported key, and the second call then uses that key.
        ValidatorFactory.CreateFormatValidator(GENERAL_FIELDS_FORMAT).ValidateModel(model);
        ValidatorFactory.CreateFormatValidator(model.FormatIdentifier.Value).ValidateModel(model);
    }

    internal static string NormalizeGtin(Parameter<string> value)
    {
        string gtin =
            value?.Value is string ?
            value.Value :
            null;
        // A null parameter or a null or empty value yields the 13-zero placeholder; any other
        // string comes back unchanged, e.g. "123" stays "123".
        return ((!string.IsNullOrEmpty(gtin)) ? (gtin == PlaceholderGtin ? PlaceholderGtin : gtin) : PlaceholderGtin);
    }

    internal static string NormalizeIdentificationNumber(Parameter<string> value)
    {
        string identificationNumber =
            value?.Value is string ?
            value.Value :
            null;
        return ((!string.IsNullOrEmpty(identificationNumber)) ? (identificationNumber == PlaceholderIdentificationNumber ? PlaceholderIdentificationNumber : identificationNumber) : PlaceholderIdentificationNumber);
    }
    internal static void ValidateModelFields(FeatureViewModel viewModel)
    {
        if (!(viewModel is OemTraceabilityViewModelData model))
        {
            throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(OemTraceabilityViewModelData)));
        }
        // Nothing is changed for a model whose IsValid is false.
        if (model.IsValid)
        {
            model.Gtin.Value = ValidationHelpers.NormalizeGtin(model.Gtin);
            model.Gtin.Status = ParameterStatus.Normal;
            model.Gtin.StatusMessage = string.Empty;
            if ((model.HasUseDeviceUid))
            {
                if (model.UseDeviceUid.Value)
                {
                    model.IdentificationNumber.Value = ValidationHelpers.NormalizeIdentificationNumber(model.IdentificationNumber);
                    model.IdentificationNumber.Status = ParameterStatus.Normal;
                    model.IdentificationNumber.StatusMessage = string.Empty;
                }
                else if (string.IsNullOrEmpty(model.IdentificationNumber.Value))
                {
                    model.IdentificationNumber.Status = ParameterStatus.Normal;
                    model.IdentificationNumber.StatusMessage = string.Empty;
                }
                else
                {
                    model.IdentificationNumber.Value = ValidationHelpers.NormalizeIdentificationNumber(model.IdentificationNumber);
                    model.IdentificationNumber.Status = ParameterStatus.Normal;
                    model.IdentificationNumber.StatusMessage = string.Empty;
                }
            }

            if (model.UseDynamicDateIndicator.Value)
            {
                model.LuminaireDateOfManufacture.Status = ParameterStatus.Normal;
                model.LuminaireDateOfManufacture.StatusMessage = string.Empty;
            }

            // Runs last, so any value set above that does not parse as a number is emptied.
            ClearNonNumericIdentificationNumber(model);
        }
    }

    private static void ClearNonNumericIdentificationNumber(OemTraceabilityViewModelData model)
    {
        if (string.IsNullOrEmpty(model.IdentificationNumber.Value))
        {
            return;
        }
        ulong result;
        // Values that parse as ulong are kept, including the 20-zero placeholder; text with
        // letters, or digits above ulong.MaxValue, fails to parse and is emptied.
        if (ulong.TryParse(model.IdentificationNumber.Value, out result))
        {
            return;
        }
        model.IdentificationNumber.Value = string.Empty;
        model.IdentificationNumber.Status = ParameterStatus.Normal;
        model.IdentificationNumber.StatusMessage = string.Empty;
    }
}
