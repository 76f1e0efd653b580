using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Editor of the minimum dim level of the 1-10 V interface: light level, dimming curve, dim to off with its fade times, fast fade and the 0.5/1.0 V switch-off threshold.
    /// </summary>
    public class ZentevikMinDimLevel1To10VFastFadeControl : ZentevikFeatureFieldsControl
    {
        public ZentevikMinDimLevel1To10VFastFadeControl()
        {
            AddNumeric(nameof(LightLevelValue), 0, 65535);
            AddCombo(nameof(CurveSelectionValue));
            AddCheck(nameof(EnableDimToOff));
            AddCombo(nameof(FadeOnTimeValue));
            AddCombo(nameof(FadeOffTimeValue));
            AddCheck(nameof(EnableFastFade));
            AddCheck(nameof(Enable05DimtoOffthreshold));
            AddCheck(nameof(Enable10DimtoOffthreshold));
        }

        public event EventHandler ValueChanged { add { GetField(nameof(LightLevelValue)).Changed += value; GetField(nameof(CurveSelectionValue)).Changed += value; } remove { GetField(nameof(LightLevelValue)).Changed -= value; GetField(nameof(CurveSelectionValue)).Changed -= value; } }
        public new event EventHandler EnabledChanged { add { FeatureEnabledChanged += value; } remove { FeatureEnabledChanged -= value; } }
        public event EventHandler EnabledDimToOffChanged { add { GetField(nameof(EnableDimToOff)).Changed += value; } remove { GetField(nameof(EnableDimToOff)).Changed -= value; } }
        public event EventHandler FadeOnTimeValueChanged { add { GetField(nameof(FadeOnTimeValue)).Changed += value; } remove { GetField(nameof(FadeOnTimeValue)).Changed -= value; } }
        public event EventHandler FadeOffTimeValueChanged { add { GetField(nameof(FadeOffTimeValue)).Changed += value; } remove { GetField(nameof(FadeOffTimeValue)).Changed -= value; } }
        public event EventHandler EnabledFastFadeChanged { add { GetField(nameof(EnableFastFade)).Changed += value; } remove { GetField(nameof(EnableFastFade)).Changed -= value; } }
        public event EventHandler Enabled05SwitchOffThresholdChanged { add { GetField(nameof(Enable05DimtoOffthreshold)).Changed += value; } remove { GetField(nameof(Enable05DimtoOffthreshold)).Changed -= value; } }
        public event EventHandler Enabled10SwitchOffThresholdChanged { add { GetField(nameof(Enable10DimtoOffthreshold)).Changed += value; } remove { GetField(nameof(Enable10DimtoOffthreshold)).Changed -= value; } }

        public int LightLevelValue { get { return Get<int>(nameof(LightLevelValue)); } set { Set(nameof(LightLevelValue), value); } }
        public byte CurveSelectionValue { get { return Get<byte>(nameof(CurveSelectionValue)); } set { Set(nameof(CurveSelectionValue), value); } }
        public BorderStatus CurveSelectionValueStatus { get { return GetStatus(nameof(CurveSelectionValue)); } set { SetStatus(nameof(CurveSelectionValue), value); } }
        public string CurveSelectionValueStatusMessage { get { return GetMessage(nameof(CurveSelectionValue)); } set { SetMessage(nameof(CurveSelectionValue), value); } }
        public bool EnableDimToOff { get { return Get<bool>(nameof(EnableDimToOff)); } set { Set(nameof(EnableDimToOff), value); } }
        public byte FadeOnTimeValue { get { return Get<byte>(nameof(FadeOnTimeValue)); } set { Set(nameof(FadeOnTimeValue), value); } }
        public BorderStatus FadeOnTimeValueStatus { get { return GetStatus(nameof(FadeOnTimeValue)); } set { SetStatus(nameof(FadeOnTimeValue), value); } }
        public string FadeOnTimeValueStatusMessage { get { return GetMessage(nameof(FadeOnTimeValue)); } set { SetMessage(nameof(FadeOnTimeValue), value); } }
        public byte FadeOffTimeValue { get { return Get<byte>(nameof(FadeOffTimeValue)); } set { Set(nameof(FadeOffTimeValue), value); } }
        public BorderStatus FadeOffTimeValueStatus { get { return GetStatus(nameof(FadeOffTimeValue)); } set { SetStatus(nameof(FadeOffTimeValue), value); } }
        public string FadeOffTimeValueStatusMessage { get { return GetMessage(nameof(FadeOffTimeValue)); } set { SetMessage(nameof(FadeOffTimeValue), value); } }
        public bool EnableFastFade { get { return Get<bool>(nameof(EnableFastFade)); } set { Set(nameof(EnableFastFade), value); } }
        public bool Enable05DimtoOffthreshold { get { return Get<bool>(nameof(Enable05DimtoOffthreshold)); } set { Set(nameof(Enable05DimtoOffthreshold), value); } }
        public bool Enable10DimtoOffthreshold { get { return Get<bool>(nameof(Enable10DimtoOffthreshold)); } set { Set(nameof(Enable10DimtoOffthreshold), value); } }
        public BorderStatus ValueStatus { get { return GetStatus(nameof(LightLevelValue)); } set { SetStatus(nameof(LightLevelValue), value); } }
        public string ValueStatusMessage { get { return GetMessage(nameof(LightLevelValue)); } set { SetMessage(nameof(LightLevelValue), value); } }

        public void InitializeCurveSelection(Dictionary<byte, string> options) { SetOptions(nameof(CurveSelectionValue), options.ToDictionary(o => (int)o.Key, o => o.Value)); }
        public void InitializeFadeTimes(Dictionary<byte, string> options) { SetOptions(nameof(FadeOnTimeValue), options.ToDictionary(o => (int)o.Key, o => o.Value)); SetOptions(nameof(FadeOffTimeValue), options.ToDictionary(o => (int)o.Key, o => o.Value)); }
        public bool HasCurveSelection { get { return _hasCurveSelection; } set { _hasCurveSelection = value; ShowFields("CurveSelection", value); } }
        private bool _hasCurveSelection = true;
        public bool HasDimToOff { get { return _hasDimToOff; } set { _hasDimToOff = value; ShowFields("EnableDimToOff", value); } }
        private bool _hasDimToOff = true;
        public bool HasFastFade { get { return _hasFastFade; } set { _hasFastFade = value; ShowFields("FastFade", value); } }
        private bool _hasFastFade = true;
        public bool HasDimOffThreshold { get { return _hasDimOffThreshold; } set { _hasDimOffThreshold = value; ShowFields("DimtoOffthreshold", value); } }
        private bool _hasDimOffThreshold = true;
        public bool HasFadeOnFadeOff { get { return _hasFadeOnFadeOff; } set { _hasFadeOnFadeOff = value; ShowFields("FadeOnTime", value); ShowFields("FadeOffTime", value); } }
        private bool _hasFadeOnFadeOff = true;
        public int LightLevelMinimum { get { return _lightLevelMinimum; } set { _lightLevelMinimum = value; SetMinimum(nameof(LightLevelValue), value); } }
        private int _lightLevelMinimum;
        public int LightLevelMaximum { get { return _lightLevelMaximum; } set { _lightLevelMaximum = value; SetMaximum(nameof(LightLevelValue), value); } }
        private int _lightLevelMaximum;
        public bool CanEnableDisable { get { return ShowEnabled; } set { ShowEnabled = value; } }
        public bool IsEnabled { get { return FeatureEnabled; } set { FeatureEnabled = value; } }
        public string LightLevelUnit { get { return _lightLevelUnit; } set { _lightLevelUnit = value; SetUnit(nameof(LightLevelValue), value); } }
        private string _lightLevelUnit;
    }
}
