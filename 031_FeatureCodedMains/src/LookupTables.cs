/// <summary>
/// Hidden numbers of the coded-mains feature: a neutral
/// pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class ChangeDetector
{
    internal static int nd(int key)
    {
        return key;
    }
}
