namespace DatabaseHandler
{
    /// <summary>
    /// This class is used for providing product information.
    /// </summary>
    public class DatabaseDeviceInfo
    {

        /// <summary>
        /// Gets or sets the friendly device name.
        /// </summary>
        /// <value>
        /// The friendly device name.
        /// </value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the device version.
        /// </summary>
        /// <value>
        /// The device version name.
        /// </value>
        public string Version { get; set; }
        /// <summary>
        /// Gets or sets the device protocol.
        /// </summary>
        /// <value>
        /// The device protocol name.
        /// </value>
        public string  Protocol{ get; set; }
        /// <summary>
        /// Gets or sets the twelve digit number.
        /// </summary>
        /// <value>
        /// The device twelve digit number.
        /// </value>
        public string TwelveNc { get; set; }
    }
}
