using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Two-channel version of <see cref="ZentevikDali207Control"/>: fast fade time and dimming curve
    /// for channel 1 and, in the members ending in 2, channel 2.
    /// </summary>
    public class ZentevikDali207DCControl : UserControl
    {
        private readonly ZentevikDali207Control _channel1 = new ZentevikDali207Control { Dock = DockStyle.Top };
        private readonly ZentevikDali207Control _channel2 = new ZentevikDali207Control { Dock = DockStyle.Top };
        private readonly ZentevikGroupBox _group1 = new ZentevikGroupBox { Text = "Channel 1", Dock = DockStyle.Top, AutoSize = true };
        private readonly ZentevikGroupBox _group2 = new ZentevikGroupBox { Text = "Channel 2", Dock = DockStyle.Top, AutoSize = true };

        public ZentevikDali207DCControl()
        {
            _group1.Controls.Add(_channel1);
            _group2.Controls.Add(_channel2);
            // Docked Top, the last added sits on top: channel 1 above channel 2.
            Controls.Add(_group2);
            Controls.Add(_group1);
            AutoSize = true;
            _channel1.ChangedFastFadeTime += (sender, args) => ChangedFastFadeTime?.Invoke(this, args);
            _channel1.ChangedDimmingCurve += (sender, args) => ChangedDimmingCurve?.Invoke(this, args);
            _channel2.ChangedFastFadeTime += (sender, args) => ChangedFastFadeTime2?.Invoke(this, args);
            _channel2.ChangedDimmingCurve += (sender, args) => ChangedDimmingCurve2?.Invoke(this, args);
        }

        public event EventHandler ChangedFastFadeTime;
        public event EventHandler ChangedDimmingCurve;
        public event EventHandler ChangedFastFadeTime2;
        public event EventHandler ChangedDimmingCurve2;

        public int FastFadeTime { get { return _channel1.FastFadeTime; } set { _channel1.FastFadeTime = value; } }
        public BorderStatus FastFadeTimeStatus { get { return _channel1.FastFadeTimeStatus; } set { _channel1.FastFadeTimeStatus = value; } }
        public string FadeTimeStatusMessage { get { return _channel1.FadeTimeStatusMessage; } set { _channel1.FadeTimeStatusMessage = value; } }
        public int DimmingCurve { get { return _channel1.DimmingCurve; } set { _channel1.DimmingCurve = value; } }
        public BorderStatus DimmingCurveStatus { get { return _channel1.DimmingCurveStatus; } set { _channel1.DimmingCurveStatus = value; } }
        public string DimmingCurveStatusMessage { get { return _channel1.DimmingCurveStatusMessage; } set { _channel1.DimmingCurveStatusMessage = value; } }

        public int FastFadeTime2 { get { return _channel2.FastFadeTime; } set { _channel2.FastFadeTime = value; } }
        public BorderStatus FastFadeTimeStatus2 { get { return _channel2.FastFadeTimeStatus; } set { _channel2.FastFadeTimeStatus = value; } }
        public string FadeTimeStatusMessage2 { get { return _channel2.FadeTimeStatusMessage; } set { _channel2.FadeTimeStatusMessage = value; } }
        public int DimmingCurve2 { get { return _channel2.DimmingCurve; } set { _channel2.DimmingCurve = value; } }
        public BorderStatus DimmingCurveStatus2 { get { return _channel2.DimmingCurveStatus; } set { _channel2.DimmingCurveStatus = value; } }
        public string DimmingCurveStatusMessage2 { get { return _channel2.DimmingCurveStatusMessage; } set { _channel2.DimmingCurveStatusMessage = value; } }

        public bool ConfiguringAllowed
        {
            get { return _channel1.ConfiguringAllowed; }
            set { _channel1.ConfiguringAllowed = value; _channel2.ConfiguringAllowed = value; }
        }

        /// <summary>Sets the fast fade time options of both channels.</summary>
        public void FadeTimeConfigurations(Dictionary<int, string> configurations)
        {
            _channel1.FadeTimeConfigurations(configurations);
            _channel2.FadeTimeConfigurations(configurations);
        }

        /// <summary>Sets the dimming curve options of both channels.</summary>
        public void DimmingCurveConfigurations(Dictionary<int, string> configurations)
        {
            _channel1.DimmingCurveConfigurations(configurations);
            _channel2.DimmingCurveConfigurations(configurations);
        }

        public void SuspentEvents()
        {
            _channel1.SuspentEvents();
            _channel2.SuspentEvents();
        }

        public void ResumeEvents()
        {
            _channel1.ResumeEvents();
            _channel2.ResumeEvents();
        }
    }
}
