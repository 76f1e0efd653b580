using System.Linq;

namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// Minimum and Maximum Dimlevel and Startdim, Stopdim and Shutdown need to be specially checked.
    /// </summary>
    public interface IPropertiesMtpIndoor
    {
        #region General properties
        /// <summary>
        /// The minimum dim level
        /// </summary>
        int? MinimumDimLevel { get; set; }
        #endregion

        #region MTP/Shutdown related - Indoor only
        /// <summary>
        /// Gets or sets the dim start stop delta.
        /// This this related to the Start and Stop Dim parameter constraints, coming from the database.
        /// </summary>
        int? DimStartStopDelta { get; set; }
        /// <summary>
        /// Gets or sets the shutdown temperature mtp configurable.
        /// </summary>
        bool? ShutdownTemperatureMtpConfigurable { get; set; }
        /// <summary>
        /// Gets or sets From property LedLightEngines in databse.
        /// </summary>
        bool? HasLedLightEngines { get; set; }

        /// <summary>
        /// Each flag marks one NTC choice as selectable.
        /// </summary>
        bool? Ntc1Selectable { get; set; }
        bool? Ntc2Selectable { get; set; }
        bool? Ntc3Selectable { get; set; }
        bool? Ntc4Selectable { get; set; }
        bool? Ntc5Selectable { get; set; }

        /// <summary>
        /// Null means the database does not say.
        /// </summary>
        bool? MtpEnabled { get; set; }
        bool? LightEnginesEnabled { get; set; }

        /// <summary>
        /// Current MTP values for this device; null means none is given.
        /// </summary>
        int? NtcSelectedIndex { get; set; }
        int? Beta { get; set; }
        int? Resistance { get; set; }
        int? Startdim { get; set; }
        int? Stopdim { get; set; }
        int? Shutdown { get; set; }
        int? Dimlevel { get; set; }
        bool? Startstopdimhasvalue { get; set; }
        #endregion
    }
}
