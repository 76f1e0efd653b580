/// <summary>
/// Hidden numbers of the FCC RED feature: a neutral
/// pass-through, the key is returned unchanged. Nothing is decoded here.
/// </summary>
internal static class BankConstants
{
    internal static int md(int key)
    {
        return key;
    }
}
