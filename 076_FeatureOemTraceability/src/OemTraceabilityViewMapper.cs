/*
 * Runs every validation helper on the OEM traceability model in a fixed order, passing each helper
 * one field of the model. The manufacture date is the only field whose check depends on other
 * model values.
 */
using FeatureGenerics.ViewModel;
using FeatureOemTraceability;

internal class OemTraceabilityViewMapper : ParameterValidator, IValidator
{
    public void ValidateModel(OemTraceabilityViewModelData model)
    {
        ValidateMaxacVoltage(model.AdditionalInfo);
        ValidateMinacVoltage(model.LuminaireColor);
        ValidateMinacVoltage(model.LuminaireIdentification);
        ValidateMinacVoltage(model.LightDistribution);

        // The stored date text is not used when the dynamic flag is set, because the codec writes
        // a timestamp or the empty marker instead, so it is forced valid and any earlier message
        // is cleared.
        if (model.UseDynamicDateIndicator.Value)
        {
            model.LuminaireDateOfManufacture.Status = ParameterStatus.Valid;
            model.LuminaireDateOfManufacture.StatusMessage = string.Empty;
        }
        else
        {
            // The FormatIdentifier value is passed along, so the date check can depend on the
            // selected format.
            ValidateDateOfManufacture(model.LuminaireDateOfManufacture, model.FormatIdentifier.Value);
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
