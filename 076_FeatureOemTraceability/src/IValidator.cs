using FeatureOemTraceability;

/// <summary>
/// A format's checks on the traceability model, as ValidatorFactory hands them out and
/// ValidationHelpers.ValidateByFormat runs them (missing in the first commit).
/// </summary>
internal interface IValidator
{
    void ValidateModel(OemTraceabilityViewModelData model);
}
