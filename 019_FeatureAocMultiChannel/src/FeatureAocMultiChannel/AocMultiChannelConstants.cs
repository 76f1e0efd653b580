using FeatureAocDualChannel;

namespace FeatureAocMultiChannel
{
    /// <summary>
    /// Parameter names of the multi channel model: the AOC channel parameters AocChannel itself
    /// uses (AocDualChannelParameters).
    /// </summary>
    public static class AocMultiChannelParameters
    {
        public static string NumberOfActiveChannels => AocDualChannelParameters.NumberOfActiveChannels;
        public static string AocChannels => AocDualChannelParameters.AocChannels;
        public static string AocChannel => AocDualChannelParameters.AocChannel;
    }

    /// <summary>
    /// Value of the feature's enable byte (0x01 enabled, 0x00 disabled, as the AOC channel banks
    /// hold it).
    /// </summary>
    internal enum FeatureStatus : byte
    {
        Disabled = 0x00,
        Enabled = 0x01
    }

    /// <summary>
    /// Offsets in the channel block: the active channel count first, then two bytes per channel.
    /// </summary>
    internal enum ChannelsStartAddr
    {
        NumberOfChannels = 0,
        Ch1 = 1
    }

    /// <summary>
    /// Length of the channel block read: count byte plus two bytes per channel; the V1 layout
    /// holds two channels, the V2 layout all six the data handler writes.
    /// </summary>
    internal enum ChannelsNumberOfBytes
    {
        Total14Bits = 1 + 2 * 2,
        Total44Bits = 1 + 2 * 6
    }
}
