namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// Minimum and Maximum for threshold cannot be handled by the param constraint.
    /// </summary>
    public interface IPropertiesTunableWhite
    {
        /// <summary>
        /// The Tunable white threshold minimum aoc
        /// </summary>
        ushort? CctMinimumAoc { get; set; }

        /// <summary>
        /// The Tunable white threshold maximum aoc
        /// </summary>
        ushort? CctMaximumAoc { get; set; }

        /// <summary>
        /// The Tunable white cct light output control options
        /// </summary>
        byte? CctLightOutputControlOptions { get; set; }

        /// <summary>
        /// The cool x
        /// </summary>
        ushort? CoolX { get; set; }

        /// <summary>
        /// The cool y.
        /// </summary>
        ushort? CoolY { get; set; }

        /// <summary>
        /// From DefaultCTMaxStepValue in the databse. The max Tc step value
        /// </summary>
        int? TcPhysicalCoolest { get; set; }

        /// <summary>
        /// The cool rated lm
        /// </summary>
        int? CoolRatedLm { get; set; }

        /// <summary>
        /// The cool rated current
        /// </summary>
        int? CoolRatedCurrent { get; set; }

        /// <summary>
        /// The warm x
        /// </summary>
        ushort? WarmX { get; set; }

        /// <summary>
        /// The warm y
        /// </summary>
        ushort? WarmY { get; set; }

        /// <summary>
        /// From DefaultCTMinStepValue in the databse. The min Tc step value
        /// </summary>
        int? TcPhysicalWarmest { get; set; }

        /// <summary>
        /// The warm rated lm
        /// </summary>
        int? WarmRatedLm { get; set; }

        /// <summary>
        /// The warm rated current
        /// </summary>
        int? WarmRatedCurrent { get; set; }

        /// <summary>
        /// The Tunable white power on tc
        /// </summary>
        ushort? PowerOnTc { get; set; }

        /// <summary>
        /// The Tunable white cool aoc
        /// </summary>
        ushort? CoolAoc { get; set; }

        /// <summary>
        /// The Tunable white warm aoc
        /// </summary>
        ushort? WarmAoc { get; set; }

        /// <summary>
        /// The Tunable white system failure tc
        /// </summary>
        ushort? SystemFailureTc { get; set; }

        /// <summary>
        /// The Tunable white light output over tc
        /// </summary>
        byte? LightOutputOverTc { get; set; }

        /// <summary>
        /// The Tunable white FlexTune properties
        /// </summary>
        int? FlexTuneProperties { get; set; }

        /// <summary>
        /// Touch and dim option for tunable white; null means the database does not say.
        /// </summary>
        bool? TouchDimTWEnabled { get; set; }
    }
}
