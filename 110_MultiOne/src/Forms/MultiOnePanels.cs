namespace MultiOne.Forms
{
    /// <summary>
    /// An enumerated list of the MultiOne panels.
    /// </summary>
    internal enum MultiOnePanels
    {
        /// <summary>
        /// MultiOne Network Editor panel
        /// </summary>
        Network,
        
        /// <summary>
        /// MultiOne Features.
        /// </summary>
        Features,

        /// <summary>
        /// MultiOne Commands.
        /// </summary>
        Commands,

        /// <summary>
        /// MultiOne Query.
        /// </summary>
        Query,

        /// <summary>
        /// MultiOne Scheduler.
        /// </summary>
        Scheduler,

        /// <summary>
        /// MultiOne Sniffer.
        /// </summary>
        Sniffer,

        /// <summary>
        /// MultiOne DataContainder.
        /// </summary>
        Datacontainer,

        /// <summary>
        /// MultiOne Diagnostics.
        /// </summary>
        Diagnostics,

        /// <summary>
        /// MultiOne Logging
        /// </summary>
        Logging,

        /// <summary>
        /// MultiOne Detailed logging
        /// </summary>
        DetailedLogging,

        /// <summary>
        /// MultiOne Device info
        /// </summary>
        DeviceProperties,

        /// <summary>
        /// Traceability
        /// </summary>
        Traceability,

        /// <summary>
        /// MultiOne Energy Meter
        /// </summary>
        EnergyMeter,

        /// <summary>
        /// Installer functionalities
        /// </summary>
        Installer,

        /// <summary>
        /// Multi-One setting for a list of Trial features to test(like OEM Trial features)
        /// </summary>
        TestFeatures
    }
}
