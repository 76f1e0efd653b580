using System;
using System.Linq;
using FeatureGenerics.ViewModel;
using FeatureOemTraceability;

/// <summary>
/// Validates the additional information, designation, service tag and identification number fields
/// </summary>
internal class IdentificationNumberValidator : ParameterValidator, IValidator
{
    public const string MASK_IDENTIFICATION_VALUE = "18446744073709551615";

    /// <summary>
    /// Validate the identification fields and normalize the identification number
    /// </summary>
    /// <param name="model">Current view model containing the struct limit and other object status data</param>
    public void ValidateModel(OemTraceabilityViewModelData model)
    {
        ValidateMaxacVoltage(model.AdditionalInfo);

        ValidateMinacVoltage(model.LuminaireDesignation);
        ValidateMinacVoltage(model.ServiceTag);

        // A device UID or an empty entry replaces the number with a fixed table string and skips
        // numeric checks.
        if (model.UseDeviceUid.Value || string.IsNullOrEmpty(model.IdentificationNumber.Value))
        {
            model.IdentificationNumber.Value = StringTable.GetString(33266);
            model.IdentificationNumber.Status = ParameterStatus.Ready;
            model.IdentificationNumber.StatusMessage = string.Empty;
            return;
        }

        ulong codedNumeric;
        // Anything that is not a whole number in the ulong range, such as a sign, letters or a
        // value above MASK_IDENTIFICATION_VALUE, is a violation and the text is left as entered.
        if (!ulong.TryParse(model.IdentificationNumber.Value, out codedNumeric))
        {
            model.IdentificationNumber.Status = ParameterStatus.Violation;
            model.IdentificationNumber.StatusMessage = Strings.ThirdMessage;
            return;
        }

        // An all-zero entry would trim to an empty string, so it is replaced with a table string
        // instead.
        var invalid = model.IdentificationNumber.Value.All(c => c == '0');
        if (invalid == true)
        {
            model.IdentificationNumber.Value = StringTable.GetString(33161);
        }
        else
        {
            /// Trim leading zeroes.
            model.IdentificationNumber.Value = model.IdentificationNumber.Value.TrimStart('0');
        }

        model.IdentificationNumber.Status = ParameterStatus.Ready;
        model.IdentificationNumber.StatusMessage = string.Empty;
    }
}
