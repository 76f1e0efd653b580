namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// Minimum and Maximum Dimlevel and Startdim, Stopdim and Shutdown need to be specially checked.
    /// </summary>
    public interface IPropertiesDriverTemperatureProtection
    {
        /// <summary>
        /// The minimum dim level
        /// </summary>
        int? MinimumDimLevel { get; set; }
        /// <summary>
        /// The hide enable
        /// </summary>
        bool? HideEnable { get; set; }

        /// <summary>
        /// The dtl hide shutdown
        /// </summary>
        bool? DtlHideShutdown { get; set; }

        /// <summary>
        /// The dtl hide stop dim
        /// </summary>
        bool? DtlHideStopDim { get; set; }

        /// <summary>
        /// The maximum start dim
        /// </summary>
        int? MaxStartDim { get; set; }

        /// <summary>
        /// The maximum stop dim
        /// </summary>
        int? MaxStopDim { get; set; }

        /// <summary>
        /// The maximum shut down
        /// </summary>
        int? MaxShutDown { get; set; }

        /// <summary>
        /// Maximum temperature settings from the database; null means no limit is given.
        /// </summary>
        int? TMaxStart { get; set; }

        int? TMaxStop { get; set; }

        int? TMaxShutdown { get; set; }

        /// <summary>
        /// The Dtl values below are the database values for this feature.
        /// </summary>
        int? DtlStartdim { get; set; }
        int? DtlStopdim { get; set; }
        int? DtlShutdown { get; set; }
        int? DtlDimlevel { get; set; }
        bool? DtlEnable { get; set; }
    }
}
