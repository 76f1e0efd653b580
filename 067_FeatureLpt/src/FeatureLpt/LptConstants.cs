namespace FeatureLpt
{
    /// <summary>
    /// Run states, test results and the number of tests of the built-in test.
    /// </summary>
    public static class LptConstants
    {
        public const int NumberOfTests = 8;

        public enum ExecutionState : byte
        {
            START,
            STOP
        }

        /// <summary>Listed in the order of their display texts (TestResultOption1-4).</summary>
        public enum TestResult : byte
        {
            Clear,
            Error,
            Successful,
            Running
        }
    }

    /// <summary>
    /// Bit masks of the LPT parameters: each value takes a whole byte.
    /// </summary>
    internal enum BitField : ulong
    {
        ExecutionState = 0xFF
    }

    /// <summary>
    /// The model's own rules beyond each parameter's range and allowed values: none are given, so
    /// validating and correcting leave the parameters' own checks as they are.
    /// </summary>
    internal static class ValidationHandlers
    {
        internal static void ValidateModel(FeatureGenerics.ViewModel.FeatureViewModel viewModel)
        {
        }

        internal static void CorrectModel(FeatureGenerics.ViewModel.FeatureViewModel viewModel)
        {
            viewModel.Validate();
        }
    }
}
