namespace FeatureGenerics.ViewModel
{
    /// <summary>
    /// Status of a parameter's value; Undefined is the default. Spellings that mean the same status
    /// share a value.
    /// </summary>
    public enum ParameterStatus
    {
        Undefined = 0,
        None = Undefined,
        Uninitialized = Undefined,
        Success = 1,
        Valid = Success,
        Ok = Success,
        Normal = Success,
        Correct = Success,
        NoError = Success,
        Error = 2,
        Failed = Error,
        Invalid = Error,
        Incorrect = Error,
        Warning = 3,
        Warn = Warning,
        Unknown,
        NA,
        Empty,
        Mandatory,
        Incoherent,
        LiveUnassociated,
        UserInputError,
        IfYouCanSeeThisProgrammingFailure,
        Infra,
        ConfigurationNotPerformed,
        ConfigurationNotApplicable,
        UnableToRead,
        Ready,
        DUT_DataFormat_Error,
        Corrupted,
        AdditionalInfo,
        Intermediate,
        Configured,
        Violation,
        UnderFlow,
        OverFlow,
        OutOfRange,
        Suggestion,
        Proposed,
        CriticalError,
        Committed,
        Blocked,
        Applied
    }
}
