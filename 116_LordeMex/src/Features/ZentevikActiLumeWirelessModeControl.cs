using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Editor of the wireless ActiLume mode: hold and prolong timers, light status, background level, occupancy mode, calibrated setpoint and (when the device has it) retention time.
    /// </summary>
    public class ZentevikActiLumeWirelessModeControl : ZentevikFeatureFieldsControl
    {
        public ZentevikActiLumeWirelessModeControl(bool hasRetentionTime)
        {
            AddNumeric(nameof(HoldTimer), 0, 65535);
            AddCheck(nameof(ProlongTimerInfiniteChecked));
            AddNumeric(nameof(ProlongTimer), 0, 65535);
            AddCombo(nameof(LightStatus));
            AddNumeric(nameof(BackgroundLevel), 0, 65535);
            AddCombo(nameof(Group1OccupancyMode));
            AddNumeric(nameof(CalibratedSetpoint), 0, 65535);
            AddCombo(nameof(RetentionTime));
            ShowFields(nameof(RetentionTime), hasRetentionTime);
        }

        public int HoldTimer { get { return Get<int>(nameof(HoldTimer)); } set { Set(nameof(HoldTimer), value); } }
        public BorderStatus HoldTimerStatus { get { return GetStatus(nameof(HoldTimer)); } set { SetStatus(nameof(HoldTimer), value); } }
        public string HoldTimerStatusMessage { get { return GetMessage(nameof(HoldTimer)); } set { SetMessage(nameof(HoldTimer), value); } }
        public bool ProlongTimerInfiniteChecked { get { return Get<bool>(nameof(ProlongTimerInfiniteChecked)); } set { Set(nameof(ProlongTimerInfiniteChecked), value); } }
        public int ProlongTimer { get { return Get<int>(nameof(ProlongTimer)); } set { Set(nameof(ProlongTimer), value); } }
        public BorderStatus ProlongTimerStatus { get { return GetStatus(nameof(ProlongTimer)); } set { SetStatus(nameof(ProlongTimer), value); } }
        public string ProlongTimerStatusMessage { get { return GetMessage(nameof(ProlongTimer)); } set { SetMessage(nameof(ProlongTimer), value); } }
        public int LightStatus { get { return Get<int>(nameof(LightStatus)); } set { Set(nameof(LightStatus), value); } }
        public BorderStatus LightStatusStatus { get { return GetStatus(nameof(LightStatus)); } set { SetStatus(nameof(LightStatus), value); } }
        public string LightStatusStatusMessage { get { return GetMessage(nameof(LightStatus)); } set { SetMessage(nameof(LightStatus), value); } }
        public int BackgroundLevel { get { return Get<int>(nameof(BackgroundLevel)); } set { Set(nameof(BackgroundLevel), value); } }
        public BorderStatus BackgroundLevelStatus { get { return GetStatus(nameof(BackgroundLevel)); } set { SetStatus(nameof(BackgroundLevel), value); } }
        public string BackgroundLevelStatusMessage { get { return GetMessage(nameof(BackgroundLevel)); } set { SetMessage(nameof(BackgroundLevel), value); } }
        public int Group1OccupancyMode { get { return Get<int>(nameof(Group1OccupancyMode)); } set { Set(nameof(Group1OccupancyMode), value); } }
        public BorderStatus Group1OccupancyModeStatus { get { return GetStatus(nameof(Group1OccupancyMode)); } set { SetStatus(nameof(Group1OccupancyMode), value); } }
        public string Group1OccupancyModeStatusMessage { get { return GetMessage(nameof(Group1OccupancyMode)); } set { SetMessage(nameof(Group1OccupancyMode), value); } }
        public int CalibratedSetpoint { get { return Get<int>(nameof(CalibratedSetpoint)); } set { Set(nameof(CalibratedSetpoint), value); } }
        public int RetentionTime { get { return Get<int>(nameof(RetentionTime)); } set { Set(nameof(RetentionTime), value); } }
        public BorderStatus RetentionTimeStatus { get { return GetStatus(nameof(RetentionTime)); } set { SetStatus(nameof(RetentionTime), value); } }
        public string RetentionTimeStatusMessage { get { return GetMessage(nameof(RetentionTime)); } set { SetMessage(nameof(RetentionTime), value); } }

        public void SetLightStatusValues(Dictionary<int, string> options) { SetOptions(nameof(LightStatus), options); }
        public void SetOccupancyModes(Dictionary<int, string> options) { SetOptions(nameof(Group1OccupancyMode), options); }
        public void SetRetentionTimes(Dictionary<int, string> options) { SetOptions(nameof(RetentionTime), options); }
    }
}
