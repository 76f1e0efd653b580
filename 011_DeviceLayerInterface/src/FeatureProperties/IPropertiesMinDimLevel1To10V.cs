/*
 * Declares nullable settings for the 1-10V minimum dim level: a min/max range, a curve selection
 * and an enable flag. It also declares which curved, linear, log and reversed curves can be
 * selected, flags for dim-to-off and fades, and a group of current-level values.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesMinDimLevel1To10V
    {
        int? MinDimLvl1To10VMin { get; set; }
        int? MinDimLvl1To10VMax { get; set; }
        bool? MinDimLvl1To10VCurveSelection { get; set; }
        bool? MinDimLvl1To10VHasEnabled { get; set; }
        bool? MinDimLvl1To10VCurvedSelectable { get; set; }
        bool? MinDimLvl1To8VLinearSelectable { get; set; }
        bool? MinDimLvl1To9VLinearSelectable { get; set; }
        bool? MinDimLvl1To8VLogSelectable { get; set; }
        bool? MinDimLvl1To9VReversedLinearSelectable { get; set; }
        bool? MinDimLvl0To5VReversedLinearSelectable { get; set; }
        bool? HasDimToOff { get; set; }
        bool? HasDimOffEnabled { get; set; }
        bool? HasDimOffThreshold { get; set; }
        bool? HasFadeOnFadeOff { get; set; }
        bool? HasFastFade { get; set; }
        int? MinDimCurrentLevel { get; set; }       // Sets the HasMinimumMinDimCurrentLevel, HasMaximumMinDimCurrentLevel, HasDefaultDimCurrentLevel and HasMinDimCurrentLevel.
        /// <summary>
        /// Despite the Has prefix, these four current-level members are typed int?, not bool? like
        /// the Has flags above them.
        /// </summary>
        int? HasMinimumMinDimCurrentLevel { get; set; }
        int? HasMaximumMinDimCurrentLevel { get; set; }
        int? HasDefaultDimCurrentLevel { get; set; }
        int? HasMinDimCurrentLevel { get; set; }           // in UI: mb1;MinDimCurrentLevel (ManualValue) 
    }
}
