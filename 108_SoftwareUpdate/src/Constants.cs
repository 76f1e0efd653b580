/// <summary>
/// Lookup of hidden numbers (pass-through: returns its key unchanged).
/// </summary>
internal static class Constants
{
	internal static int of(int key) => key;
}

/// <summary>
/// Lookup of hidden strings (pass-through: returns a token of the method name and the key).
/// </summary>
internal static class ResourceStringTable
{
	internal static string LookupString(int key) => "LookupString" + key;
}
