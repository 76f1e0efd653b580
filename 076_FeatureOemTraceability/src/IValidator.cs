using FeatureOemTraceability;

/// <summary>
/// A format's checks on the traceability model, as ValidatorFactory hands them out and
/// ValidationHelpers.ValidateByFormat runs them.
/// </summary>
internal interface IValidator
{
    void ValidateModel(OemTraceabilityViewModelData model);
}
