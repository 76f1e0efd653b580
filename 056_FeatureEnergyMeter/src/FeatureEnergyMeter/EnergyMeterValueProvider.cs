using System.Collections.Generic;

namespace FeatureEnergyMeter
{
    /// <summary>
    /// Class providing the list of energy values
    /// </summary>
    internal abstract class EnergyMeterValueProvider
    {
        /// <summary>
        /// Creates energy meter values for binding to the view
        /// </summary>
        /// <param name="modelData">Energy meter model data</param>
        /// <returns>Energy meter list of values</returns>
        internal abstract List<EnergyMeterValue> BuildValues(EnergyMeterViewModelData modelData);
    }
}
