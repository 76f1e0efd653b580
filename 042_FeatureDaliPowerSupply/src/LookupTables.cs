/// <summary>
/// Hidden numbers of the DALI power supply feature: a
/// neutral pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class ValueLookup
{
    internal static int kp(int key)
    {
        return key;
    }
}
