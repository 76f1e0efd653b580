namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// Limits for the ALO setting taken from the database; null means no limit is given.
    /// </summary>
    public interface IPropertiesAlo 
    {      
        /// <summary>
        /// Must be divided by 10!
        /// </summary>
        int? AloValueMin { get; set; }

        /// <summary>
        /// Must be divided by 10!
        /// </summary>
        int? AloValueMax { get; set; }      
    }
}
