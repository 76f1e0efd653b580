// Hidden-value lookup (neutral pass-through, no decoding):
// a string lookup returns a token made of its method name and key.
internal static class ScriptIdStrings
{
    public static string po(int key) => "po" + key;
}

/// <summary>Sizes of the OWP view model's parameters (each password part is one byte).</summary>
internal static class ParameterSet
{
    public const ulong ParameterSize = byte.MaxValue;
}
