/*
 * Defines two integer holders: ControlDevice with six values, and DaliCommands, which extends
 * Commands with a command table, a LightControl and many integer values. Neither DaliCommands
 * constructor fills those integers, so they stay zero until a caller sets them.
 */
using System.Data;


namespace CommLayerInterface
{
    public class ControlDevice
    {
        public int Rest { get; set; }
        public int Inhibit { get; set; }
        public int ReLight { get; set; }
        public int StartFunctionTest { get; set; }
        public int StartDurationTest { get; set; }
        public int StopTest { get; set; }
    }
    
    public class DaliCommands : Commands
    {
        /// <summary>
        /// Passes the given table to the base constructor and creates a LightControl, so
        /// LightControl is never null after either constructor.
        /// </summary>
        public  DaliCommands (DataTable commands) : base (commands)
        {
            LightControl = new LightControl();
        }

        /// <summary>
        /// Creates an empty table for CommandsTable instead of leaving it unset, plus its own
        /// LightControl.
        /// </summary>
        public DaliCommands()
        {
            CommandsTable = new DataTable();
            LightControl = new LightControl();
        }

        public int GetDtr { get; set; }
        public int GetDtr1 { get; set; }
        public int GetDtr2 { get; set; }
        public int SetDtr { get; set; }
        public int SetDtr1 { get; set; }
        public int SetDtr2 { get; set; }
        public int DtrToMaxLevel { get; set; }
        public int DtrToMinLevel { get; set; }
        public int DtrToPowerOnLevel { get; set; }
        public int DtrToFadeTime { get; set; }
        public int DtrToFadeRate { get; set; }
        public int DtrToSystemFailLevel { get; set; }
        public int ActualLevelToDtr { get; set; }
        public int Reset { get; set; }
        public int StepUp { get; set; }
        public int StepDown { get; set; }
        public int ProlongTime { get; set; }
        public int FunctionTestInterval { get; set; }
        public int DurationTestInterval { get; set; }
        public int TestDelayTimeHigh { get; set; }
        public int TestDelayTimeLow { get; set; }
        public int TestExecTimeout { get; set; }
    }
}
