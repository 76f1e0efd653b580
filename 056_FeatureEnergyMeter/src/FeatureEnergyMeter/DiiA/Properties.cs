namespace FeatureEnergyMeter.DiiA
{
    /// <summary>
    /// Names of the DiiA energy view model's properties, raised in PropertyChanged.
    /// </summary>
    internal static class Properties
    {
        internal const string EnergyMeterValues = nameof(DiiAEnergyViewModel.Values);
    }
}
