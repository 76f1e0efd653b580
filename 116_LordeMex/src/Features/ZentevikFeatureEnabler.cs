using System;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Editor of a feature that has nothing to set but whether it is on: one enable check box.
    /// </summary>
    public class ZentevikFeatureEnabler : UserControl
    {
        private readonly ZentevikCheckBox _checkBox = new ZentevikCheckBox { LabelText = "Enable feature", Dock = DockStyle.Top, Height = 24 };
        private bool _settingValue;

        /// <summary>Raised when the user ticks or clears the check box (not when FeatureEnabled is set).</summary>
        public event EventHandler FeatureEnabledChanged;

        public ZentevikFeatureEnabler()
        {
            BackColor = System.Drawing.Color.White;
            Controls.Add(_checkBox);
            _checkBox.CheckChangedEvent += (sender, args) =>
            {
                if (!_settingValue)
                {
                    FeatureEnabledChanged?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        public bool FeatureEnabled
        {
            get { return _checkBox.Checked; }
            set
            {
                Utility.Threading.ExecuteAction(() =>
                {
                    _settingValue = true;
                    _checkBox.Checked = value;
                    _settingValue = false;
                }, this);
            }
        }

        public bool EnablingAllowed
        {
            get { return _checkBox.Enabled; }
            set { Utility.Threading.ExecuteAction(() => _checkBox.Enabled = value, this); }
        }
    }
}
