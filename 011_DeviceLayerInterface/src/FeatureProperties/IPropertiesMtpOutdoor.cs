using System.Linq;

namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// MTP options for outdoor devices.
    /// </summary>
    public interface IPropertiesMtpOutdoor
    {        
        /// <summary>
        /// Gets or sets from LedLightEngines in databse.
        /// </summary>
        bool? HasLedLightEngines { get; set; }

        /// <summary>
        /// Null means the database does not say.
        /// </summary>
        bool? MtpEnabled { get; set; }
    }
}
