/*
 * Five signed offsets from one source level to the targets M1, Mh, Pz, Ph and P1.
 */
namespace FeaturesHandler.FileHandler {

    public class PwmOffsetFrom {
        public short PwmOffsetToM1 { get; set; }

        public short PwmOffsetToMh { get; set; }

        public short PwmOffsetToPz { get; set; }

        public short PwmOffsetToPh { get; set; }

        public short PwmOffsetToP1 { get; set; }
    }
}
