// Stands in for the hidden-value lookup ConfigConstants that TxPowerMemoryBankHandler reads and the first
// commit lacks: a neutral pass-through (number -> its key unchanged), per CONVENTIONS "Hidden strings and values".
internal static class ConfigConstants
{
    internal static int kz(int key) => key;
}
