/*
 * One dim level's PWM calibration: its level, its average duty cycle, and five offset groups named
 * by source level, found by DimLevel when mapping.
 */
namespace FeaturesHandler.FileHandler {
    public class ConfigData {
        public byte DimLevel { get; set; }

        public ushort DutyCycleAvg { get; set; }

        public PwmOffsetFrom PwmOffsetFromM1 { get; set; }

        public PwmOffsetFrom PwmOffsetFromMh { get; set; }

        public PwmOffsetFrom PwmOffsetFromPz { get; set; }

        public PwmOffsetFrom PwmOffsetFromPh { get; set; }

        public PwmOffsetFrom PwmOffsetFromP1 { get; set; }
    }
}
