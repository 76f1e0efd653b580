/// <summary>
/// Hidden numbers of the DALI power supply feature (CONVENTIONS "Hidden strings and values"): a
/// neutral pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class ValueLookup
{
    internal static int kp(int key)
    {
        return key;
    }
}
