/*
 * Wraps a check box and a slider in one table layout, exposes the slider's range, value, unit and
 * status and the check box state as properties, and re-raises both controls' change events as
 * FeatureEnabledChanged and ValueChanged. Three flags, _hasEnabled, _enablingAllowed and
 * _configuringAllowed, are kept in fields and pushed to the child controls together by
 * ExecuteUpdates, which each flag setter routes through Threading.ExecuteAction. Every accessor
 * first throws ObjectDisposedException once the control is disposed.
 */
using System;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public partial class ZentevikSingleSliderControl : UserControl
    {
        /// <summary>
        /// Height in pixels of the check box row while it is shown; it matches the designer's 35F
        /// first row, and ExecuteUpdates sets that row to 0 to collapse it.
        /// </summary>
        private const int DEFAULT_ROW_HEIGHT = 35;

        /// <summary>
        /// Attached to the slider in the constructor; it carries the status message text and is
        /// disposed together with this control.
        /// </summary>
        private readonly ZentevikStatusDecorator _valueDecorator;

        private bool _hasEnabled = true;

        private bool _enablingAllowed = true;

        private bool _configuringAllowed = true;

        public ZentevikSingleSliderControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since zentevikSlider is null until the designer
            // code creates it.
            _valueDecorator = new ZentevikStatusDecorator(zentevikSlider);
        }

        public event EventHandler FeatureEnabledChanged;

        public event EventHandler ValueChanged;

        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                return chkEnabled.Checked;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    // Set the class private variable
                    chkEnabled.Checked = value;
                }, this);
            }
        }

        public bool HasEnabled
        {
            get
            {
                CheckDisposedStatus();
                return _hasEnabled;
            }

            set
            {
                CheckDisposedStatus();
                // Unlike EnablingAllowed and ConfiguringAllowed, this setter queues ExecuteUpdates
                // even when the value is unchanged.
                _hasEnabled = value;
                Threading.ExecuteAction(ExecuteUpdates, this);
            }
        }

        public bool EnablingAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _enablingAllowed;
            }

            set
            {
                CheckDisposedStatus();

                // An equal value returns without queuing ExecuteUpdates.
                if (_enablingAllowed != value)
                {
                    _enablingAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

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

                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        public int MinValue
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSlider.Minimum;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    zentevikSlider.Minimum = value;
                }, this);
            }
        }

        public int MaxValue
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSlider.Maximum;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    zentevikSlider.Maximum = value;
                }, this);
            }
        }

        public int Value
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSlider.Value;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    zentevikSlider.Value = value;
                }, this);
            }
        }

        public BorderStatus ValueStatus
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSlider.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    zentevikSlider.WidgetStatus = value;
                }, this);
            }
        }

        public string ValueStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _valueDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _valueDecorator.StatusMessage = value;
                }, this);
            }
        }

        public string Unit
        {
            get
            {
                CheckDisposedStatus();
                return zentevikSlider.Unit;
            }

            set
            {
                CheckDisposedStatus();
                zentevikSlider.Unit = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The decorator is disposed before base.Dispose whatever the value of disposing;
            // afterwards the IsDisposed checks turn any property access into
            // ObjectDisposedException.
            _valueDecorator.Dispose();
            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Applies all three flags at once, so any one setter refreshes the whole state. For
        /// example, HasEnabled = false hides the check box and sets the row 0 height from 35 to 0,
        /// letting the slider row move up, while EnablingAllowed and ConfiguringAllowed only toggle
        /// Enabled on the check box and the slider.
        /// </summary>
        private void ExecuteUpdates()
        {
            chkEnabled.Visible = _hasEnabled;
            tableLayoutPanel1.RowStyles[0].Height = _hasEnabled ? DEFAULT_ROW_HEIGHT : 0;
            chkEnabled.Enabled = _enablingAllowed;
            zentevikSlider.Enabled = _configuringAllowed;
        }

        private void EnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            // Passes this control as the sender with fresh EventArgs, so subscribers never see the
            // inner check box; nothing is raised when there are no subscribers.
            FeatureEnabledChanged?.Invoke(this, new EventArgs());
        }

        private void ZentevikSlider1ValueChangedEvent(object sender, EventArgs e)
        {
            // Same forwarding for the slider: the inner sender is replaced by this control.
            ValueChanged?.Invoke(this, new EventArgs());
        }
    }
}
