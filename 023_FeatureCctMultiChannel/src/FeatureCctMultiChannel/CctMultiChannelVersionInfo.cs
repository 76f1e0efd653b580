namespace FeatureCctMultiChannel
{
    /// <summary>
    /// Names this plug-in in messages: its assembly name.
    /// </summary>
    internal static class CctMultiChannelVersionInfo
    {
        internal static string AssemblyName => typeof(CctMultiChannelVersionInfo).Assembly.GetName().Name;
    }

    /// <summary>
    /// Script ids of the CCT multi channel feature (opaque ids holding their own names).
    /// </summary>
    internal static class ScriptMappingValue
    {
        internal static class CctMultiChannelParameters
        {
            internal const string DefaultScriptID = "DefaultScriptID";
            internal const string NumberOfCurvesScriptID = "NumberOfCurvesScriptID";
        }
    }
}
