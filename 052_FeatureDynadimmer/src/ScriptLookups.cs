using FeatureGenerics;
using Utility;

/// <summary>
/// Script ids the Dynadimmer plug-ins serve (the id a device's capabilities name for the feature).
/// </summary>
internal static class S
{
    internal const string DynadimSpecify = "DynadimSpecify";
    internal const string DynadimSpecifyCct = "DynadimSpecifyCct";
    internal const string DynadimAlogrithm = "DynadimAlogrithm";
    internal const string DynadimAlogrithmCct = "DynadimAlogrithmCct";
    internal const string DynadimLedAlgorithm = "DynadimLedAlgorithm";
}

/// <summary>
/// Column names of the script's tables: the names the data handlers read them under.
/// </summary>
internal static class FeatureParameters
{
    internal static string DimLevel => "DimLevel";
    internal static string Hour => "TimeH";
    internal static string Minute => "TimeM";
    internal static string Fade => "FadeTimeS";
    internal static string ConfigurationValid => "StepValid";
    internal static string MinDimLevel => FeatureSet.Dynadim.MinDimLevel;
    internal static string MidnightLine => FeatureSet.Dynadim.MidnightLine;
    internal static string NumberOfScenes => FeatureSet.Dynadim.NumberOfScenes;
}

/// <summary>
/// Bounds the script checks before it queues a write; the same bounds the view model gives its
/// parameters.
/// </summary>
internal static class FeatureValueValidator
{
    internal static int GetMidnightLineMinValue()
    {
        return ConstantTable.vc(84);
    }

    internal static int GetMidnightLineMaxValue()
    {
        return ConstantTable.vc(85);
    }

    internal static string Range(int min, int max)
    {
        return string.Format("{0}-{1}", min, max);
    }
}

/// <summary>
/// Names the CCT scenes script uses for its extra column and in its range messages.
/// </summary>
internal static class AgentStrings
{
    internal static string IsConfigurationValid => "IsConfigurationValid";
    internal static string Script_Minutes => "Minutes";
    internal static string Script_Hours => "Hours";
    internal static string Script_DimLevel => "Dim level";
    internal static string Script_Fade => "Fade";
}
