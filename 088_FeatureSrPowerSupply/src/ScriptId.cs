namespace FeatureSrPowerSupply
{
    /// <summary>
    /// Script ids of the SR power supply plug-in. Each constant holds its own member name as an opaque token.
    /// </summary>
    internal static class ScriptId
    {
        internal const string Read = nameof(Read);
        internal const string Write = nameof(Write);
    }
}
