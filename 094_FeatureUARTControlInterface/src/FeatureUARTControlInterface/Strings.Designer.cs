// Designer-style strings of FeatureUARTControlInterface.
namespace FeatureUARTControlInterface
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureUARTControlInterface.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Channel
        /// </summary>
        internal static string Channel
        {
            get { return ResourceManager.GetString("Channel", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The channel address is out of range.
        /// </summary>
        internal static string ChannelAddress_ValueErrorInfraMessage
        {
            get { return ResourceManager.GetString("ChannelAddress_ValueErrorInfraMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The control protocol is out of range.
        /// </summary>
        internal static string ControlProtocol_ValueOutofRange_InfraMessage
        {
            get { return ResourceManager.GetString("ControlProtocol_ValueOutofRange_InfraMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The failure detection timeout is out of range.
        /// </summary>
        internal static string FailureDetectionTimeout_ValueOutofRange_InfraMessage
        {
            get { return ResourceManager.GetString("FailureDetectionTimeout_ValueOutofRange_InfraMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The number of active channels is out of range.
        /// </summary>
        internal static string NumberOfActiveChannels_OutOfRange_InfraMessage
        {
            get { return ResourceManager.GetString("NumberOfActiveChannels_OutOfRange_InfraMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The power-on level is out of range.
        /// </summary>
        internal static string PowerOnLevel_ValueErrorInfraMessage
        {
            get { return ResourceManager.GetString("PowerOnLevel_ValueErrorInfraMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The slave address is out of range.
        /// </summary>
        internal static string SlaveAddress_ValueOutofRange_InfraMessage
        {
            get { return ResourceManager.GetString("SlaveAddress_ValueOutofRange_InfraMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The system failure level is out of range.
        /// </summary>
        internal static string SystemFailureLevel_ValueErrrorInfraMessage
        {
            get { return ResourceManager.GetString("SystemFailureLevel_ValueErrrorInfraMessage", resourceCulture); }
        }

    }
}
