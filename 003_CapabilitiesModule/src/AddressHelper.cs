/// <summary>
/// Supplies looked-up bank constants and packs a bank and sub-bank into one ushort by shifting the
/// bank left, then adding the sub-bank.
/// </summary>
internal static class AddressHelper
{
    internal static int DefaultBankId => StringResources.GetInt(2);

    internal static int MaxSubBank => StringResources.GetInt(14);

    internal static int ReadBankId => StringResources.GetInt(5);

    internal static ushort ComposeAddress(int memoryBank, int subMemoryBank)
    {
        return (ushort)((memoryBank << StringResources.GetInt(6)) + subMemoryBank);
    }
}
