namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// CLO limits for a multi-channel device.
    /// </summary>
    public interface IPropertiesCloMultiChannel
    {
        /// <summary>
        /// Null means the database gives no value.
        /// </summary>
        int? BurninHoursClipInterval { get; set; }
        /// <summary>
        /// Null means the database gives no maximum power level.
        /// </summary>
        int? MaxPowerLevel { get; set; }
        /// <summary>
        /// Gets or sets the multi channel maximum number of channels.
        /// </summary>
        int? MultiChannelMaxNumberOfChannels { get; set; }
        /// <summary>
        /// Gets or sets the multi channel minimum number of channels.
        /// </summary>
        int? MultiChannelMinNumberOfChannels { get; set; }
    }
}
