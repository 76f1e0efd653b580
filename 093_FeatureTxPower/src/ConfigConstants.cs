// Hidden-value lookup ConfigConstants that TxPowerMemoryBankHandler reads:
// a neutral pass-through (number -> its key unchanged).
internal static class ConfigConstants
{
    internal static int kz(int key) => key;
}
