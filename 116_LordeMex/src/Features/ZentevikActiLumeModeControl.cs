using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Editor of the ActiLume mode: timers, light status, background level, grace fading, retention time, the five groups' occupancy and daylight settings and the mode- and group-based linking.
    /// </summary>
    public class ZentevikActiLumeModeControl : ZentevikFeatureFieldsControl
    {
        public ZentevikActiLumeModeControl(bool fullFunctionality)
        {
            AddCombo(nameof(HoldTimer));
            AddCombo(nameof(ProlongTimer));
            AddCombo(nameof(SmartTimer));
            AddCombo(nameof(GraceTimer));
            AddCombo(nameof(LightStatus));
            AddCombo(nameof(BackgroundLevel));
            AddCheck(nameof(GraceFading));
            AddCombo(nameof(RetentionTime));
            AddCombo(nameof(Group1OccupancyMode));
            AddCheck(nameof(Group1DaylightOverride));
            AddCheck(nameof(Group1ActivateRegulation));
            AddCheck(nameof(Group1DaylightSwitching));
            AddCheck(nameof(Group1DaylightRegulation));
            AddCombo(nameof(Group2OccupancyMode));
            AddCheck(nameof(Group2DaylightOverride));
            AddCheck(nameof(Group2ActivateRegulation));
            AddCheck(nameof(Group2DaylightSwitching));
            AddCheck(nameof(Group2DaylightRegulation));
            AddCombo(nameof(Group2DaylightOffset));
            AddCombo(nameof(Group3OccupancyMode));
            AddCheck(nameof(Group3DaylightOverride));
            AddCheck(nameof(Group3ActivateRegulation));
            AddCheck(nameof(Group3DaylightSwitching));
            AddCheck(nameof(Group3DaylightRegulation));
            AddCombo(nameof(Group3DaylightOffset));
            AddCombo(nameof(Group4OccupancyMode));
            AddCheck(nameof(Group4DaylightOverride));
            AddCheck(nameof(Group4ActivateRegulation));
            AddCheck(nameof(Group4DaylightSwitching));
            AddCheck(nameof(Group4DaylightRegulation));
            AddCombo(nameof(Group4DaylightOffset));
            AddCombo(nameof(Group5OccupancyMode));
            AddCheck(nameof(Group5DaylightOverride));
            AddCheck(nameof(Group5ActivateRegulation));
            AddCheck(nameof(Group5DaylightSwitching));
            AddCheck(nameof(Group5DaylightRegulation));
            AddCombo(nameof(Group5DaylightOffset));
            _fullFunctionality = fullFunctionality;
        }

        public int HoldTimer { get { return Get<int>(nameof(HoldTimer)); } set { Set(nameof(HoldTimer), value); } }
        public BorderStatus HoldTimerStatus { get { return GetStatus(nameof(HoldTimer)); } set { SetStatus(nameof(HoldTimer), value); } }
        public string HoldTimerStatusMessage { get { return GetMessage(nameof(HoldTimer)); } set { SetMessage(nameof(HoldTimer), value); } }
        public int ProlongTimer { get { return Get<int>(nameof(ProlongTimer)); } set { Set(nameof(ProlongTimer), value); } }
        public BorderStatus ProlongTimerStatus { get { return GetStatus(nameof(ProlongTimer)); } set { SetStatus(nameof(ProlongTimer), value); } }
        public string ProlongTimerStatusMessage { get { return GetMessage(nameof(ProlongTimer)); } set { SetMessage(nameof(ProlongTimer), value); } }
        public int SmartTimer { get { return Get<int>(nameof(SmartTimer)); } set { Set(nameof(SmartTimer), value); } }
        public BorderStatus SmartTimerStatus { get { return GetStatus(nameof(SmartTimer)); } set { SetStatus(nameof(SmartTimer), value); } }
        public string SmartTimerStatusMessage { get { return GetMessage(nameof(SmartTimer)); } set { SetMessage(nameof(SmartTimer), value); } }
        public int GraceTimer { get { return Get<int>(nameof(GraceTimer)); } set { Set(nameof(GraceTimer), value); } }
        public BorderStatus GraceTimerStatus { get { return GetStatus(nameof(GraceTimer)); } set { SetStatus(nameof(GraceTimer), value); } }
        public string GraceTimerStatusMessage { get { return GetMessage(nameof(GraceTimer)); } set { SetMessage(nameof(GraceTimer), value); } }
        public int LightStatus { get { return Get<int>(nameof(LightStatus)); } set { Set(nameof(LightStatus), value); } }
        public BorderStatus LightStatusStatus { get { return GetStatus(nameof(LightStatus)); } set { SetStatus(nameof(LightStatus), value); } }
        public string LightStatusStatusMessage { get { return GetMessage(nameof(LightStatus)); } set { SetMessage(nameof(LightStatus), value); } }
        public int BackgroundLevel { get { return Get<int>(nameof(BackgroundLevel)); } set { Set(nameof(BackgroundLevel), value); } }
        public BorderStatus BackgroundLevelStatus { get { return GetStatus(nameof(BackgroundLevel)); } set { SetStatus(nameof(BackgroundLevel), value); } }
        public string BackgroundLevelStatusMessage { get { return GetMessage(nameof(BackgroundLevel)); } set { SetMessage(nameof(BackgroundLevel), value); } }
        public bool GraceFading { get { return Get<bool>(nameof(GraceFading)); } set { Set(nameof(GraceFading), value); } }
        public BorderStatus GraceFadingStatus { get { return GetStatus(nameof(GraceFading)); } set { SetStatus(nameof(GraceFading), value); } }
        public string GraceFadingStatusMessage { get { return GetMessage(nameof(GraceFading)); } set { SetMessage(nameof(GraceFading), value); } }
        public int RetentionTime { get { return Get<int>(nameof(RetentionTime)); } set { Set(nameof(RetentionTime), value); } }
        public BorderStatus RetentionTimeStatus { get { return GetStatus(nameof(RetentionTime)); } set { SetStatus(nameof(RetentionTime), value); } }
        public string RetentionTimeStatusMessage { get { return GetMessage(nameof(RetentionTime)); } set { SetMessage(nameof(RetentionTime), value); } }
        public int Group1OccupancyMode { get { return Get<int>(nameof(Group1OccupancyMode)); } set { Set(nameof(Group1OccupancyMode), value); } }
        public BorderStatus Group1OccupancyModeStatus { get { return GetStatus(nameof(Group1OccupancyMode)); } set { SetStatus(nameof(Group1OccupancyMode), value); } }
        public string Group1OccupancyModeStatusMessage { get { return GetMessage(nameof(Group1OccupancyMode)); } set { SetMessage(nameof(Group1OccupancyMode), value); } }
        public bool Group1DaylightOverride { get { return Get<bool>(nameof(Group1DaylightOverride)); } set { Set(nameof(Group1DaylightOverride), value); } }
        public BorderStatus Group1DaylightOverrideStatus { get { return GetStatus(nameof(Group1DaylightOverride)); } set { SetStatus(nameof(Group1DaylightOverride), value); } }
        public string Group1DaylightOverrideStatusMessage { get { return GetMessage(nameof(Group1DaylightOverride)); } set { SetMessage(nameof(Group1DaylightOverride), value); } }
        public bool Group1ActivateRegulation { get { return Get<bool>(nameof(Group1ActivateRegulation)); } set { Set(nameof(Group1ActivateRegulation), value); } }
        public BorderStatus Group1ActivateRegulationStatus { get { return GetStatus(nameof(Group1ActivateRegulation)); } set { SetStatus(nameof(Group1ActivateRegulation), value); } }
        public string Group1ActivateRegulationStatusMessage { get { return GetMessage(nameof(Group1ActivateRegulation)); } set { SetMessage(nameof(Group1ActivateRegulation), value); } }
        public bool Group1DaylightSwitching { get { return Get<bool>(nameof(Group1DaylightSwitching)); } set { Set(nameof(Group1DaylightSwitching), value); } }
        public BorderStatus Group1DaylightSwitchingStatus { get { return GetStatus(nameof(Group1DaylightSwitching)); } set { SetStatus(nameof(Group1DaylightSwitching), value); } }
        public string Group1DaylightSwitchingStatusMessage { get { return GetMessage(nameof(Group1DaylightSwitching)); } set { SetMessage(nameof(Group1DaylightSwitching), value); } }
        public bool Group1DaylightRegulation { get { return Get<bool>(nameof(Group1DaylightRegulation)); } set { Set(nameof(Group1DaylightRegulation), value); } }
        public BorderStatus Group1DaylightRegulationStatus { get { return GetStatus(nameof(Group1DaylightRegulation)); } set { SetStatus(nameof(Group1DaylightRegulation), value); } }
        public string Group1DaylightRegulationStatusMessage { get { return GetMessage(nameof(Group1DaylightRegulation)); } set { SetMessage(nameof(Group1DaylightRegulation), value); } }
        public int Group2OccupancyMode { get { return Get<int>(nameof(Group2OccupancyMode)); } set { Set(nameof(Group2OccupancyMode), value); } }
        public BorderStatus Group2OccupancyModeStatus { get { return GetStatus(nameof(Group2OccupancyMode)); } set { SetStatus(nameof(Group2OccupancyMode), value); } }
        public string Group2OccupancyModeStatusMessage { get { return GetMessage(nameof(Group2OccupancyMode)); } set { SetMessage(nameof(Group2OccupancyMode), value); } }
        public bool Group2DaylightOverride { get { return Get<bool>(nameof(Group2DaylightOverride)); } set { Set(nameof(Group2DaylightOverride), value); } }
        public BorderStatus Group2DaylightOverrideStatus { get { return GetStatus(nameof(Group2DaylightOverride)); } set { SetStatus(nameof(Group2DaylightOverride), value); } }
        public string Group2DaylightOverrideStatusMessage { get { return GetMessage(nameof(Group2DaylightOverride)); } set { SetMessage(nameof(Group2DaylightOverride), value); } }
        public bool Group2ActivateRegulation { get { return Get<bool>(nameof(Group2ActivateRegulation)); } set { Set(nameof(Group2ActivateRegulation), value); } }
        public BorderStatus Group2ActivateRegulationStatus { get { return GetStatus(nameof(Group2ActivateRegulation)); } set { SetStatus(nameof(Group2ActivateRegulation), value); } }
        public string Group2ActivateRegulationStatusMessage { get { return GetMessage(nameof(Group2ActivateRegulation)); } set { SetMessage(nameof(Group2ActivateRegulation), value); } }
        public bool Group2DaylightSwitching { get { return Get<bool>(nameof(Group2DaylightSwitching)); } set { Set(nameof(Group2DaylightSwitching), value); } }
        public BorderStatus Group2DaylightSwitchingStatus { get { return GetStatus(nameof(Group2DaylightSwitching)); } set { SetStatus(nameof(Group2DaylightSwitching), value); } }
        public string Group2DaylightSwitchingStatusMessage { get { return GetMessage(nameof(Group2DaylightSwitching)); } set { SetMessage(nameof(Group2DaylightSwitching), value); } }
        public bool Group2DaylightRegulation { get { return Get<bool>(nameof(Group2DaylightRegulation)); } set { Set(nameof(Group2DaylightRegulation), value); } }
        public BorderStatus Group2DaylightRegulationStatus { get { return GetStatus(nameof(Group2DaylightRegulation)); } set { SetStatus(nameof(Group2DaylightRegulation), value); } }
        public string Group2DaylightRegulationStatusMessage { get { return GetMessage(nameof(Group2DaylightRegulation)); } set { SetMessage(nameof(Group2DaylightRegulation), value); } }
        public int Group2DaylightOffset { get { return Get<int>(nameof(Group2DaylightOffset)); } set { Set(nameof(Group2DaylightOffset), value); } }
        public BorderStatus Group2DaylightOffsetStatus { get { return GetStatus(nameof(Group2DaylightOffset)); } set { SetStatus(nameof(Group2DaylightOffset), value); } }
        public string Group2DaylightOffsetStatusMessage { get { return GetMessage(nameof(Group2DaylightOffset)); } set { SetMessage(nameof(Group2DaylightOffset), value); } }
        public int Group3OccupancyMode { get { return Get<int>(nameof(Group3OccupancyMode)); } set { Set(nameof(Group3OccupancyMode), value); } }
        public BorderStatus Group3OccupancyModeStatus { get { return GetStatus(nameof(Group3OccupancyMode)); } set { SetStatus(nameof(Group3OccupancyMode), value); } }
        public string Group3OccupancyModeStatusMessage { get { return GetMessage(nameof(Group3OccupancyMode)); } set { SetMessage(nameof(Group3OccupancyMode), value); } }
        public bool Group3DaylightOverride { get { return Get<bool>(nameof(Group3DaylightOverride)); } set { Set(nameof(Group3DaylightOverride), value); } }
        public BorderStatus Group3DaylightOverrideStatus { get { return GetStatus(nameof(Group3DaylightOverride)); } set { SetStatus(nameof(Group3DaylightOverride), value); } }
        public string Group3DaylightOverrideStatusMessage { get { return GetMessage(nameof(Group3DaylightOverride)); } set { SetMessage(nameof(Group3DaylightOverride), value); } }
        public bool Group3ActivateRegulation { get { return Get<bool>(nameof(Group3ActivateRegulation)); } set { Set(nameof(Group3ActivateRegulation), value); } }
        public BorderStatus Group3ActivateRegulationStatus { get { return GetStatus(nameof(Group3ActivateRegulation)); } set { SetStatus(nameof(Group3ActivateRegulation), value); } }
        public string Group3ActivateRegulationStatusMessage { get { return GetMessage(nameof(Group3ActivateRegulation)); } set { SetMessage(nameof(Group3ActivateRegulation), value); } }
        public bool Group3DaylightSwitching { get { return Get<bool>(nameof(Group3DaylightSwitching)); } set { Set(nameof(Group3DaylightSwitching), value); } }
        public BorderStatus Group3DaylightSwitchingStatus { get { return GetStatus(nameof(Group3DaylightSwitching)); } set { SetStatus(nameof(Group3DaylightSwitching), value); } }
        public string Group3DaylightSwitchingStatusMessage { get { return GetMessage(nameof(Group3DaylightSwitching)); } set { SetMessage(nameof(Group3DaylightSwitching), value); } }
        public bool Group3DaylightRegulation { get { return Get<bool>(nameof(Group3DaylightRegulation)); } set { Set(nameof(Group3DaylightRegulation), value); } }
        public BorderStatus Group3DaylightRegulationStatus { get { return GetStatus(nameof(Group3DaylightRegulation)); } set { SetStatus(nameof(Group3DaylightRegulation), value); } }
        public string Group3DaylightRegulationStatusMessage { get { return GetMessage(nameof(Group3DaylightRegulation)); } set { SetMessage(nameof(Group3DaylightRegulation), value); } }
        public int Group3DaylightOffset { get { return Get<int>(nameof(Group3DaylightOffset)); } set { Set(nameof(Group3DaylightOffset), value); } }
        public BorderStatus Group3DaylightOffsetStatus { get { return GetStatus(nameof(Group3DaylightOffset)); } set { SetStatus(nameof(Group3DaylightOffset), value); } }
        public string Group3DaylightOffsetStatusMessage { get { return GetMessage(nameof(Group3DaylightOffset)); } set { SetMessage(nameof(Group3DaylightOffset), value); } }
        public int Group4OccupancyMode { get { return Get<int>(nameof(Group4OccupancyMode)); } set { Set(nameof(Group4OccupancyMode), value); } }
        public BorderStatus Group4OccupancyModeStatus { get { return GetStatus(nameof(Group4OccupancyMode)); } set { SetStatus(nameof(Group4OccupancyMode), value); } }
        public string Group4OccupancyModeStatusMessage { get { return GetMessage(nameof(Group4OccupancyMode)); } set { SetMessage(nameof(Group4OccupancyMode), value); } }
        public bool Group4DaylightOverride { get { return Get<bool>(nameof(Group4DaylightOverride)); } set { Set(nameof(Group4DaylightOverride), value); } }
        public BorderStatus Group4DaylightOverrideStatus { get { return GetStatus(nameof(Group4DaylightOverride)); } set { SetStatus(nameof(Group4DaylightOverride), value); } }
        public string Group4DaylightOverrideStatusMessage { get { return GetMessage(nameof(Group4DaylightOverride)); } set { SetMessage(nameof(Group4DaylightOverride), value); } }
        public bool Group4ActivateRegulation { get { return Get<bool>(nameof(Group4ActivateRegulation)); } set { Set(nameof(Group4ActivateRegulation), value); } }
        public BorderStatus Group4ActivateRegulationStatus { get { return GetStatus(nameof(Group4ActivateRegulation)); } set { SetStatus(nameof(Group4ActivateRegulation), value); } }
        public string Group4ActivateRegulationStatusMessage { get { return GetMessage(nameof(Group4ActivateRegulation)); } set { SetMessage(nameof(Group4ActivateRegulation), value); } }
        public bool Group4DaylightSwitching { get { return Get<bool>(nameof(Group4DaylightSwitching)); } set { Set(nameof(Group4DaylightSwitching), value); } }
        public BorderStatus Group4DaylightSwitchingStatus { get { return GetStatus(nameof(Group4DaylightSwitching)); } set { SetStatus(nameof(Group4DaylightSwitching), value); } }
        public string Group4DaylightSwitchingStatusMessage { get { return GetMessage(nameof(Group4DaylightSwitching)); } set { SetMessage(nameof(Group4DaylightSwitching), value); } }
        public bool Group4DaylightRegulation { get { return Get<bool>(nameof(Group4DaylightRegulation)); } set { Set(nameof(Group4DaylightRegulation), value); } }
        public BorderStatus Group4DaylightRegulationStatus { get { return GetStatus(nameof(Group4DaylightRegulation)); } set { SetStatus(nameof(Group4DaylightRegulation), value); } }
        public string Group4DaylightRegulationStatusMessage { get { return GetMessage(nameof(Group4DaylightRegulation)); } set { SetMessage(nameof(Group4DaylightRegulation), value); } }
        public int Group4DaylightOffset { get { return Get<int>(nameof(Group4DaylightOffset)); } set { Set(nameof(Group4DaylightOffset), value); } }
        public BorderStatus Group4DaylightOffsetStatus { get { return GetStatus(nameof(Group4DaylightOffset)); } set { SetStatus(nameof(Group4DaylightOffset), value); } }
        public string Group4DaylightOffsetStatusMessage { get { return GetMessage(nameof(Group4DaylightOffset)); } set { SetMessage(nameof(Group4DaylightOffset), value); } }
        public int Group5OccupancyMode { get { return Get<int>(nameof(Group5OccupancyMode)); } set { Set(nameof(Group5OccupancyMode), value); } }
        public BorderStatus Group5OccupancyModeStatus { get { return GetStatus(nameof(Group5OccupancyMode)); } set { SetStatus(nameof(Group5OccupancyMode), value); } }
        public string Group5OccupancyModeStatusMessage { get { return GetMessage(nameof(Group5OccupancyMode)); } set { SetMessage(nameof(Group5OccupancyMode), value); } }
        public bool Group5DaylightOverride { get { return Get<bool>(nameof(Group5DaylightOverride)); } set { Set(nameof(Group5DaylightOverride), value); } }
        public BorderStatus Group5DaylightOverrideStatus { get { return GetStatus(nameof(Group5DaylightOverride)); } set { SetStatus(nameof(Group5DaylightOverride), value); } }
        public string Group5DaylightOverrideStatusMessage { get { return GetMessage(nameof(Group5DaylightOverride)); } set { SetMessage(nameof(Group5DaylightOverride), value); } }
        public bool Group5ActivateRegulation { get { return Get<bool>(nameof(Group5ActivateRegulation)); } set { Set(nameof(Group5ActivateRegulation), value); } }
        public BorderStatus Group5ActivateRegulationStatus { get { return GetStatus(nameof(Group5ActivateRegulation)); } set { SetStatus(nameof(Group5ActivateRegulation), value); } }
        public string Group5ActivateRegulationStatusMessage { get { return GetMessage(nameof(Group5ActivateRegulation)); } set { SetMessage(nameof(Group5ActivateRegulation), value); } }
        public bool Group5DaylightSwitching { get { return Get<bool>(nameof(Group5DaylightSwitching)); } set { Set(nameof(Group5DaylightSwitching), value); } }
        public BorderStatus Group5DaylightSwitchingStatus { get { return GetStatus(nameof(Group5DaylightSwitching)); } set { SetStatus(nameof(Group5DaylightSwitching), value); } }
        public string Group5DaylightSwitchingStatusMessage { get { return GetMessage(nameof(Group5DaylightSwitching)); } set { SetMessage(nameof(Group5DaylightSwitching), value); } }
        public bool Group5DaylightRegulation { get { return Get<bool>(nameof(Group5DaylightRegulation)); } set { Set(nameof(Group5DaylightRegulation), value); } }
        public BorderStatus Group5DaylightRegulationStatus { get { return GetStatus(nameof(Group5DaylightRegulation)); } set { SetStatus(nameof(Group5DaylightRegulation), value); } }
        public string Group5DaylightRegulationStatusMessage { get { return GetMessage(nameof(Group5DaylightRegulation)); } set { SetMessage(nameof(Group5DaylightRegulation), value); } }
        public int Group5DaylightOffset { get { return Get<int>(nameof(Group5DaylightOffset)); } set { Set(nameof(Group5DaylightOffset), value); } }
        public BorderStatus Group5DaylightOffsetStatus { get { return GetStatus(nameof(Group5DaylightOffset)); } set { SetStatus(nameof(Group5DaylightOffset), value); } }
        public string Group5DaylightOffsetStatusMessage { get { return GetMessage(nameof(Group5DaylightOffset)); } set { SetMessage(nameof(Group5DaylightOffset), value); } }

        public void SetHoldTimerValues(Dictionary<int, string> options) { SetOptions(nameof(HoldTimer), options); }
        public void SetProlongTimerValues(Dictionary<int, string> options) { SetOptions(nameof(ProlongTimer), options); }
        public void SetSmartTimerValues(Dictionary<int, string> options) { SetOptions(nameof(SmartTimer), options); }
        public void SetGraceTimerValues(Dictionary<int, string> options) { SetOptions(nameof(GraceTimer), options); }
        public void SetLightStatusValues(Dictionary<int, string> options) { SetOptions(nameof(LightStatus), options); }
        public void SetBackgroundLevels(Dictionary<int, string> options) { SetOptions(nameof(BackgroundLevel), options); }
        public void SetOccupancyModes(Dictionary<int, string> options) { SetOptions(nameof(Group1OccupancyMode), options); SetOptions(nameof(Group2OccupancyMode), options); SetOptions(nameof(Group3OccupancyMode), options); SetOptions(nameof(Group4OccupancyMode), options); SetOptions(nameof(Group5OccupancyMode), options); }
        public void SetDaylightRegulationOffsets(Dictionary<int, string> options) { SetOptions(nameof(Group2DaylightOffset), options); SetOptions(nameof(Group3DaylightOffset), options); SetOptions(nameof(Group4DaylightOffset), options); SetOptions(nameof(Group5DaylightOffset), options); }
        public void SetRetentionTimes(Dictionary<int, string> options) { SetOptions(nameof(RetentionTime), options); }
        /// <summary>One linking choice per index; the fields are made as the indexes are first used.</summary>
        public void SetModeBasedLinkingValue(int index, int value) { Set(LinkingField("ModeBasedLinking", index, _modeLinkingOptions), value); }
        public int GetModeBasedLinkingValue(int index) { return Get<int>(LinkingField("ModeBasedLinking", index, _modeLinkingOptions)); }
        public void SetGroupBasedLinkingValue(int index, int value) { Set(LinkingField("GroupBasedLinking", index, _groupLinkingOptions), value); }
        public int GetGroupBasedLinkingValue(int index) { return Get<int>(LinkingField("GroupBasedLinking", index, _groupLinkingOptions)); }
        public void SetModeBasedLinkingOptions(Dictionary<int, string> options) { _modeLinkingOptions = options; }
        public void SetGroupBasedLinkingOptions(Dictionary<int, string> options) { _groupLinkingOptions = options; }
        public BorderStatus ModeBasedLinkingStatus { get { return _modeLinkingStatus; } set { _modeLinkingStatus = value; SetLinkingStatus("ModeBasedLinking", value, null); } }
        public string ModeBasedLinkingStatusMessage { get { return _modeLinkingMessage; } set { _modeLinkingMessage = value; SetLinkingStatus("ModeBasedLinking", null, value); } }
        public BorderStatus GroupBasedLinkingStatus { get { return _groupLinkingStatus; } set { _groupLinkingStatus = value; SetLinkingStatus("GroupBasedLinking", value, null); } }
        public string GroupBasedLinkingStatusMessage { get { return _groupLinkingMessage; } set { _groupLinkingMessage = value; SetLinkingStatus("GroupBasedLinking", null, value); } }
        private Dictionary<int, string> _modeLinkingOptions = new Dictionary<int, string>();
        private Dictionary<int, string> _groupLinkingOptions = new Dictionary<int, string>();
        private readonly List<string> _linkingFields = new List<string>();
        private BorderStatus _modeLinkingStatus = BorderStatus.Valid, _groupLinkingStatus = BorderStatus.Valid;
        private string _modeLinkingMessage, _groupLinkingMessage;

        private string LinkingField(string list, int index, Dictionary<int, string> options)
        {
            string name = list + (index + 1);
            if (!_linkingFields.Contains(name))
            {
                _linkingFields.Add(name);
                AddCombo(name);
                SetOptions(name, options);
                ShowFields(name, LinkingShown(list));
            }
            return name;
        }

        private void SetLinkingStatus(string list, BorderStatus? status, string message)
        {
            foreach (string name in _linkingFields.Where(n => n.StartsWith(list)))
            {
                if (status.HasValue) SetStatus(name, status.Value);
                if (message != null) SetMessage(name, message);
            }
        }

        /// <summary>Mode-based linking is offered only with full functionality.</summary>
        private bool LinkingShown(string list) { return list != "ModeBasedLinking" || _fullFunctionality; }
        private readonly bool _fullFunctionality;
    }
}
