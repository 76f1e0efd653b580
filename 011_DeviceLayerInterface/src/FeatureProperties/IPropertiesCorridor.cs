namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// ******************************************************************************
    /// MONE-2222
    /// Constraints for ASTE and CORRIDOR
    /// Corridor = Cubic (cubic and quintic optional) 
    /// ******************************************************************************
    /// </summary>
    public interface IPropertiesCorridor
    {
        /// <summary>
        /// Gets or sets the corridor enabled.
        /// </summary>
        /// <value>
        /// The corridor enabled.
        /// </value>
        bool? CorridorEnabled { get; set; }
        /// <summary>
        /// Gets or sets the corridor time fade delay.
        /// </summary>
        /// <value>
        /// The corridor time fade delay.
        /// </value>
        int? CorridorTimeFadeDelay { get; set; }
    }
}
