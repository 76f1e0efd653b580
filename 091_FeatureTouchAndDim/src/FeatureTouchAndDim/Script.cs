namespace FeatureTouchAndDim
{
    /// <summary>
    /// Script ids of the Touch and Dim plug-in (versions 1-4 of its script). Each constant holds its own member
    /// name as an opaque token.
    /// </summary>
    internal static class Script
    {
        internal const string GetAddress = nameof(GetAddress);
        internal const string GetFromDevice = nameof(GetFromDevice);
        internal const string SetToDevice = nameof(SetToDevice);
        internal const string Test = nameof(Test);
    }
}
