/*
 * Runs a check over each parameter of the OEM traceability model in a fixed sequence, using the
 * checks inherited from ParameterValidator. The manufacture date is the only parameter whose
 * handling depends on another value, the dynamic date flag.
 */
using FeatureGenerics.ViewModel;
using FeatureOemTraceability;

internal class ParameterStatusUpdater : ParameterValidator, IValidator
{
    public void ValidateModel(OemTraceabilityViewModelData model)
    {
        ValidateMaxacVoltage(model.AdditionalInfo);
        ValidateMinacVoltage(model.LuminaireColor);
        ValidateMinacVoltage(model.LuminaireIdentification);
        ValidateMinacVoltage(model.LightDistribution);
        // A dynamic date is filled in only when the data is written, so there is nothing to check
        // yet. Its status is set to Normal with an empty message, which clears any earlier status
        // left from a manually entered date.
        if (!model.UseDynamicDateIndicator.Value)
        {
            ValidateDateOfManufacture(model.LuminaireDateOfManufacture, model.FormatIdentifier.Value);
        }
        else
        {
            model.LuminaireDateOfManufacture.Status = ParameterStatus.Normal;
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
