/*
 * Constant strings for a PWM configuration feature: identifier and display names, plus names for
 * duty-cycle and offset value sets, reference voltage and calibrated LED current. It also names
 * the CRCs, per-step offsets and duty cycles, and five named offset points.
 */
namespace Utility
{
    public class CodedLightPwmFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "9122423424697156540";
        public string LongName => "PWM Configuration";
        public string ShortName => "PwmConfig";
        public string PwmDutyCycleValues => "PwmDutyCycleValues";
        /// <summary>
        /// Ten offset names cover 10 to 100 percent in steps of 10; for example,
        /// PwmOffsets30Percent returns "pwmOffsets30Percent", whose first letter is lower case.
        /// </summary>
        public string PwmOffsets10Percent => "pwmOffsets10Percent";
        public string PwmOffsets20Percent => "pwmOffsets20Percent";
        public string PwmOffsets30Percent => "pwmOffsets30Percent";
        public string PwmOffsets40Percent => "pwmOffsets40Percent";
        public string PwmOffsets50Percent => "pwmOffsets50Percent";
        public string PwmOffsets60Percent => "pwmOffsets60Percent";
        public string PwmOffsets70Percent => "pwmOffsets70Percent";
        public string PwmOffsets80Percent => "pwmOffsets80Percent";
        public string PwmOffsets90Percent => "pwmOffsets90Percent";
        public string PwmOffsets100Percent => "pwmOffsets100Percent";
        public string PwmOffsetsValues => "PwmOffsetsValues";
        public string ReferenceVoltage => "ReferenceVoltage";
        public string CalibratedLedCurrent => "CalibratedLedCurrent";
        public string ConfigurationCrc => "ConfigurationCrc";
        /// <summary>
        /// The two CRC names split the ten steps at 50 percent: "10To50Crc" and "60To100Crc". Each
        /// literal starts with a digit and drops the Offset prefix of its property name.
        /// </summary>
        public string Offset10To50Crc => "10To50Crc";
        public string Offset60To100Crc => "60To100Crc";
        /// <summary>
        /// The property names say DutyCycle, but the literals read "pwmDutyCycles", plural with a
        /// lower-case first letter, for the same ten steps from 10 to 100 percent.
        /// </summary>
        public string DutyCycle10Percent => "pwmDutyCycles10Percent";
        public string DutyCycle20Percent => "pwmDutyCycles20Percent";
        public string DutyCycle30Percent => "pwmDutyCycles30Percent";
        public string DutyCycle40Percent => "pwmDutyCycles40Percent";
        public string DutyCycle50Percent => "pwmDutyCycles50Percent";
        public string DutyCycle60Percent => "pwmDutyCycles60Percent";
        public string DutyCycle70Percent => "pwmDutyCycles70Percent";
        public string DutyCycle80Percent => "pwmDutyCycles80Percent";
        public string DutyCycle90Percent => "pwmDutyCycles90Percent";
        public string DutyCycle100Percent => "pwmDutyCycles100Percent";
        /// <summary>
        /// Five offset points in order: MinusOne, MinusH, Zero, PlusH, PlusOne; each literal equals
        /// its property name.
        /// </summary>
        public string PwmOffsetMinusOne => "PwmOffsetMinusOne";
        public string PwmOffsetMinusH => "PwmOffsetMinusH";
        public string PwmOffsetZero => "PwmOffsetZero";
        public string PwmOffsetPlusH => "PwmOffsetPlusH";
        public string PwmOffsetPlusOne => "PwmOffsetPlusOne";
        #endregion
    }
}
