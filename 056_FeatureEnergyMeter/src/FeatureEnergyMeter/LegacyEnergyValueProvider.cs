/*
 * Builds the version 1 rows, which EnergyValueProviderRevision1 inherits unchanged and which
 * EnergyValueProviderRevision2 and EnergyValueProviderRevision3 take as the base list they adjust.
 * It always yields the energy and total energy rows, plus an actual power row when
 * HasActualPowerConsumption is true.
 */
using System.Collections.Generic;
using FeatureGenerics;

namespace FeatureEnergyMeter
{
    /// <summary>
    /// Class providing the list of energy values for V1
    /// </summary>
    internal class LegacyEnergyValueProvider : EnergyMeterValueProvider
    {
        /// <summary>
        /// Creates energy meter values for binding to the view for V1
        /// </summary>
        /// <param name="modelData">Energy meter V1 model data</param>
        /// <returns>Energy meter values for V1</returns>
        internal override List<EnergyMeterValue> BuildValues(EnergyMeterViewModelData modelData)
        {
            List<EnergyMeterValue> energyMeterValues = new List<EnergyMeterValue>();
            {
                // Revision2 and Revision3 find this row with First on DisplayName ==
                // Strings.LocalizedText11 and then change its decimal digits; First throws if no
                // row matches, so renaming this row breaks both.
                EnergyMeterValue energy = new EnergyMeterValue
                {
                    DisplayName = Strings.LocalizedText11,
                    DisplayUnit = modelData.GetEnergyConsumedUnit(),
                    DisplayNumberOfDecimalDigits = 0,
                    DisplayValue = modelData.Energy.Value
                };

                energyMeterValues.Add(energy);
            }
            {
                EnergyMeterValue energyTotal = new EnergyMeterValue
                {
                    DisplayName = Strings.LocalizedText12,
                    DisplayUnit = modelData.GetEnergyConsumedTotalUnit(),
                    DisplayNumberOfDecimalDigits = 0,
                    DisplayValue = modelData.EnergyTotal.Value
                };

                energyMeterValues.Add(energyTotal);
            }
            if (modelData.HasActualPowerConsumption == true)
            {
                // Unlike the energy rows, the unit here is the fixed watts string rather than a
                // value from a model getter, and one decimal digit is shown.
                EnergyMeterValue actualPowerConsumption = new EnergyMeterValue
                {
                    DisplayName = Strings.LocalizedText7,
                    DisplayUnit = FeatureGenericStrings.ViewModel_Watts,
                    DisplayNumberOfDecimalDigits = 1,
                    DisplayValue = modelData.ActualPowerConsumption.Value
                };

                energyMeterValues.Add(actualPowerConsumption);
            }
            return energyMeterValues;
        }
    }
}
