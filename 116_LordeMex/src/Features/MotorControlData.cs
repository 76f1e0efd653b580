/*
 * Plain holder for motor settings: an enable flag, then range, step and speed values, each grouped
 * with a BorderStatus and a status message. The range and step groups also carry Min and Max
 * companion integers. The class does no checking or linking between properties; every member is an
 * independent auto-property that callers fill and read.
 */
namespace LordeMex.Features
{
    public class MotorControlData
    {
        public bool Enable { get; set; }

        // MinRange
        public int MinRange { get; set; }
        public int MinRangeMin { get; set; }
        public int MinRangeMax { get; set; }
        public BorderStatus MinRangeStatus { get; set; }
        /// <summary>
        /// Unassigned messages stay null and unassigned integers stay 0, so readers should expect
        /// null text before any status is set.
        /// </summary>
        public string MinRangeStatusMessage { get; set; }

        // MaxRange
        public int MaxRange { get; set; }
        public int MaxRangeMin { get; set; }
        public int MaxRangeMax { get; set; }
        public BorderStatus MaxRangeStatus { get; set; }
        public string MaxRangeStatusMessage { get; set; }

        // FullRangeSteps
        public int FullRangeSteps { get; set; }
        public int FullRangeStepsMin { get; set; }
        public int FullRangeStepsMax { get; set; }
        public BorderStatus FullRangeStepsStatus { get; set; }
        public string FullRangeStepsStatusMessage { get; set; }

        // MinSpeed
        public int MinSpeed { get; set; }
        /// <summary>
        /// Unlike the range and step groups, the speed groups have no Min or Max companions, only a
        /// status and message.
        /// </summary>
        public BorderStatus MinSpeedStatus { get; set; }
        public string MinSpeedStatusMessage { get; set; }

        // MaxSpeed
        public int MaxSpeed { get; set; }
        public BorderStatus MaxSpeedStatus { get; set; }
        public string MaxSpeedStatusMessage { get; set; }

        // CurrentSpeed
        public int CurrentSpeed { get; set; }
        public BorderStatus CurrentSpeedStatus { get; set; }
        public string CurrentSpeedStatusMessage { get; set; }
    }
}
