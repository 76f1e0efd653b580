// Hidden-value lookup classes (ProtocolConstants.nk/Get,
// FormatStrings.nh, ViewModelConstants.TouchAndDim.*): neutral pass-throughs
// (number -> key unchanged; string -> method name + key; a named constant -> its own member name).
internal static class ProtocolConstants
{
    internal static int nk(int key) => key;

    internal static int Get(int key) => key;
}

internal static class FormatStrings
{
    internal static string nh(int key) => "nh" + key;
}

internal static class ViewModelConstants
{
    internal static class TouchAndDim
    {
        internal const string BrownOutLevelId = nameof(BrownOutLevelId);
        internal const string UseLastKnownLevelId = nameof(UseLastKnownLevelId);
        internal const string IgnoreToggleLimitsId = nameof(IgnoreToggleLimitsId);
        internal const string PowerOnCCTId = nameof(PowerOnCCTId);
        internal const string TouchDimTWEnabledId = nameof(TouchDimTWEnabledId);
    }
}
