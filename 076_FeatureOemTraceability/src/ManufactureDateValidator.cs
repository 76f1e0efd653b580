using FeatureGenerics.ViewModel;
using FeatureOemTraceability;

/// <summary>
/// Validates the luminaire identification, manufacturer, style and date of manufacture fields
/// </summary>
internal class ManufactureDateValidator : ParameterValidator, IValidator
{
    /// <summary>
    /// Validate the luminaire fields and the date of manufacture unless a dynamic date is used
    /// </summary>
    /// <param name="model">Current view model containing the struct limit and other object status data</param>
    public void ValidateModel(OemTraceabilityViewModelData model)
    {
        // Each field is checked on its own, so one failure does not stop the others from getting a
        // status.
        ValidateMinacVoltage(model.LuminaireIdentification);
        ValidateMinacVoltage(model.LuminaireManufacturerName);
        ValidateMinacVoltage(model.LuminaireStyle);

        // A dynamic date is not validated; the field is forced to Ready with no message so an
        // earlier violation does not linger.
        if (!model.UseDynamicDateIndicator.Value)
        {
            ValidateDateOfManufacture(model.LuminaireDateOfManufacture, model.FormatIdentifier.Value);
            return;
        }

        model.LuminaireDateOfManufacture.Status = ParameterStatus.Ready;
        model.LuminaireDateOfManufacture.StatusMessage = string.Empty;
    }
}
