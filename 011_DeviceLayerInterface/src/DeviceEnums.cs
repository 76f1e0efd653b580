namespace DeviceLayerInterface
{
    /// <summary>
    /// Progress of loading a device's values (IDevice.InitStatus).
    /// </summary>
    public enum DeviceInitStatus
    {
        NotSent,
        Busy,
        DbFeaturesCaps,
        Completed
    }

    /// <summary>
    /// Whether the device is supported by the database (IDevice.State).
    /// </summary>
    public enum DeviceState
    {
        Supported,
        NotSupported
    }

    /// <summary>
    /// AOC enabling mode of a device. The capability byte values 0, 1 and 2 are Off, Autonomous and
    /// Manual; those spellings share the values of Disabled, Enabled and EnabledWithWarning.
    /// </summary>
    public enum AocEnablingMode
    {
        Disabled = 0,
        Enabled = 1,
        EnabledWithWarning = 2,
        SecurityMode = 3,
        Off = Disabled,
        Autonomous = Enabled,
        Manual = EnabledWithWarning
    }

    /// <summary>
    /// Default AOC mode of a device.
    /// </summary>
    public enum AocDefaultMode
    {
        UserDefinedCurrent,
        UserDefinedTemperature,
        ReadPowerDown
    }

    /// <summary>
    /// Whether the extended fade time is offered. Capability bit 0 = Hide, 1 = Show.
    /// </summary>
    public enum DynadimExtendedFadeTime
    {
        Hide = 0,
        Show = 1,
        Off = Hide,
        ExtendedFadeTimeNone = Hide,
        Enabled = Show,

        /// <summary>
        /// A scene fade time of 2 s (the scene tables show fade times in seconds).
        /// </summary>
        FadeTime2s = 2
    }

    /// <summary>
    /// How time based dimming is offered. Capability bits: 0 = Show (the user chooses),
    /// 1 = ThreeHundredSecondsMinimum (time based is mandatory), 2 = Hide (time based is blocked).
    /// </summary>
    public enum DynadimTimeBased
    {
        Show = 0,
        ThreeHundredSecondsMinimum = 1,
        Hide = 2,
        Optional = Show,
        Selectable = Show,
        TimeBased = Show,
        TIME_BASED = Show,
        Enable = Show,
        RtcTimeBased = Show,
        MidnightAndCountry = Show,
        Dynadimmer = Show,
        DayLight = Show,
        Enabled = ThreeHundredSecondsMinimum,
        Mandatory = ThreeHundredSecondsMinimum,
        Fixed = ThreeHundredSecondsMinimum,
        Disabled = Hide,
        Blocked = Hide,
        None = Hide
    }

    /// <summary>
    /// Whether tunable white dimming is offered. Capability bit 0 = Hide, 1 = Show.
    /// </summary>
    public enum DynadimTwBased
    {
        Hide = 0,
        Show = 1,
        Off = Hide,
        NotTwBased = Hide,
        Standard = Hide,
        Fixed = Hide,
        Outdoor = Hide,
        Enabled = Show,
        Tw = Show,
        TwBased = Show
    }

    /// <summary>
    /// Unit of the emergency level.
    /// </summary>
    public enum EmergencyLevelUnit
    {
        Arc,
        Percentage
    }
}
