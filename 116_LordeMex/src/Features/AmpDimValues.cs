namespace LordeMex.Features
{
    /// <summary>
    /// The four AmpDim settings an editor shows: below the stop voltage the light stays at the stop
    /// level, above the start voltage at the start level.
    /// </summary>
    public class AmpDimValues
    {
        public AmpDimValues()
        {
        }

        public AmpDimValues(AmpDimValues other)
        {
            StopVoltage = other.StopVoltage;
            StopLevel = other.StopLevel;
            StartVoltage = other.StartVoltage;
            StartLevel = other.StartLevel;
        }

        public int StopVoltage { get; set; }

        public int StopLevel { get; set; }

        public int StartVoltage { get; set; }

        public int StartLevel { get; set; }

        public static bool IsEqual(AmpDimValues first, AmpDimValues second)
        {
            if (first == null || second == null)
            {
                return ReferenceEquals(first, second);
            }

            return first.StopVoltage == second.StopVoltage && first.StopLevel == second.StopLevel
                && first.StartVoltage == second.StartVoltage && first.StartLevel == second.StartLevel;
        }
    }
}
