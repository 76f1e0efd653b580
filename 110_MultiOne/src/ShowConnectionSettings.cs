using System.Xml.Serialization;

namespace MultiOne
{
    /// <summary>
    /// The setting to set when the connection settings should be shown on start-up
    /// </summary>
    public enum ShowConnectionSettings
    {
        /// <summary>
        /// show the dialog only when no connection can be made to PC-Tool 4.0 interface
        /// </summary>
        OnlyWhenNoInterface,

        /// <summary>
        /// Always show the connection settings dialog at start-up
        /// </summary>
        [XmlEnum(Name = "true")]
        AlwaysOnStartUp,

        /// <summary>
        /// Never show the connection settings dialog at start-up
        /// </summary>
        [XmlEnum(Name = "false")]
        NeverOnStartUp,

        OnWarningFunctional,

        NoInterface = OnlyWhenNoInterface,
        Always = AlwaysOnStartUp,
        Never = NeverOnStartUp
    }
}
