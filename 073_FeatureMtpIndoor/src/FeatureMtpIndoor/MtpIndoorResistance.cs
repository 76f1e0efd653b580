/*
 * A plain data holder for one NTC option: its name, beta value, resistance value, series resistor
 * and a read-only flag. Every value except ReadOnly can change after construction; ReadOnly is set
 * only by the constructor.
 */
namespace FeatureMtpIndoor
{
    public class MtpIndoorResistance
    {
        public MtpIndoorResistance(MTPIndoorViewModelData.NtcOptions name, int betaValue, int resistanceValue, int seriesResistor, bool readOnly)
        {
            Name = name;
            BetaValue = betaValue;
            ResistanceValue = resistanceValue;
            SeriesResistor = seriesResistor;
            ReadOnly = readOnly;
        }

        public MTPIndoorViewModelData.NtcOptions Name { get; set; }
        public int BetaValue { get; set; }
        public int ResistanceValue { get; set; }
        public int SeriesResistor { get; set; }
        public bool ReadOnly { get; private set; }
    }
}
