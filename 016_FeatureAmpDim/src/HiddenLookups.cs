// Neutral pass-throughs for the hidden lookups this folder calls: a number lookup
// returns its key unchanged.
internal static class DeviceConstants
{
    internal static int mr(int key)
    {
        return key;
    }
}

internal static class bl
{
    internal static int cu(int key)
    {
        return key;
    }
}
