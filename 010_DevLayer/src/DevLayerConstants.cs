/// <summary>
/// Feature parameter names DevicePropertyLoader reads for parameters moved between features
/// (the same texts as its own DYNADIMMER_* and MIN_DIM_LEVEL keys).
/// </summary>
internal static class Constants
{
    internal const string Moved_ShowTimeBased = "ShowTimeBased";
    internal const string Moved_ShowTwBased = "ShowTwBased";
    internal const string Moved_ShowOverride = "ShowOverride";
    internal const string Moved_ShowFadeTime = "ShowFadeTime";
    internal const string Moved_ShowExtendedFadeTime = "ShowExtendedFadeTime";
    internal const string Moved_MaxNumberOfScenes = "MaxNumberOfScenes";
    internal const string Moved_MinimumDimLevel = "MinDimLevel";
    internal const string DynadimmerShowTimeBased = Moved_ShowTimeBased;
    internal const string DynadimmerShowOverride = Moved_ShowOverride;
    internal const string DynadimmerShowFadeTime = Moved_ShowFadeTime;
    internal const string DynadimmerShowExtendedFadeTime = Moved_ShowExtendedFadeTime;
    internal const string DynadimmerClipToMinDimLevel = "ClipToMinDimLevel";
    internal const string DynadimmerConstantDynadimMcNrOfDaliChannels = "NrOfDaliChannels";
}

/// <summary>
/// Column names of the driver database rows Device reads, and the protocol names the database
/// stores.
/// </summary>
internal static class AppSettings
{
    internal const string KeyNameFeatureId = "featureId";
    internal const string KeyNameFeatureExecOrder = "execOrder";
    internal const string KeyNameFeatureScript = "featureScript";
    internal const string KeyNameFeatureIdExtension = "featureIdExtension";
    internal const string KeyNameAccessLevel = "accessLevel";
    internal const string ProtocolTypeDali = "DALI";
    internal const string ProtocolTypeDynalite = "DynaLite";
}

/// <summary>
/// Database outcome codes the identify activity reports with its step events.
/// </summary>
internal enum DbCode
{
    DtbErr,
    NegRow,
    NoRow,
}

/// <summary>
/// Error codes the NFC communication activities report.
/// </summary>
internal enum ExceptionCodeSet
{
    Code25001 = 25001,
    Code25002 = 25002,
    Code25006 = 25006,
}

/// <summary>
/// Steps a command batch advances its progress by.
/// </summary>
internal enum CommandBatchProgress
{
    Finalize = 1,
}

namespace DevLayer.Activity
{
    /// <summary>
    /// Settings of the device polling activities, read from the application configuration.
    /// </summary>
    internal static class ConfigurationManager
    {
        private const int DEFAULT_LOOP_WAIT_TIME = 100;

        /// <summary>
        /// Poll interval in milliseconds (appSettings "LoopWaitTime").
        /// </summary>
        internal static int GetLoopWaitTime =>
            int.TryParse(System.Configuration.ConfigurationManager.AppSettings["LoopWaitTime"], out var waitTime) ? waitTime : DEFAULT_LOOP_WAIT_TIME;

        /// <summary>
        /// CommInitializationProxy.InitializationRequiresUserAction answer of a node that is present and
        /// starts initializing without any user action.
        /// </summary>
        internal const bool CommInitStatusStartingInitialization = false;
    }
}
