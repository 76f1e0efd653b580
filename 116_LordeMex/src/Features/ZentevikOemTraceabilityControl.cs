using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// Zentevik widget for OEM traceability configuration.
    /// </summary>
    public partial class ZentevikOemTraceabilityControl : UserControl
    {
        #region Private fields

        private readonly ZentevikStatusDecorator _txtGtinDecorator;
        private readonly ZentevikStatusDecorator _txtIdentificationNumberDecorator;

        private bool _suspendEvents;
        private bool _configuringAllowed = true;
        private bool _hasUseDeviceUid;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantiate the OemTraceability widget.
        /// </summary>
        public ZentevikOemTraceabilityControl()
        {
            InitializeComponent();

            _txtGtinDecorator = new ZentevikStatusDecorator(txtGtin);
            _txtIdentificationNumberDecorator = new ZentevikStatusDecorator(txtIdentificationNumber);
        }

        #endregion

        #region Public properties and events

        /// <summary>Triggered when value of ContentFormatId is changed.</summary>
        public event EventHandler ContentFormatIdChanged;

        /// <summary>Triggered when value of Gtin is changed.</summary>
        public event EventHandler GtinChanged;

        /// <summary>Triggered when value of IdentificationNumber is changed.</summary>
        public event EventHandler IdentificationNumberChanged;

        /// <summary>Triggered when value of EnabledUseDeviceUid is changed.</summary>
        public event EventHandler EnabledUseDeviceUidChanged;

        /// <summary>Represents the content format ID value</summary>
        public ushort ContentFormatId
        {
            get
            {
                CheckDisposedStatus();
                // SelectedIndex is -1 when nothing is selected, so the getter falls back to 0
                // instead of unboxing a null SelectedValue. Both reads go through Threading so the
                // combo box is only touched on its owning thread.
                var hasSelection = Threading.ExecuteActionWithReturn(() => { return cboContentFormatId.SelectedIndex > -1; }, this);
                return hasSelection ? (ushort)Threading.ExecuteActionWithReturn(() => { return cboContentFormatId.SelectedValue; }, this) : (ushort)0;
            }
            set
            {
                CheckDisposedStatus();
                // Setting a key that is not in the data source leaves the selection unchanged.
                // This setter is not guarded by _suspendEvents, so a change here raises
                // ContentFormatIdChanged.
                Threading.ExecuteAction(() => { cboContentFormatId.SelectedValue = value; }, this);
            }
        }

        /// <summary>Represents the GTIN (EAN13) value</summary>
        public string Gtin
        {
            get
            {
                CheckDisposedStatus();
                return Threading.ExecuteActionWithReturn(() => { return txtGtin.Text; }, this);
            }
            set
            {
                CheckDisposedStatus();
                // Text is only assigned when it differs, so an identical value causes no
                // TextChanged.
                Threading.ExecuteAction(() => { if (txtGtin.Text != value) { txtGtin.Text = value; } }, this);
            }
        }

        /// <summary>Represents the status of the widget's control</summary>
        public BorderStatus GtinStatus
        {
            get
            {
                CheckDisposedStatus();
                return txtGtin.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { txtGtin.WidgetStatus = value; }, this);
            }
        }

        /// <summary>Represents the status message of the error provider control</summary>
        public string GtinStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _txtGtinDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _txtGtinDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>Represents the IdentificationNumber value</summary>
        public string IdentificationNumber
        {
            get
            {
                CheckDisposedStatus();
                return Threading.ExecuteActionWithReturn(() => { return txtIdentificationNumber.Text; }, this);
            }
            set
            {
                CheckDisposedStatus();
                // Only assigned when it differs, as with Gtin.
                Threading.ExecuteAction(() => { if (txtIdentificationNumber.Text != value) { txtIdentificationNumber.Text = value; } }, this);
            }
        }

        /// <summary>Represents the status of the widget's control</summary>
        public BorderStatus IdentificationNumberStatus
        {
            get
            {
                CheckDisposedStatus();
                return txtIdentificationNumber.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { txtIdentificationNumber.WidgetStatus = value; }, this);
            }
        }

        /// <summary>Represents the status message of the error provider control</summary>
        public string IdentificationNumberStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _txtIdentificationNumberDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _txtIdentificationNumberDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>Represents whether the device has a UID</summary>
        public bool HasUseDeviceUid
        {
            set
            {
                CheckDisposedStatus();
                _hasUseDeviceUid = value;
                // Showing the checkbox is the only effect here; the checked state and the
                // identification number field are left as they were.
                Threading.ExecuteAction(UpdateControlsVisibility, this);
            }
            get
            {
                CheckDisposedStatus();
                return _hasUseDeviceUid;
            }
        }

        /// <summary>Represents whether the UseDeviceUid checkbox is checked or not</summary>
        public bool EnabledUseDeviceUid
        {
            set
            {
                CheckDisposedStatus();
                // Unchecking the box re-enables manual entry of the identification number;
                // checking it disables the text box. The checkbox's own change handler can still
                // raise EnabledUseDeviceUidChanged unless events are suspended.
                Threading.ExecuteAction(() => { UpdateUseDeviceUid(value); }, this);
            }
            get
            {
                CheckDisposedStatus();
                return enabledDeviceUid.Checked;
            }
        }

        /// <summary>Represents whether the components responsible to configure OemTraceability can be configured
        /// (when set to true), or not (when set to false)</summary>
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
                    // Disabling the outer table disables every child, including rows added to
                    // tlpDynamicItems. The cached flag skips redundant cross-thread calls.
                    Threading.ExecuteAction(() => { tlpOemTraceability.Enabled = value; }, this);
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Initialize the values of the ComboBox controls in the widget.
        /// </summary>
        /// <param name="contentFormats">Content format values to be displayed in the widget</param>
        public void InitializeComboBoxes(Dictionary<ushort, string> contentFormats)
        {
            // Binding a DataSource and setting SelectedValue both raise SelectedIndexChanged. The
            // flag keeps those programmatic changes from reaching ContentFormatIdChanged
            // subscribers.
            _suspendEvents = true;

            cboContentFormatId.ValueMember = "Key";
            cboContentFormatId.DisplayMember = "Value";
            // ToList gives the combo box a list of KeyValuePair items, so "Key" and "Value"
            // resolve against their properties. An empty dictionary makes First throw, and
            // _suspendEvents then stays true.
            cboContentFormatId.DataSource = contentFormats.ToList();
            // Preselects the first entry in the dictionary's enumeration order.
            cboContentFormatId.SelectedValue = contentFormats.First().Key;

            _suspendEvents = false;
        }

        /// <summary>
        /// Prevent events from being executed.
        /// </summary>
        public void SuspendEvent()
        {
            // Only ContentFormatIdChanged and EnabledUseDeviceUidChanged honour this flag.
            // GtinChanged and IdentificationNumberChanged are raised from Validating and are never
            // suppressed.
            _suspendEvents = true;
        }

        /// <summary>
        /// Allow events to be executed.
        /// </summary>
        public void ResumeEvent()
        {
            _suspendEvents = false;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed, false otherwise.</param>
        protected override void Dispose(bool disposing)
        {
            // The decorators are created in the constructor and are owned by this control, so they
            // are released on both the disposing and finalizer paths.
            _txtGtinDecorator.Dispose();
            _txtIdentificationNumberDecorator.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Private controls events

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void KeyPressNumbersOnly(object sender, KeyPressEventArgs e)
        {
            // Control characters such as backspace pass through so editing still works. Pasted
            // text does not go through KeyPress and is not filtered here.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void ContentFormatIdValueChanged(object sender, EventArgs e)
        {
            if (!_suspendEvents)
            {
                ContentFormatIdChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// This fires when focus leaves the box, not on every keystroke, and even if the text is
        /// unchanged. The event is never cancelled, so focus can always move on.
        /// </summary>
        private void GtinValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GtinChanged?.Invoke(this, new EventArgs());
        }

        private void IdentificationNumberValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IdentificationNumberChanged?.Invoke(this, new EventArgs());
        }

        private void UseDeviceUidCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            if (!_suspendEvents)
            {
                EnabledUseDeviceUidChanged?.Invoke(this, new EventArgs());
            }
        }

        #endregion

        #region Private methods

        private void UpdateControlsVisibility()
        {
            // Reads the cached flag through the property, so this also checks for disposal.
            enabledDeviceUid.Visible = HasUseDeviceUid;
        }

        private void UpdateUseDeviceUid(bool value)
        {
            enabledDeviceUid.Checked = value;
            txtIdentificationNumber.Enabled = !value;
        }

        #endregion
    }
}
