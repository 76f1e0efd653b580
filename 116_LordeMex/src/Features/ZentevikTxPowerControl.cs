using System;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// Tx power control with status indicator.
    /// </summary>
    public partial class ZentevikTxPowerControl : UserControl
    {
        /// <summary>
        /// Wraps the slider so a status message can be shown; created once in the constructor and
        /// disposed in Dispose.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorTxPower;
        /// <summary>
        /// When true, slider value changes are not forwarded as ChangedTxPower; toggled only by
        /// SuspendEvents and ResumeEvents.
        /// </summary>
        private bool _holdEvents;
        /// <summary>
        /// Last value written through the setter or taken from the slider, used only to skip
        /// repeated writes; the getter reads the slider instead.
        /// </summary>
        private int _txPower;
        private BorderStatus _txPowerStatus;
        private string _txPowerMessage;
        private int _txPowerMin;
        private int _txPowerMax;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ZentevikTxPowerControl()
        {
            InitializeComponent();
            _decoratorTxPower = new ZentevikStatusDecorator(slrTxPower);
        }

        /// <summary>
        /// Event is fired whenever the Tx power is changed.
        /// </summary>
        public event EventHandler ChangedTxPower;

        /// <summary>
        /// Tx powers in dBm.
        /// </summary>
        public int TxPower
        {
            get
            {
                CheckDisposedStatus();
                return slrTxPower.Value;
            }

            set
            {
                CheckDisposedStatus();
                // Compares against the cached value, which also follows slider changes made by
                // the user.
                if (_txPower == value) return;

                _txPower = value;
                // The lambda reads the field when it runs, so if another set happens before it
                // executes, the newer value is applied.
                Threading.ExecuteAction(() =>
                {
                    slrTxPower.Value = _txPower;

                }, this);

            }
        }

        /// <summary>
        /// Status of the Tx Power value.
        /// </summary>
        public BorderStatus TxPowerStatus
        {
            get
            {
                CheckDisposedStatus();
                return _txPowerStatus;
            }
            set
            {
                CheckDisposedStatus();
                // Repeated assignment of the same status is ignored and causes no redraw.
                if (_txPowerStatus == value) return;

                _txPowerStatus = value;
                Threading.ExecuteAction(() =>
                {
                    slrTxPower.WidgetStatus = _txPowerStatus;
                }, this);

            }
        }

        /// <summary>
        /// Status message of the Tx Power value.
        /// </summary>
        public string TxPowerMessage
        {
            get
            {
                CheckDisposedStatus();
                return _txPowerMessage;
            }
            set
            {
                CheckDisposedStatus();
                // Plain string equality, so null and an empty string count as different messages.
                if (_txPowerMessage == value) return;

                _txPowerMessage = value;
                Threading.ExecuteAction(() =>
                {
                    _decoratorTxPower.StatusMessage = _txPowerMessage;
                }, this);
            }
        }

        /// <summary>
        /// Minimum Tx power in dBm.
        /// </summary>
        public int TxPowerMin
        {
            get
            {
                CheckDisposedStatus();
                return _txPowerMin;
            }
            set
            {
                CheckDisposedStatus();
                // Minimum and Maximum are pushed to the slider independently; when narrowing or
                // widening the range, the order of setting min and max matters if the slider
                // checks min against max.
                if (_txPowerMin == value) return;

                _txPowerMin = value;
                Threading.ExecuteAction(() => { slrTxPower.Minimum = _txPowerMin; }, this);
            }
        }

        /// <summary>
        /// Maximum Tx power in dBm.
        /// </summary>
        public int TxPowerMax
        {
            get
            {
                CheckDisposedStatus();
                return _txPowerMax;
            }
            set
            {
                CheckDisposedStatus();
                if (_txPowerMax == value) return;

                _txPowerMax = value;
                Threading.ExecuteAction(() => { slrTxPower.Maximum = _txPowerMax; }, this);
            }
        }

        /// <summary>
        /// Suspend changed events from the underlying slider.
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            _holdEvents = true;
        }

        /// <summary>
        /// Resume changed events from the underlying slider.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _holdEvents = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            // Disposed outside the disposing check, so it also runs on a finalizer path.
            _decoratorTxPower.Dispose();
            base.Dispose(disposing);
        }

        private void OnChangedTxPower()
        {
            // Suppressed changes are dropped, not queued; resuming does not raise a catch-up
            // event.
            if (_holdEvents) return;

            ChangedTxPower?.Invoke(this, EventArgs.Empty);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed) throw new ObjectDisposedException(GetType().Name);
        }


        /// <summary>
        /// Wired to the slider's ValueChangedEvent in InitializeComponent.
        /// </summary>
        private void TxPowerChangedEvent(object sender, EventArgs e)
        {
            _txPower = slrTxPower.Value;
            OnChangedTxPower();
        }
    }
}
