namespace FeatureDali102
{
    /// <summary>
    /// Values with a meaning of their own in the DALI 102 model. NotApplicable is the DALI "MASK"
    /// byte (no value); a parameter accepts it beyond its Max.
    /// </summary>
    internal enum ModelValidation : ulong
    {
        NotApplicable = 0xFF
    }

    /// <summary>
    /// Fixed texts of the DALI 102 model.
    /// </summary>
    internal static class StringConstants
    {
        internal const string ViewModelCopyIllegalModelType = "The model to copy from is not a DALI 102 view model.";
    }
}
