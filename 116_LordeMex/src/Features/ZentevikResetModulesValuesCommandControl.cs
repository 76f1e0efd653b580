/*
 * Wraps a lamp on time slider (unit "h") and a reset checkbox, turning their change notifications
 * into the FeatureResetEnabledChanged and ValuesChanged events. Every property accessor first
 * throws ObjectDisposedException once the control is disposed. Getters read the child controls
 * directly. Setters pass the write to Threading.ExecuteAction along with this control instead of
 * touching the child themselves. The slider's status message lives in a decorator built around the
 * slider, which is disposed together with this control.
 */
using System;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// Control allows user to configure and reset.
    /// </summary>
    public partial class ZentevikResetModulesValuesCommandControl : UserControl
    {
        /// <summary>
        /// Holds the slider's status message; the SetLampUptimeValueStatusMessage property reads
        /// and writes it.
        /// </summary>
        private readonly ZentevikStatusDecorator _valueDecorator;
        /// <summary>
        /// Starts true, which matches the children's default enabled state, so no update is needed
        /// until the flag changes.
        /// </summary>
        private bool _configuringAllowed = true;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ZentevikResetModulesValuesCommandControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the slider field is only assigned there.
            _valueDecorator = new ZentevikStatusDecorator(zentevikSliderLampOntime);
        }
        #region Events

        /// <summary>
        /// Feature reset enabled changed event.
        /// </summary>
        public event EventHandler FeatureResetEnabledChanged;

        /// <summary>
        /// Values changed event.
        /// </summary>
        public event EventHandler ValuesChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Holds no cached copy: the value is always whatever the slider currently reports as its
        /// Minimum.
        /// </summary>
        public int MinLampUptime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderLampOntime.Minimum;
            }

            set
            {
                CheckDisposedStatus();
                var sliderMin = value;
                Threading.ExecuteAction(()=> { zentevikSliderLampOntime.Minimum = sliderMin; }, this);
            }
        }

        public int MaxLampUptime
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderLampOntime.Maximum;
            }

            set
            {
                CheckDisposedStatus();
                var sliderMax = value;
                Threading.ExecuteAction(() => { zentevikSliderLampOntime.Maximum = sliderMax; }, this);
            }
        }

        /// <summary>
        /// Despite the name, both the getter and the setter work on the slider's current Value.
        /// </summary>
        public int SetLampUptimeValue
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderLampOntime.Value;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { zentevikSliderLampOntime.Value = value; }, this);
            }
        }

        public BorderStatus SetLampUptimeValueStatus
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSliderLampOntime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => {zentevikSliderLampOntime.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// The text is kept by the decorator rather than by this control, so the getter returns the
        /// decorator's current message.
        /// </summary>
        public string SetLampUptimeValueStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _valueDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _valueDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Reflects the checkbox, which the designer sets to checked initially.
        /// </summary>
        public bool ResetEnabled
        {
            get
            {
                CheckDisposedStatus();
                return resetEnabledCheckBox.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { resetEnabledCheckBox.Checked = value;}, this);
            }
        }
        /// <summary>
        /// Can the user config the value.
        /// </summary>
        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _configuringAllowed;
            }

            set
            {
                CheckDisposedStatus();
                // Skips redundant work; for example, setting false twice runs ExecuteUpdates only
                // once.
                if (_configuringAllowed == value) return;
                _configuringAllowed = value;
                Threading.ExecuteAction(ExecuteUpdates, this);
            }
        }

        #endregion

        /// <summary>
        /// Clean up resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The decorator is disposed here whether disposing is true or false.
            _valueDecorator.Dispose();
            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed) throw new ObjectDisposedException(GetType().Name);
        }

        private void ExecuteUpdates()
        {
            // Locks both children against user input while configuring is disallowed; the
            // properties can still be set from code.
            resetEnabledCheckBox.Enabled = _configuringAllowed;
            zentevikSliderLampOntime.Enabled = _configuringAllowed;
        }

        private void ResetEnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            InvokeFeatureEnabledChanged();
        }


        private void ZentevikSliderLampUptimeValueChangedEvent(object sender, EventArgs e)
        {
            InvokeValuesChanged();
        }

        private void InvokeFeatureEnabledChanged()
        {
            // A fresh EventArgs is passed each time, and nothing happens when there are no
            // subscribers.
            FeatureResetEnabledChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeValuesChanged()
        {
            ValuesChanged?.Invoke(this, new EventArgs());
        }
    }
}
