namespace FeatureSrPowerSupply
{
    /// <summary>
    /// Script ids of the SR power supply plug-in. Each constant holds its own member name as an opaque token
    /// (CONVENTIONS "Hidden strings and values").
    /// </summary>
    internal static class ScriptId
    {
        internal const string Read = nameof(Read);
        internal const string Write = nameof(Write);
    }
}
