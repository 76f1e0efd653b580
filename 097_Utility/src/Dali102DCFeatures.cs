/*
 * Constant strings for a two-channel gear feature: identifier, display names, one full set of
 * setting names for channel 1 and one for channel 2, and two channel settings names. Each channel
 * set holds 28 names: eleven for levels, fades, address, mode and groups, sixteen for scenes, and
 * one for values.
 */
namespace Utility
{
    public class Dali102DCFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "11235532099960151440";
        public string LongName => "Constant Light Output Controller";
        public string ShortName => "CLO Dimmer";
        /// <summary>
        /// Each channel 1 literal is the matching Dali102Features literal with "_1" appended; for
        /// example, PowerOnLevel becomes "PowerOnLevel_1".
        /// </summary>
        public string PowerOnLevel_1 => "PowerOnLevel_1";
        public string SystemFailureLevel_1 => "SystemFailureLevel_1";
        public string MinLevel_1 => "MinLevel_1";
        public string MaxLevel_1 => "MaxLevel_1";
        public string FadeRate_1 => "FadeRate_1";
        public string FadeTime_1 => "FadeTime_1";
        public string ExtendedFadeTimeBase_1 => "ExtendedFadeTimeBase_1";
        public string ExtendedFadeTimeMultiplier_1 => "ExtendedFadeTimeMultiplier_1";
        public string ShortAddress_1 => "ShortAddress_1";
        public string OperatingMode_1 => "OperatingMode_1";
        public string GearGroups_1 => "GearGroups_1";
        /// <summary>
        /// Sixteen scenes per channel, Scene0_1 through Scene15_1.
        /// </summary>
        public string Scene0_1 => "Scene0_1";
        public string Scene1_1 => "Scene1_1";
        public string Scene2_1 => "Scene2_1";
        public string Scene3_1 => "Scene3_1";
        public string Scene4_1 => "Scene4_1";
        public string Scene5_1 => "Scene5_1";
        public string Scene6_1 => "Scene6_1";
        public string Scene7_1 => "Scene7_1";
        public string Scene8_1 => "Scene8_1";
        public string Scene9_1 => "Scene9_1";
        public string Scene10_1 => "Scene10_1";
        public string Scene11_1 => "Scene11_1";
        public string Scene12_1 => "Scene12_1";
        public string Scene13_1 => "Scene13_1";
        public string Scene14_1 => "Scene14_1";
        public string Scene15_1 => "Scene15_1";
        /// <summary>
        /// Values_1 closes the channel 1 set and is the suffixed counterpart of
        /// Dali102Features.Values.
        /// </summary>
        public string Values_1 => "Values_1";
        /// <summary>
        /// Channel 2 repeats the channel 1 list in the same order with "_2" in place of "_1", for
        /// example "FadeTime_2"; the two sets differ only in that suffix.
        /// </summary>
        public string PowerOnLevel_2 => "PowerOnLevel_2";
        public string SystemFailureLevel_2 => "SystemFailureLevel_2";
        public string MinLevel_2 => "MinLevel_2";
        public string MaxLevel_2 => "MaxLevel_2";
        public string FadeRate_2 => "FadeRate_2";
        public string FadeTime_2 => "FadeTime_2";
        public string ExtendedFadeTimeBase_2 => "ExtendedFadeTimeBase_2";
        public string ExtendedFadeTimeMultiplier_2 => "ExtendedFadeTimeMultiplier_2";
        public string ShortAddress_2 => "ShortAddress_2";
        public string OperatingMode_2 => "OperatingMode_2";
        public string GearGroups_2 => "GearGroups_2";
        public string Scene0_2 => "Scene0_2";
        public string Scene1_2 => "Scene1_2";
        public string Scene2_2 => "Scene2_2";
        public string Scene3_2 => "Scene3_2";
        public string Scene4_2 => "Scene4_2";
        public string Scene5_2 => "Scene5_2";
        public string Scene6_2 => "Scene6_2";
        public string Scene7_2 => "Scene7_2";
        public string Scene8_2 => "Scene8_2";
        public string Scene9_2 => "Scene9_2";
        public string Scene10_2 => "Scene10_2";
        public string Scene11_2 => "Scene11_2";
        public string Scene12_2 => "Scene12_2";
        public string Scene13_2 => "Scene13_2";
        public string Scene14_2 => "Scene14_2";
        public string Scene15_2 => "Scene15_2";
        public string Values_2 => "Values_2";
        /// <summary>
        /// The two channel settings names carry no suffix and return the same literals as
        /// CloDualChannelFeatures and CloMultiChannelFeatures.
        /// </summary>
        public string ChannelOneSettings => "ChannelOneSettings";
        public string ChannelTwoSettings => "ChannelTwoSettings";
        #endregion
    }
}
