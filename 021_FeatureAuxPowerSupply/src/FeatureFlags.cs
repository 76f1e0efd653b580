// Neutral pass-through for the hidden constant lookup AuxPowerSupplyBankHandler calls:
// a number lookup returns its key unchanged.
internal static class FeatureFlags
{
    internal static int GetConstant(int key)
    {
        return key;
    }
}
