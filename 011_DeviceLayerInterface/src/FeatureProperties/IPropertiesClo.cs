namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// Limits and device type flags for CLO taken from the database.
    /// </summary>
    public interface IPropertiesClo
    {
        /// <summary>
        /// Gets or sets the burnin hours clip interval.
        /// </summary>
        /// <value>
        /// The burnin hours clip interval.
        /// </value>
        int? BurninHoursClipInterval { get; set; }
        
        /// <summary>
        /// Null means the database gives no maximum power level.
        /// </summary>
        int? MaxPowerLevel { get; set; }        
        /// <summary>
        /// The type flags below are plain bools and default to false when the database sets
        /// nothing.
        /// </summary>
        bool IsLegacyOutdoor { get; set; }
        /// <summary>
        /// Is true if this is a HID dimmer slave
        /// </summary>
        bool IsHidDevice { get; set; }
        /// <summary>
        /// Is true if this device is a HID control only device.
        /// </summary>
        bool IsControlDevice { get; set; }
        /// <summary>
        /// True when the device is an LED device.
        /// </summary>
        bool IsLedDevice { get; set; }
    }
}
