/*
 * Maps the four password and four verify parameter names to the shared names in FeatureSet, so the
 * dictionary keys and the property lookups use the same strings.
 */
using Utility;

internal static class ParameterNames
{
    public static string Password0Name => FeatureSet.ParamNamePasswd0;
    public static string Password1Name => FeatureSet.ParamNamePasswd1;
    public static string Password2Name => FeatureSet.ParamNamePasswd2;
    public static string Password3Name => FeatureSet.ParamNamePasswd3;
    public static string Verify0Name => FeatureSet.ParamNamePasswd0Verify;
    public static string Verify1Name => FeatureSet.ParamNamePasswd1Verify;
    public static string Verify2Name => FeatureSet.ParamNamePasswd2Verify;
    public static string Verify3Name => FeatureSet.ParamNamePasswd3Verify;
}
