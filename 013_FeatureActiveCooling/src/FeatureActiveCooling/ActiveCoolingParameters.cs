/*
 * Supplies the localized display texts for the active cooling parameters. Each property calls
 * LocalizedTextLookup.my with a fixed id on every get, so the text is looked up again on each
 * access instead of being stored. The names match the schedule and thermistor values used by the
 * fan schedule logic.
 */
namespace FeatureActiveCooling
{
	public static class ActiveCoolingParameters
	{
		/// <summary>
		/// Beta Value
		/// </summary>
		public static string Betavalue { get { return LocalizedTextLookup.my(17178); } }

		/// <summary>
		/// Resistance Value
		/// </summary>
		public static string Resistancevalue { get { return LocalizedTextLookup.my(17175); } }

		public static string Schedule { get { return LocalizedTextLookup.my(17254); } }

		public static string TempValues { get { return LocalizedTextLookup.my(17277); } }

		public static string FanMinLevel { get { return LocalizedTextLookup.my(17218); } }

		public static string FanStartLevel { get { return LocalizedTextLookup.my(17244); } }

		public static string FanMaxLevel { get { return LocalizedTextLookup.my(17324); } }

		public static string RFanStartTemperature { get { return LocalizedTextLookup.my(17342); } }

		public static string RFanMaxTemperature { get { return LocalizedTextLookup.my(17280); } }
	}
}
