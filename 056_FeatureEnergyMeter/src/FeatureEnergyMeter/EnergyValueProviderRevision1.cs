namespace FeatureEnergyMeter
{
    /// <summary>
    /// Class providing the list of energy values for V2
    /// </summary>
    internal class EnergyValueProviderRevision1 : LegacyEnergyValueProvider
    {
    }
}
