/*
 * Declares nullable AOC limits for a device with several channels. These cover channel-count
 * bounds, a summed current range, per-channel current ranges for channels 1 to 6, a hide/enable
 * value and default currents. The ranges reach channel 6, but only channels 1 and 2 have
 * default-current members.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesAocMultiChannel
    {
        /// <summary>
        /// Gets or sets the multi channel maximum number of channels.
        /// </summary>
        int? MultiChannelMaxNumberOfChannels { get; set; }
        /// <summary>
        /// Gets or sets the multi channel minimum number of channels. 
        /// </summary>
        int? MultiChannelMinNumberOfChannels { get; set; }

        /// <summary>
        /// This range applies to the sum of the channel currents and is kept apart from the
        /// per-channel ranges that follow.
        /// </summary>
        int? MultiChannelAocMinCurrentSum { get; set; }
        int? MultiChannelAocMaxCurrentSum { get; set; }
        int? MultiChannelAocMinCurrentChannel1 { get; set; }
        int? MultiChannelAocMaxCurrentChannel1 { get; set; }
        int? MultiChannelAocMinCurrentChannel2 { get; set; }
        int? MultiChannelAocMaxCurrentChannel2 { get; set; }
        int? MultiChannelAocMinCurrentChannel3 { get; set; }
        int? MultiChannelAocMaxCurrentChannel3 { get; set; }
        int? MultiChannelAocMinCurrentChannel4 { get; set; }
        int? MultiChannelAocMaxCurrentChannel4 { get; set; }
        int? MultiChannelAocMinCurrentChannel5 { get; set; }
        int? MultiChannelAocMaxCurrentChannel5 { get; set; }
        int? MultiChannelAocMinCurrentChannel6 { get; set; }
        int? MultiChannelAocMaxCurrentChannel6 { get; set; }
        /// <summary>
        /// Unlike the other flags in this group, this member is typed int? rather than bool?.
        /// </summary>
        int? MultiChannelAocEnableHide { get; set; }


        /// <summary>
        /// These names and types match IPropertiesAocDualChannel, so a class implementing both
        /// interfaces can meet both with one property each.
        /// </summary>
        int? MultiChannelAocDefaultCurrentChannel1 { get; set; }
        int? MultiChannelAocDefaultCurrentChannel2 { get; set; }
    }
}
