// Lookups through which the LumiStep code reads some of its own numbers and strings. The values
// are hidden from a reader: these pass-throughs return a number's key unchanged and, for a string,
// an opaque token made of the method name and the key.
internal static class StringTable
{
    internal static string ok(int key) => nameof(ok) + key;
}

internal static class AddressConstants
{
    internal static int oo(int key) => key;

    internal static int Get(int key) => key;
}

/// <summary>
/// Name of the Scenes table's third column (LumiStepScriptBase), which tells whether the read
/// schedule matches a LumiStep configuration.
/// </summary>
internal static class AlarmNodeDefaultData
{
    internal static string IoState => StringTable.ok(20784);
}
