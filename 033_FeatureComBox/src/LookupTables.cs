/// <summary>
/// Hidden numbers of the ComBox feature: a neutral
/// pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class ConfigValues
{
    internal static int mq(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the ComBox feature: a neutral pass-through, returns an opaque token of the
/// method name and the key.
/// </summary>
internal static class ResourceLookup
{
    internal static string mn(int key)
    {
        return "mn" + key;
    }
}

/// <summary>
/// Script ids of the ComBox plug-ins. The constant holds its own member name as an opaque token
/// (a hidden value).
/// </summary>
internal static class ScriptId
{
    internal const string GetCld_ControlOutputMapping = nameof(GetCld_ControlOutputMapping);
}
