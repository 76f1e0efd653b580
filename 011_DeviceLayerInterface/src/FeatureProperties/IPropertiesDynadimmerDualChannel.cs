/*
 * Declares nullable multi-channel Dynadimmer settings: channel and scene counts, and the minimum
 * dim level with its clipping flag. It also declares which extended fade, time-based, override and
 * fade options are shown.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesDynadimmerDualChannel
    {
        int? MultiChannelMaxNumberOfChannels { get; set; }
        int? MCDynadimNrOfScenes { get; set; }
        int? MinimumDimLevel { get; set; }
        DynadimExtendedFadeTime? ShowExtendedFadetime { get; set; }
        DynadimTimeBased? ShowTimeBased { get; set; }
        bool? ShowOverride { get; set; }
        bool? ShowFadeTime { get; set; }
        bool? ClipToMinDimLevel { get; set; }
    }
}
