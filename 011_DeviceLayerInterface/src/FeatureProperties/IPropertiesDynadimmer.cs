namespace DeviceLayerInterface.FeatureProperties
{
    /// <summary>
    /// Database options and limits for the Dynadimmer feature.
    /// </summary>
    public interface IPropertiesDynadimmer
    {
        /// <summary>
        /// Gets or sets the minimum dim level.
        /// </summary>
        int? MinimumDimLevel { get; set; }

        /// <summary>
        /// Flags that decide which Dynadimmer options are shown; null means the database does not
        /// say.
        /// </summary>
        DynadimExtendedFadeTime? ShowExtendedFadetime { get; set; }
        DynadimTimeBased? ShowTimeBased { get; set; }
        DynadimTwBased? ShowTwBased { get; set; }
        bool? ShowOverride { get; set; }
        bool? ShowFadeTime { get; set; }
        bool? ShowCctPower { get; set; }

        /// <summary>
        /// 50 if this is a D type dimmer, dynadimmer D, Emergency D or dynadimmer classic otherwise 20
        /// </summary>
        int? DynadimMaxNumberOfScenes { get; set; }

        /// <summary>
        /// Is true if the minimum dim level should be clipping numbers below it to it.
        /// </summary>
        bool? ClipToMinDimLevel { get; set; }
    }
}
