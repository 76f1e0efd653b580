using System.Collections.Generic;
using System.Linq;

namespace FeatureEnergyMeter
{
    /// <summary>
    /// Class providing the list of energy values for V4
    /// </summary>
    internal class EnergyValueProviderRevision3 : EnergyValueProviderRevision2
    {
        /// <summary>
        /// Creates energy meter values for binding to the view for V4
        /// </summary>
        /// <param name="modelData">Energy meter V4 model data</param>
        /// <returns>Energy meter values for V4</returns>
        internal override List<EnergyMeterValue> BuildValues(EnergyMeterViewModelData modelData)
        {
            // Builds the V3 list, then sets the energy entry back to zero decimals, so V4 shows
            // the same as V1.
            List<EnergyMeterValue> energyMeterValues = base.BuildValues(modelData);

            (energyMeterValues.First(x => x.DisplayName == Strings.LocalizedText11)).DisplayNumberOfDecimalDigits = 0;

            return energyMeterValues;
        }
    }
}
