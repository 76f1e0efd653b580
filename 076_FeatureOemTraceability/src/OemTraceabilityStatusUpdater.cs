/*
 * Validator calls run over the traceability model's parameters in a fixed sequence. The date of
 * manufacture is the only check that depends on another field: the dynamic-date flag decides
 * whether the date text is checked against the format identifier or simply marked undefined.
 */
using FeatureGenerics.ViewModel;
using FeatureOemTraceability;

/// <summary>
/// This class updates the status of each OEM Traceability field
/// </summary>
internal class OemTraceabilityStatusUpdater : ParameterValidator, IValidator
{
    public void ValidateModel(OemTraceabilityViewModelData model)
    {
        // Additional info
        ValidateMaxacVoltage(model.AdditionalInfo);

        ValidateMinacVoltage(model.LuminaireColor);
        ValidateMinacVoltage(model.LuminaireIdentification);

        // When the dynamic flag is set, the codec ignores the stored date text. It writes
        // undefined month and year markers to the settings file, or the current timestamp to the
        // device, so there is no user value to check here.
        if (!model.UseDynamicDateIndicator.Value)
        {
            // Validates the date of manufacture against its format
            ValidateDateOfManufacture(model.LuminaireDateOfManufacture, model.FormatIdentifier.Value);
        }
        else
        {
            // Sets DOM Parameter to Undefined
            model.LuminaireDateOfManufacture.Status = ParameterStatus.Undefined;
            // Clearing the message removes any error text left from an earlier static-date
            // validation.
            model.LuminaireDateOfManufacture.StatusMessage = string.Empty;
        }

        ValidateMinacVoltage(model.MinAcMainsVoltage);
        ValidateMaxacVoltage(model.MaxAcMainsVoltage);
        ValidateDistributionType(model.DistributionType);
        ValidateColorTemperature(model.Cct);
        ValidateLightOutput(model.NominalLightOutput);
        ValidateNominalInputPower(model.NominalInputPower);
        ValidateLuminaireColorCode(model.LuminaireColorCode);
        ValidateLuminaireLightSource(model.LuminaireLightSource);
        ValidateInputPowerAtPhysical(model.InputPowerAtPhysicalMinLevel);
        ValidateInputPowerAtNominal(model.InputPowerAtNominalInputPower);
        ValidateDaliDimLevelPoint8(model.DaliDimLevelPfZeroDotEight);
        ValidateDaliDimLevelPoint9(model.DaliDimLevelPfZeroDotNine);
        ValidateDaliDimLevelPoint7(model.DaliDimLevelPfZeroDotSeven);
    }
}
