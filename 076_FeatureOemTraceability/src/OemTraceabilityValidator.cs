/*
 * Checks and corrects the general fields of an OEM traceability model in place: the format
 * identifier, the GTIN and the identification number. ValidateModel fixes an unsupported format
 * first, then sets each field's Status and StatusMessage and may rewrite its Value, so callers
 * read the outcome from the model rather than from a return value.
 */
using FeatureGenerics.ViewModel;
using FeatureOemTraceability;
using System;
using System.Collections.Generic;
using System.Linq;

internal class OemTraceabilityValidator : ParameterValidator, IValidator
{
    public void ValidateModel(OemTraceabilityViewModelData model)
    {
        Dictionary<ushort, string> supportedContentFormat = model.SupportedContentFormat;
        // An identifier that is not in SupportedContentFormat is replaced by the smallest
        // supported key and its error is cleared; Min throws if the dictionary is empty.
        if (!supportedContentFormat.ContainsKey(model.FormatIdentifier.Value))
        {
            model.FormatIdentifier.Value = model.SupportedContentFormat.Keys.Min();
            model.FormatIdentifier.Status = ParameterStatus.Normal;
            model.FormatIdentifier.StatusMessage = string.Empty;
        }

        // The required GTIN length is one less than the parsed Max, e.g. a Max of "14" demands 13
        // characters; int.Parse throws if Max is not an integer.
        int gln = int.Parse(model.Gtin.Max) - 1;
        model.Gtin.Value = ValidationHelpers.NormalizeGtin(model.Gtin);

        // NormalizeGtin turns a null or empty value into the placeholder, and the placeholder is
        // accepted here without further checks.
        if (model.Gtin.Value != ValidationHelpers.PlaceholderGtin)
        {
            if (model.Gtin.Value.Length > 0 && model.Gtin.Value.Length != gln)
            {
                model.Gtin.Status = ParameterStatus.Error;
                model.Gtin.StatusMessage = Strings.ThirdMessage;
            }
            else if (model.Gtin.Value.Length > 0)
            {
                if (!IsNumeric(model.Gtin.Value))
                {
                    model.Gtin.Status = ParameterStatus.Error;
                    model.Gtin.StatusMessage = Strings.NinthMessage;
                }
                else
                {
                    model.Gtin.Status = ParameterStatus.Normal;
                    model.Gtin.StatusMessage = string.Empty;
                }
            }
        }
        else
        {
            model.Gtin.Status = ParameterStatus.Normal;
            model.Gtin.StatusMessage = string.Empty;
        }

        // A typed number is checked only when the device UID is not used; in every other case the
        // value is overwritten below.
        if (!model.UseDeviceUid.Value && !string.IsNullOrEmpty(model.IdentificationNumber.Value))
        {
            ulong result;
            if (ulong.TryParse(model.IdentificationNumber.Value, out result) == false)
            {
                model.IdentificationNumber.Status = ParameterStatus.Error;
                model.IdentificationNumber.StatusMessage = Strings.ThirdMessage;
            }
            else
            {
                if (model.IdentificationNumber.Value.All(c => c == '0'))
                {
                    model.IdentificationNumber.Value = StringTable.GetString(33182);
                }
                else
                {
                    // Leading zeros are dropped, so "000123" becomes "123"; an all-zero input
                    // takes the string-table value instead, because TrimStart would leave it
                    // empty.
                    model.IdentificationNumber.Value = model.IdentificationNumber.Value.TrimStart(new char[] { '0' });
                }
                model.IdentificationNumber.Status = ParameterStatus.Normal;
                model.IdentificationNumber.StatusMessage = string.Empty;
            }
        }
        else
        {
            model.IdentificationNumber.Value = StringTable.GetString(33163);
            model.IdentificationNumber.Status = ParameterStatus.Normal;
            model.IdentificationNumber.StatusMessage = string.Empty;
        }
    }

    private bool IsNumeric(string inputString)
    {
        // Char.IsDigit accepts any Unicode decimal digit, and an empty string counts as numeric.
        return inputString.All(c => Char.IsDigit(c));
    }
}
