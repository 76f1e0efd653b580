using System;

namespace FeatureEnergyMeter
{
	/// <summary>
	/// Provides the list of energy values based on the Feature Version.
	/// </summary>
	internal static class EnergyMeterValueProviderFactory
	{
		#region Internal Methods

		/// <summary>
		/// Handles the retrieval and creation of energy meter values based on the Feature Version.
		/// </summary>
		/// <param name="featureVersion">The version of the Feature.</param>
		/// <returns>The initialized EnergyMeterValueProvider class.</returns>
		internal static EnergyMeterValueProvider Create(int featureVersion)
		{
			// Versions 5 and above, and also zero and negative values, all get the apparent-energy
			// provider; each case builds a new provider, so no state is shared between calls.
			switch (featureVersion)
			{
				case 1: { return new LegacyEnergyValueProvider(); }
				case 2: { return new EnergyValueProviderRevision1(); }
				case 3: { return new EnergyValueProviderRevision2(); }
				case 4: { return new EnergyValueProviderRevision3(); }
				case 5: { return new ApparentEnergyValueProvider(); }
				default: { return new ApparentEnergyValueProvider(); }
			}
		}

		#endregion
	}
}
