using System.Collections.Generic;
using System.Linq;

namespace FeatureEnergyMeter
{
    /// <summary>
    /// Class providing the list of energy values for V3
    /// </summary>
    internal class EnergyValueProviderRevision2 : EnergyValueProviderRevision1
    {
        /// <summary>
        /// Creates energy meter values for binding to the view for V3
        /// </summary>
        /// <param name="modelData">Energy meter V3 model data</param>
        /// <returns>Energy meter values for V3</returns>
        internal override List<EnergyMeterValue> BuildValues(EnergyMeterViewModelData modelData)
        {
            // Reuses the V1 list and changes only the decimals of the energy entry to one. First
            // throws when no entry has that display name.
            List<EnergyMeterValue> energyMeterValues = base.BuildValues(modelData);

            (energyMeterValues.First(x => x.DisplayName == Strings.LocalizedText11)).DisplayNumberOfDecimalDigits = 1;

            return energyMeterValues;
        }
    }
}
