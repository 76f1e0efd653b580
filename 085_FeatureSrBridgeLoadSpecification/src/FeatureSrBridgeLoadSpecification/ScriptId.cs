namespace FeatureSrBridgeLoadSpecification
{
    /// <summary>
    /// Script ids of the bridge load specification plug-in. Each constant holds its own member name as an
    /// opaque token.
    /// </summary>
    internal static class ScriptId
    {
        internal const string MarshallingTableExtractionScriptId = nameof(MarshallingTableExtractionScriptId);
        internal const string MarshallingTableCreationScriptId = nameof(MarshallingTableCreationScriptId);
    }
}
