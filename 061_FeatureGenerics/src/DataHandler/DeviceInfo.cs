namespace FeatureGenerics.DataHandler
{
    /// Class for handling device information
    public class DeviceInfo
    {
        private string _deviceTwelveNc;

        /// Constructor
        public DeviceInfo()
        {
        }

        /// Constructor
        public DeviceInfo(DeviceInfo deviceInfo)
        {
            // Setting DeviceTwelveNc through its setter applies the same filtering as any other
            // assignment.
            this.DeviceName = deviceInfo.DeviceName;
            this.DeviceVersion = deviceInfo.DeviceVersion;
            this.DeviceTwelveNc = deviceInfo.DeviceTwelveNc;
        }

        /// Gets or sets the name of the device
        public string DeviceName { get; set; }

        /// Gets or sets the version of the device
        public string DeviceVersion { get; set; }

        /// Gets or sets the 12NC of the device
        public string DeviceTwelveNc
        {
            get
            {
                return this._deviceTwelveNc;
            }

            set
            {
                // Null, empty and the unknown marker are ignored, so an existing 12NC is never
                // overwritten by a blank or unknown value.
                if (!string.IsNullOrEmpty(value) && value != Constants.UnknownTwelveNc && this._deviceTwelveNc != value)
                {
                    this._deviceTwelveNc = value;
                }
            }
        }
    }
}
