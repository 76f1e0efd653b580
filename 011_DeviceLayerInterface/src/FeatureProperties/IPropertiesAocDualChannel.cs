namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// AOC limits for two channels, per channel and for their sum; null means not given.
    /// </summary>
    public interface IPropertiesAocDualChannel
    {
        /// <summary>
        /// Gets or sets the multi channel maximum number of channels.
        /// </summary>
        int? MultiChannelMaxNumberOfChannels { get; set; }
        /// <summary>
        /// Gets or sets the multi channel minimum number of channels. 
        /// </summary>
        int? MultiChannelMinNumberOfChannels { get; set; }

        /// <summary>
        /// The sum limits constrain both channels together as well as each channel on its own.
        /// </summary>
        int? MultiChannelAocMinCurrentSum { get; set; }
        int? MultiChannelAocMaxCurrentSum { get; set; }
        int? MultiChannelAocMinCurrentChannel1 { get; set; }
        int? MultiChannelAocMaxCurrentChannel1 { get; set; }
        int? MultiChannelAocMinCurrentChannel2 { get; set; }
        int? MultiChannelAocMaxCurrentChannel2 { get; set; }
        /// <summary>
        /// Read from the database as an int rather than a bool.
        /// </summary>
        int? MultiChannelAocEnableHide { get; set; }


        /// <summary>
        /// Defaults used for each channel when no value is set on the device.
        /// </summary>
        int? MultiChannelAocDefaultCurrentChannel1 { get; set; }        
        int? MultiChannelAocDefaultCurrentChannel2 { get; set; }
    }
}
