/*
 * Holds the fixed key strings that name MTP indoor settings; MTPIndoorSchedule uses several of
 * them both as its child parameter names and as its dictionary keys.
 */
namespace FeatureMtpIndoor
{
    public class MTPIndoorParameters
    {
        public static string Betavalue { get { return "Betavalue"; } }
        public static string Resistancevalue { get { return "Resistancevalue"; } }
        public static string Schedule { get { return "Schedule"; } }
        public static string MinValueDistance { get { return "MinValueDistance"; } }
        public static string HasTurnOffPoint { get { return "HasTurnOffPoint"; } }
        public static string RStartDim { get { return "RStartDim"; } }
        public static string RStopDim { get { return "RStopDim"; } }
        public static string RTurnOff { get { return "RTurnOff"; } }

        public static string DimLevel { get { return "DimLevel"; } }
        /// <summary>
        /// The returned key text differs from the property name here, so anything matching stored
        /// data must use "LEDLightEngines", not the property name.
        /// </summary>
        public static string LedLightEnginesEnabled { get { return "LEDLightEngines"; } }

        public static string SelectedResistance { get { return "SelectedResistance"; } }
    }
}
