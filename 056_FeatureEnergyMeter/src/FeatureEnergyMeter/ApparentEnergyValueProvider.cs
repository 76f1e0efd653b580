/*
 * Builds the display rows for feature version 5 and up, which EnergyMeterValueProviderFactory also
 * returns for any unknown version. Each row takes its name from Strings, its unit from a getter on
 * the model data and its value from the matching consumption property, always with zero decimal
 * digits. The active power row is optional and is added only when HasActualPowerConsumption is
 * true. The three load-side rows are checked against a byte-width ceiling; when a value is above
 * it, the row keeps its name but loses its unit and value.
 */
using System.Collections.Generic;

namespace FeatureEnergyMeter
{
	/// <summary>
	/// Class providing the list of energy values for V5
	/// </summary>
	internal class ApparentEnergyValueProvider : EnergyMeterValueProvider
	{
		/// <summary>
		/// Ceiling for load-side active power: uint.MaxValue - 2 is 4294967293, so a reading of
		/// 4294967294 or 4294967295 is blanked while 4294967293 still shows.
		/// </summary>
		private const ulong FOUR_BYTE_MAX_RANGE = uint.MaxValue - 2;
		/// <summary>
		/// Ceiling for both load-side energy rows: 0xFFFFFFFFFFFD still shows, while 0xFFFFFFFFFFFE
		/// or anything larger is blanked.
		/// </summary>
		private const ulong SIX_BYTE_MAX_RANGE = 0xFFFFFFFFFFFD;

		/// <summary>
		/// Creates energy meter values for binding to the view for V5
		/// </summary>
		/// <param name="modelData">Energy meter V5 model data</param>
		/// <returns>Energy meter values for V5</returns>
		internal override List<EnergyMeterValue> BuildValues(EnergyMeterViewModelData modelData)
		{
			// Rows appear in the order they are added: active energy, its resettable twin, the
			// optional active power row, the three apparent rows, then the three load-side rows.
			List<EnergyMeterValue> energyMeterValues = new List<EnergyMeterValue>();

			EnergyMeterValue activeEnergy = new EnergyMeterValue
			{
				DisplayName = Strings.LocalizedText3,
				DisplayUnit = modelData.GetActiveEnergyUnit(),
				DisplayNumberOfDecimalDigits = 0,
				DisplayValue = modelData.ActiveEnergyConsumption.Value
			};
			energyMeterValues.Add(activeEnergy);
			EnergyMeterValue activeEnergyResettable = new EnergyMeterValue
			{
				DisplayName = Strings.LocalizedText4,
				DisplayUnit = modelData.GetActiveEnergyResettableUnit(),
				DisplayNumberOfDecimalDigits = 0,
				DisplayValue = modelData.ActiveEnergyResettableConsumption.Value
			};
			energyMeterValues.Add(activeEnergyResettable);
			// When the flag is false the active power row is left out, so every later row sits one
			// position earlier in the list.
			if (modelData.HasActualPowerConsumption)
			{
				EnergyMeterValue activePower = new EnergyMeterValue
				{
					DisplayName = Strings.LocalizedText6,
					DisplayUnit = modelData.GetActivePowerUnit(),
					DisplayNumberOfDecimalDigits = 0,
					DisplayValue = modelData.ActivePowerConsumption.Value
				};
				energyMeterValues.Add(activePower);
			}
			EnergyMeterValue apparentEnergy = new EnergyMeterValue
			{
				DisplayName = Strings.LocalizedText8,
				DisplayUnit = modelData.GetApparentEnergyUnit(),
				DisplayNumberOfDecimalDigits = 0,
				DisplayValue = modelData.ApparentEnergyConsumption.Value
			};
			energyMeterValues.Add(apparentEnergy);
			EnergyMeterValue apparentEnergyResettable = new EnergyMeterValue
			{
				DisplayName = Strings.LocalizedText9,
				DisplayUnit = modelData.GetApparentEnergyResettableUnit(),
				DisplayNumberOfDecimalDigits = 0,
				DisplayValue = modelData.ApparentEnergyResettableConsumption.Value
			};
			energyMeterValues.Add(apparentEnergyResettable);
			EnergyMeterValue apparentPower = new EnergyMeterValue
			{
				DisplayName = Strings.LocalizedText10,
				DisplayUnit = modelData.GetApparentPowerUnit(),
				DisplayNumberOfDecimalDigits = 0,
				DisplayValue = modelData.ApparentPowerConsumption.Value
			};
			energyMeterValues.Add(apparentPower);
			EnergyMeterValue activeEnergyLoadside = new EnergyMeterValue
			{
				DisplayName = Strings.LocalizedText1,
				DisplayUnit = modelData.GetActiveEnergyLoadsideUnit(),
				DisplayNumberOfDecimalDigits = 0,
				DisplayValue = modelData.ActiveEnergyLoadsideConsumption.Value
			};
			// Blanking clears the unit and value but the row is still added, so the list keeps its
			// length and the name stays visible.
			if (activeEnergyLoadside.DisplayValue > SIX_BYTE_MAX_RANGE)
			{
				activeEnergyLoadside.DisplayUnit = string.Empty;
				activeEnergyLoadside.DisplayValue = null;
			}
			energyMeterValues.Add(activeEnergyLoadside);
			EnergyMeterValue activeEnergyLoadsideResettable = new EnergyMeterValue
			{
				DisplayName = Strings.LocalizedText2,
				DisplayUnit = modelData.GetActiveEnergyLoadsideResettableUnit(),
				DisplayNumberOfDecimalDigits = 0,
				DisplayValue = modelData.ActiveEnergyLoadsideResettableConsumption.Value
			};
			// Resettable load-side energy uses the same six-byte blanking rule.
			if (activeEnergyLoadsideResettable.DisplayValue > SIX_BYTE_MAX_RANGE)
			{
				activeEnergyLoadsideResettable.DisplayUnit = string.Empty;
				activeEnergyLoadsideResettable.DisplayValue = null;
			}
			energyMeterValues.Add(activeEnergyLoadsideResettable);
			EnergyMeterValue activePowerLoadside = new EnergyMeterValue
			{
				DisplayName = Strings.LocalizedText5,
				DisplayUnit = modelData.GetActivePowerLoadsideUnit(),
				DisplayNumberOfDecimalDigits = 0,
				DisplayValue = modelData.ActivePowerLoadsideConsumption.Value
			};
			// Load-side power uses the narrower four-byte ceiling instead of the six-byte one used
			// for the two load-side energy rows.
			if (activePowerLoadside.DisplayValue > FOUR_BYTE_MAX_RANGE)
			{
				activePowerLoadside.DisplayUnit = string.Empty;
				activePowerLoadside.DisplayValue = null;
			}
			energyMeterValues.Add(activePowerLoadside);
			return energyMeterValues;
		}
	}
}
