namespace Utility
{
    /// <summary>
    /// Script ids of features whose plug-in serves one script per feature version.
    /// </summary>
    public static class ScriptSet
    {
        public static class Owp
        {
            public const string ScriptIdOwpV1 = "OwpScriptV1";
            public const string ScriptIdOwpV2 = "OwpScriptV2";
            public const string ScriptIdOwpV3 = "OwpScriptV3";
            public const string ScriptIdOwpV4 = "OwpScriptV4";
            public const string ScriptIdOwpV5 = "OwpScriptV5";
            public const string ScriptIdOwpV6 = "OwpScriptV6";
            public const string ScriptIdOwpV7 = "OwpScriptV7";
        }
    }
}
