/*
 * Declares nullable dim-level ranges for bi-level step dimming and for both lines of tri-level
 * step dimming, plus an enable flag.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesStepDimming
    {
        int? BiMinDimLevel { get; set; }
        int? BiMaxDimLevel { get; set; }
        int? TriLine1MinDimLevel { get; set; }
        int? TriLine1MaxDimLevel { get; set; }
        int? TriLine2MinDimLevel { get; set; }
        int? TriLine2MaxDimLevel { get; set; }
        bool? StepDimmingHasEnabled { get; set; }
    }
}
