namespace FeatureActiLume.Labels
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Display texts of the ActiLume option lists, read from the embedded LabelStrings resource
    /// (key: list name and option name).
    /// </summary>
    internal static class LabelStrings
    {
        private static ResourceManager resourceMan;

        internal static CultureInfo Culture { get; set; }

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("FeatureActiLume.Labels.LabelStrings", typeof(LabelStrings).Assembly));

        internal static string Get(string key) => ResourceManager.GetString(key, Culture);
    }

    internal static class ConfigurationStrings
    {
        internal static string AutoFactoryDefaults => LabelStrings.Get("Configuration_AutoFactoryDefaults");
        internal static string CustomFactoryDefaults => LabelStrings.Get("Configuration_CustomFactoryDefaults");
        internal static string UserSettings => LabelStrings.Get("Configuration_UserSettings");
    }

    internal static class DaylightRegulationOffsetsStrings
    {
        internal static string OneDividedByFiftyPointTwentySeven => LabelStrings.Get("DaylightRegulationOffsets_OneDividedByFiftyPointTwentySeven");
        internal static string OneDividedByTwentyFivePointOneSeven => LabelStrings.Get("DaylightRegulationOffsets_OneDividedByTwentyFivePointOneSeven");
        internal static string OneOverFiftyPointOneSeven => LabelStrings.Get("DaylightRegulationOffsets_OneOverFiftyPointOneSeven");
        internal static string OneOverOnePointCeroThree => LabelStrings.Get("DaylightRegulationOffsets_OneOverOnePointCeroThree");
        internal static string OneOverSixPointOneSeven => LabelStrings.Get("DaylightRegulationOffsets_OneOverSixPointOneSeven");
        internal static string OneOverThreePointTwentySeven => LabelStrings.Get("DaylightRegulationOffsets_OneOverThreePointTwentySeven");
        internal static string OneOverTwelvePointOneSix => LabelStrings.Get("DaylightRegulationOffsets_OneOverTwelvePointOneSix");
        internal static string OneOverTwentyFivePointOneTwo => LabelStrings.Get("DaylightRegulationOffsets_OneOverTwentyFivePointOneTwo");
    }

    internal static class DimBehaviorsStrings
    {
        internal static string Auto => LabelStrings.Get("DimBehaviors_Auto");
        internal static string DimToWarm => LabelStrings.Get("DimBehaviors_DimToWarm");
        internal static string Manual => LabelStrings.Get("DimBehaviors_Manual");
    }

    internal static class GraceTimerValueStrings
    {
        internal static string FiveMinutes => LabelStrings.Get("GraceTimerValue_FiveMinutes");
        internal static string OffSeconds => LabelStrings.Get("GraceTimerValue_OffSeconds");
        internal static string OneMinute => LabelStrings.Get("GraceTimerValue_OneMinute");
        internal static string SevenAndAHalfMinutes => LabelStrings.Get("GraceTimerValue_SevenAndAHalfMinutes");
        internal static string ThirtySeconds => LabelStrings.Get("GraceTimerValue_ThirtySeconds");
        internal static string TwoMinutes => LabelStrings.Get("GraceTimerValue_TwoMinutes");
    }

    internal static class IrChannelStrings
    {
        internal static string AllChannels => LabelStrings.Get("IrChannel_AllChannels");
        internal static string Off => LabelStrings.Get("IrChannel_Off");
        internal static string Plus => LabelStrings.Get("IrChannel_Plus");
    }

    internal static class LightStatusValueStrings
    {
        internal static string AlwaysOff => LabelStrings.Get("LightStatusValue_AlwaysOff");
        internal static string AlwaysOn => LabelStrings.Get("LightStatusValue_AlwaysOn");
    }

    internal static class LinkingOptionsStrings
    {
        internal static string OneWayLinkReceiveOnly => LabelStrings.Get("LinkingOptions_OneWayLinkReceiveOnly");
        internal static string TwoWayLinkDimAndTrimLevel => LabelStrings.Get("LinkingOptions_TwoWayLinkDimAndTrimLevel");
        internal static string TwoWayLinkDimLevelOnly => LabelStrings.Get("LinkingOptions_TwoWayLinkDimLevelOnly");
    }

    internal static class NightModeBackgroundLevelsStrings
    {
        internal static string One => LabelStrings.Get("NightModeBackgroundLevels_One");
        internal static string OneFiftieth => LabelStrings.Get("NightModeBackgroundLevels_OneFiftieth");
        internal static string OneFourth => LabelStrings.Get("NightModeBackgroundLevels_OneFourth");
        internal static string OneSecond => LabelStrings.Get("NightModeBackgroundLevels_OneSecond");
        internal static string OneSixth => LabelStrings.Get("NightModeBackgroundLevels_OneSixth");
        internal static string OneTwelfth => LabelStrings.Get("NightModeBackgroundLevels_OneTwelfth");
        internal static string OneTwentyFifth => LabelStrings.Get("NightModeBackgroundLevels_OneTwentyFifth");
        internal static string Two => LabelStrings.Get("NightModeBackgroundLevels_Two");
    }

    internal static class NightModeHoldTimesStrings
    {
        internal static string EightMinutes => LabelStrings.Get("NightModeHoldTimes_EightMinutes");
        internal static string FourMinutes => LabelStrings.Get("NightModeHoldTimes_FourMinutes");
        internal static string MinimumHoldTime => LabelStrings.Get("NightModeHoldTimes_MinimumHoldTime");
        internal static string OneMinute => LabelStrings.Get("NightModeHoldTimes_OneMinute");
        internal static string SixMinutes => LabelStrings.Get("NightModeHoldTimes_SixMinutes");
        internal static string TenSeconds => LabelStrings.Get("NightModeHoldTimes_TenSeconds");
        internal static string ThirtySeconds => LabelStrings.Get("NightModeHoldTimes_ThirtySeconds");
        internal static string TwoMinutes => LabelStrings.Get("NightModeHoldTimes_TwoMinutes");
    }

    internal static class NightModeProlongTimesStrings
    {
        internal static string EightMinutes => LabelStrings.Get("NightModeProlongTimes_EightMinutes");
        internal static string FourHours => LabelStrings.Get("NightModeProlongTimes_FourHours");
        internal static string FourMinutes => LabelStrings.Get("NightModeProlongTimes_FourMinutes");
        internal static string MinimumProlongTime => LabelStrings.Get("NightModeProlongTimes_MinimumProlongTime");
        internal static string OneMinute => LabelStrings.Get("NightModeProlongTimes_OneMinute");
        internal static string SixteenMinutes => LabelStrings.Get("NightModeProlongTimes_SixteenMinutes");
        internal static string ThirtySeconds => LabelStrings.Get("NightModeProlongTimes_ThirtySeconds");
    }

    internal static class OccupancyModeStrings
    {
        internal static string BarrierGate => LabelStrings.Get("OccupancyMode_BarrierGate");
        internal static string Nighttime => LabelStrings.Get("OccupancyMode_Nighttime");
        internal static string OccupiedFirst => LabelStrings.Get("OccupancyMode_OccupiedFirst");
    }

    internal static class PresenceSensorSensitivityValuesStrings
    {
        internal static string HighestSensitivity => LabelStrings.Get("PresenceSensorSensitivityValues_HighestSensitivity");
        internal static string MediumSensitivity => LabelStrings.Get("PresenceSensorSensitivityValues_MediumSensitivity");
    }

    internal static class RegionStrings
    {
        internal static string Canada => LabelStrings.Get("Region_Canada");
        internal static string USA => LabelStrings.Get("Region_USA");
    }

    internal static class RetentionTimesStrings
    {
        internal static string FifteenSeconds => LabelStrings.Get("RetentionTimes_FifteenSeconds");
        internal static string FiveMinutes => LabelStrings.Get("RetentionTimes_FiveMinutes");
        internal static string OneHourTwentyMinutes => LabelStrings.Get("RetentionTimes_OneHourTwentyMinutes");
        internal static string OneMinute => LabelStrings.Get("RetentionTimes_OneMinute");
        internal static string TenMinutes => LabelStrings.Get("RetentionTimes_TenMinutes");
        internal static string ThirtyMinutes => LabelStrings.Get("RetentionTimes_ThirtyMinutes");
        internal static string ThirtyOneSeconds => LabelStrings.Get("RetentionTimes_ThirtyOneSeconds");
        internal static string TwelveSeconds => LabelStrings.Get("RetentionTimes_TwelveSeconds");
    }
}

namespace FeatureActiLume
{
    using FeatureActiLume.Labels;

    /// <summary>
    /// Display texts of the ActiLume view models, read from the embedded LabelStrings resource.
    /// </summary>
    internal static class FeatureActiLumeStrings
    {
        internal static string ViewModel_ActiLumeWiredSceneGroupData_ReadableName => LabelStrings.Get("ViewModel_ActiLumeWiredSceneGroupData_ReadableName");
    }
}
