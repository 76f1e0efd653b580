// Hidden-value lookups of this folder: neutral pass-throughs. A number lookup returns its key
// unchanged; a string lookup returns an opaque token made of its method name and key. Nothing is
// decoded here.
internal static class StringResources
{
    internal static int GetInt(int key) => key;

    internal static int GetInt32(int key) => key;

    internal static int GetString(int key) => key;

    internal static int ParseByteToInt(int key) => key;

    internal static int aas(int key) => key;
}

internal static class ResourceStrings
{
    internal static string aap(int key) => "aap" + key;
}

internal static class Numbers
{
    internal static int Value(int key) => key;
}

/// <summary>
/// Length of a device variable read (MemoryBankVersionsReader keeps the first byte only).
/// </summary>
internal enum DeviceVariableId
{
    DEVICE_VARIABLE_VALUE = 1,
}
