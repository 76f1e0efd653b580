/// <summary>
/// Hidden numbers of the ActiLume feature: a neutral pass-through, the key is returned unchanged.
/// </summary>
internal static class ConstantTable
{
    internal static int arr(int key)
    {
        return key;
    }

    internal static int Get(int key)
    {
        return key;
    }
}

/// <summary>
/// Hidden strings of the ActiLume feature: a neutral pass-through, returns an opaque token of the
/// method name and the key.
/// </summary>
internal static class StringTable
{
    internal static string Get(int key)
    {
        return "Get" + key;
    }
}

/// <summary>
/// Small numbers the ActiLume scripts count and index with, named by their value.
/// </summary>
internal static class NumericConstants
{
    internal const int ZERO = 0;
    internal const int ONE = 1;
    internal const int TWO = 2;
    internal const int FOUR = 4;
}
