namespace Traceability
{
    using System;
    using DeviceLayerInterface;

    /// <summary>
    /// Traceability controller interface.
    /// </summary>
    public interface ITraceabilityController
    {
        /// <summary>
        /// Occurs when session with device started.
        /// </summary>
        event System.EventHandler<TraceabilitySessionEventArgs> SessionStarted;

        /// <summary>
        /// Occurs when log entry was read.
        /// </summary>
        event System.EventHandler<FeaturesHandler.TraceabilityEventArgs> LogRead;

        /// <summary>
        /// Gets traceability data.
        /// </summary>
        TraceabilityFormData TraceabilityData { get; }

        /// <summary>
        /// Starts commissioning session
        /// </summary>
        /// <param name="device">Device to be commissioned</param>
        /// <param name="programmerType">Type of session programmer</param>
        /// <param name="verifySessionData">Verifies session data</param>
        void StartSession(IDevice device, TraceabilityProgrammerType programmerType, bool verifySessionData);

        /// <summary>
        /// Reads traceability log entry.
        /// </summary>
        /// <param name="device">Device to be read.</param>
        void ReadTraceabilityLog(IDevice device);
    }

    /// <summary>
    /// Traceability Interface Type
    /// </summary>
    public enum TraceabilityInterfaceType : int
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Dali.
        /// </summary>
        Dali = 1,

        /// <summary>
        /// Simple Set.
        /// </summary>
        SimpleSet = 2,

        /// <summary>
        /// Zig Bee.
        /// </summary>
        ZigBee = 3,

        /// <summary>
        /// Dmx.
        /// </summary>
        Dmx = 4,

        /// <summary>
        /// Art Net.
        /// </summary>
        ArtNet = 5,

        /// <summary>
        /// Coded Mains.
        /// </summary>
        CodedMains = 6,

        /// <summary>
        /// Ip Ethernet.
        /// </summary>
        IpEthernet = 7,

        // Spellings other files use: the same interfaces under other names, then the ones
        // this list lacks (RemoteController last, as the highest id read back from a device).
        Local = Unknown,
        Usb = Dali,
        Ethernet = IpEthernet,
        Com = 8,
        Serial = 9,
        Bluetooth = 10,
        WiFi = 11,
        Custom = 12,
        RemoteController = 13,
    }

    /// <summary>
    /// Traceability Session Mode.
    /// </summary>
    public enum TraceabilitySessionMode : int
    {
        /// <summary>
        /// Write.
        /// </summary>
        Write = 0,

        /// <summary>
        /// Write And Verify.
        /// </summary>
        WriteAndVerify = 1,

        // Spellings other files use for the same modes.
        Default = Write,
        RecordOnly = Write,
        Reverse = WriteAndVerify,
        Verify = WriteAndVerify,
    }

    /// <summary>
    /// Traceability Programmer Type
    /// </summary>
    public enum TraceabilityProgrammerType : int
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Lsc.
        /// </summary>
        Lsc = 1,

        /// <summary>
        /// Multi-One Engineering.
        /// </summary>
        MultiOneEngineering = 2,

        /// <summary>
        /// Multi-One Engineering Scheduler.
        /// </summary>
        MultiOneEngineeringScheduler = 3,

        /// <summary>
        /// Multi-One Workflow Cli.
        /// </summary>
        MultiOneWorkflowCli = 4,

        /// <summary>
        /// Multi One Expert.
        /// </summary>
        MultiOneExpert = 6,

        /// <summary>
        /// Multi One Expert Data Container.
        /// </summary>
        MultiOneExpertDataContainer = 7,

        // Spellings other files use: the same programmers under other names, then the ones this
        // list lacks (Tornado last, as the highest id read back from a device).
        MemoryBank = MultiOneExpertDataContainer,
        TCtCLO = MultiOneEngineering,
        EvdaRiaConnect = 5,
        TornadoArm = 8,
        Tornado = 9,
    }
}
