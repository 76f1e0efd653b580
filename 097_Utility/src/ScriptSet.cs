namespace Utility
{
    /// <summary>
    /// Script ids of features whose plug-in serves one script per feature version.
    /// </summary>
    public static class ScriptSet
    {
        public static class Owp
        {
            public const string ScriptIdOwpV1 = nameof(ScriptIdOwpV1);
            public const string ScriptIdOwpV2 = nameof(ScriptIdOwpV2);
            public const string ScriptIdOwpV3 = nameof(ScriptIdOwpV3);
            public const string ScriptIdOwpV4 = nameof(ScriptIdOwpV4);
            public const string ScriptIdOwpV5 = nameof(ScriptIdOwpV5);
            public const string ScriptIdOwpV6 = nameof(ScriptIdOwpV6);
            public const string ScriptIdOwpV7 = nameof(ScriptIdOwpV7);
        }
    }
}
