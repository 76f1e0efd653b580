/// <summary>
/// Hidden-value table of the state machines (activity ids, resource names): a neutral pass-through,
/// each key gives the opaque token of the method name and the key.
/// </summary>
internal static class StringLookup
{
    public static string kq(int key)
    {
        return "kq" + key;
    }
}
