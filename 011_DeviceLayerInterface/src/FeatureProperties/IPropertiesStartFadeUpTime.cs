namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// Limits for the start fade up time.
    /// </summary>
    public interface IPropertiesStartFadeUpTime
    {
        /// <summary>
        /// Null means no limit is given.
        /// </summary>
        int? MinimumAstValue { get; set; }
        int? MaximumAstValue { get; set; }
        /// <summary>
        /// True if this is an AST unit value. False otherwise. true == 1 false == 0.
        /// </summary>
        ushort? AstUnit { get; set; }
    }
}
