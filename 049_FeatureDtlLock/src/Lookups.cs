/// <summary>
/// Hidden numbers of the DTL lock feature: a neutral pass-through, the key is returned unchanged.
/// </summary>
internal static class ConstantTable
{
    internal static int lj(int key)
    {
        return key;
    }
}

/// <summary>
/// Script ids the DTL lock plug-in serves.
/// </summary>
internal static class AppConstants
{
    internal const string DTLLockFeatureScriptFooValue = "DTLLockFeatureScriptFooValue";
}

/// <summary>
/// Parameter masks by privilege: Service keeps the Parameter default mask (all bits of a 16-bit value).
/// </summary>
internal static class PasswordPrivileges
{
    internal const ulong Service = 0xFFFF;
}
