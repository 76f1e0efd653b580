using FeatureGenerics.ViewModel;
using System.Collections.Generic;

namespace FeatureActiLume.ViewModel
{
    public partial class ActiLumeSceneGroupData
    {
        private const string DimLevelName = "DimLevel";
        private const string EnableDaylightName = "EnableDaylight";
        private const string OverrideDaylightName = "OverrideDaylight";

        /// <summary>
        /// Copy constructor (Clone): the children are cloned, so the copy shares no parameter with the source.
        /// </summary>
        private ActiLumeSceneGroupData(ActiLumeSceneGroupData other) : base(other.Name, other.ReadableName)
        {
            _dimLevel = (Parameter<int>)other.DimLevel.Clone();
            _enableDaylight = (Parameter<bool>)other.EnableDaylight.Clone();
            _overrideDaylight = (Parameter<bool>)other.OverrideDaylight.Clone();
            _parameters = new Dictionary<string, Parameter>()
            {
                { DimLevelName, _dimLevel },
                { OverrideDaylightName, _overrideDaylight },
                { EnableDaylightName, _enableDaylight }
            };
            _status = other.Status;
            _message = other.StatusMessage;
            SubscribeEvents();
        }
    }

    public partial class ActiLumeWiredSceneGroupData
    {
        /// <summary>
        /// Copy constructor (Clone): the children are cloned, so the copy shares no parameter with the source.
        /// </summary>
        private ActiLumeWiredSceneGroupData(ActiLumeWiredSceneGroupData other) : base(other.Name, other.ReadableName)
        {
            _parameters = new Dictionary<string, Parameter>();
            _dimBehavior = (Parameter<int>)other.DimBehavior.Clone();
            _dimLevel = (Parameter<int>)other.DimLevel.Clone();
            InitializeParameters();
            _status = other.Status;
            _message = other.StatusMessage;
            SubscribeEvents();
        }
    }

    public partial class ActiLumeWirelessModeGroupData
    {
        /// <summary>
        /// Copy constructor (Clone): the occupancy mode is copied into this instance's own parameter.
        /// </summary>
        private ActiLumeWirelessModeGroupData(ActiLumeWirelessModeGroupData other) : base(other.Name, other.ReadableName)
        {
            _occupancyMode.Copy(other.OccupancyMode);
            _status = other.Status;
            _message = other.StatusMessage;
            AddParameters();
            AddEventHandlers();
        }
    }

    /// <summary>
    /// Parameter names of the wireless mode group data.
    /// </summary>
    internal static class ActiLumeWirelessModeConstants
    {
        internal const string OCCUPANCY_MODE_GROUP_NAME = "OccupancyModeGroup";
        internal const string OCCUPANCY_MODE_NAME = "OccupancyMode";
    }
}

namespace FeatureActiLume.ViewModel
{
    public partial class ActiLumeWiredModeGroupData
    {
        /// <summary>
        /// Copy constructor (Clone): the children are cloned under the same keys, so the copy shares no
        /// parameter with the source.
        /// </summary>
        private ActiLumeWiredModeGroupData(ActiLumeWiredModeGroupData other)
            : base(other.Name, other.ReadableName)
        {
            _parameters = new Dictionary<string, Parameter>();
            _occupancyMode = (Parameter<int>)other.OccupancyMode.Clone();
            _daylightOverride = (Parameter<bool>)other.DaylightOverride.Clone();
            _daylightSwitching = (Parameter<bool>)other.DaylightSwitching.Clone();
            _daylightRegulation = (Parameter<bool>)other.DaylightRegulation.Clone();
            _daylightOffset = (Parameter<int>)other.DaylightOffset.Clone();
            _switchOnLevel = (Parameter<int>)other.SwitchOnLevel.Clone();
            _parameters.Add(nameof(OccupancyMode), _occupancyMode);
            _parameters.Add(nameof(DaylightOffset), _daylightOffset);
            _parameters.Add(nameof(DaylightOverride), _daylightOverride);
            _parameters.Add(nameof(DaylightSwitching), _daylightSwitching);
            _parameters.Add(nameof(DaylightRegulation), _daylightRegulation);
            _parameters.Add(nameof(SwitchOnLevel), _switchOnLevel);
            _status = other.Status;
            _message = other.StatusMessage;
            SubscribeParameter();
        }
    }
}
