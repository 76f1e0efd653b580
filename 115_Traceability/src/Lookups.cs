/// <summary>
/// Lookup of hidden numbers (pass-through: returns its key unchanged).
/// </summary>
internal static class ConstantTable
{
    internal static int GetInt(int key) => key;
}

/// <summary>
/// Lookup of hidden strings (pass-through: returns a token of the method name and the key).
/// </summary>
internal static class StringTable
{
    internal static string lu(int key) => "lu" + key;
}
