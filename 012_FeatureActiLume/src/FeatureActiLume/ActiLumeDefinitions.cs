namespace FeatureActiLume
{
    /// <summary>
    /// Group indexes of an ActiLume mode: groups A to E (NUMBER_OF_GROUPS = 5), BoundaryIndex ends the range.
    /// </summary>
    internal enum ActiLumeGroupIndex
    {
        GroupAIndex = 0,
        GroupBIndex,
        GroupCIndex,
        GroupDIndex,
        GroupEIndex,
        BoundaryIndex
    }

    /// <summary>
    /// Indexes of the mode based linking values: one per mode (NUMBER_OF_MODES = 16), the selected mode first.
    /// </summary>
    internal enum ActiLumeModeIndex
    {
        FreeIndex = 0,
        BoundaryIndex = 16
    }

    /// <summary>
    /// Indexes of the two group based linking values (satellites 1 and 2).
    /// </summary>
    internal enum ActiLumeSatelliteIndex
    {
        Satellite1Index = 0,
        Satellite2Index
    }

    /// <summary>
    /// Mask values handed to the ActiLume parameters (Parameter maskValue: a value allowed above Max).
    /// They are names only and carry no value of their own.
    /// </summary>
    internal enum ActiLumeParameterSendPriority
    {
        Priority1
    }

    /// <inheritdoc cref="ActiLumeParameterSendPriority"/>
    internal enum FormatType
    {
        IntegerDecimalHex
    }

    /// <inheritdoc cref="ActiLumeParameterSendPriority"/>
    internal enum RwAttribute
    {
        ReadValue
    }

    /// <inheritdoc cref="ActiLumeParameterSendPriority"/>
    internal static class Feature
    {
        internal const ulong ID_MASK_SW_GROUP = 0;
    }
}

namespace FeatureActiLume.Defaults
{
    /// <summary>
    /// Values shared by the ActiLume defaults.
    /// </summary>
    internal static class ActiLumeDefaults
    {
        /// <summary>
        /// Default prolong timer: 255 stands for an infinite prolong time (ActiLumeWirelessModeDataHandler.PROLONG_TIME_INFINITE_VALUE).
        /// </summary>
        internal const int ProlongTimerDefault = 255;
    }
}

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// Parameter keys of the ActiLume scene view model.
    /// </summary>
    internal static class ActiLumeSceneViewModelDataParameters
    {
        internal const string ActiLumeSceneGroupData = "ActiLumeSceneGroupData";
    }
}

namespace FeatureActiLume
{
    /// <summary>
    /// Script ids the ActiLume plug-ins accept: each holds its own member name as an opaque token
    /// (a hidden value).
    /// </summary>
    internal static class FeatureScriptIdConstants
    {
        internal const string IdReadConfiguration = "IdReadConfiguration";
    }

    /// <inheritdoc cref="FeatureScriptIdConstants"/>
    internal static class FeatureTemperatureStripScript
    {
        internal const string ScriptId = "ScriptId";
    }
}

namespace FeatureActiLume.ViewModelDefaults
{
    /// <summary>
    /// Channel names of the IR channel list: each holds its own member name as an opaque token.
    /// </summary>
    internal static class StringConstants
    {
        internal const string Channel1 = "Channel1";
        internal const string Channel2 = "Channel2";
        internal const string Channel3 = "Channel3";
        internal const string Channel4 = "Channel4";
    }
}
