/*
 * Validates a model by passing its AdditionalInfo parameter to the inherited ValidateMaxacVoltage
 * check.
 */
using FeatureOemTraceability;

internal class AdditionalInfoValidationHandler : ParameterValidator, IValidator
{
    public void ValidateModel(OemTraceabilityViewModelData model)
    {
        ValidateMaxacVoltage(model.AdditionalInfo);
    }
}
