namespace MultiOne.FirmwareUpdate
{
    /// <summary>
    /// Interface to store firmware file location and the fallback
    /// </summary>
    internal interface IFirmwareResource
    {
        /// <summary>
        /// Gets the extention of the interface's firmware files
        /// </summary>
        /// 
        /// <returns>
        /// The extention of the firmware files used by the interface
        /// or an empty string if no firmware file extentions are specified <br/>
        /// Example: ".hex"
        /// </returns>
        string GetFirmwareFileExtension();

        /// <summary>
        /// Gets the preffered firmware file
        /// </summary>
        /// 
        /// <returns>
        /// The location of the prefered firmware file (if there are multiple)
        /// or an empty string if no firwmare file was found
        /// </returns>
        string GetPreferredFirmwareFile();

        /// <summary>
        /// Gets the fallback firmware file location
        /// </summary>
        /// 
        /// <returns>
        /// The location of the fallback firmware file
        /// or an empty string if no firwmare fallback file was found
        /// </returns>
        string GetFallbackLocation();
    }
}
