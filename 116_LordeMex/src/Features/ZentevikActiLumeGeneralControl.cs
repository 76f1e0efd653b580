/*
 * A WinForms panel of dropdowns, check boxes and one numeric text box, showing a device's general
 * settings, where each setting is exposed as a value property, a border-status property and a
 * status-message property. Setters and value getters run their control access inside
 * Threading.ExecuteAction with this control passed in; status getters read directly. Any user edit
 * that reaches ControlChanged or the text box validation calls InvokeValuesChanged on the parent
 * class. Every dropdown starts with one blank entry until the matching Set method supplies real
 * items. ConfiguringAllowed switches the whole table between enabled and disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public class ZentevikActiLumeGeneralControl : ZentevikActiLumeParentControl
    {
        /// <summary>
        /// Character code of the Backspace key; the key-press filter lets it through with digits so
        /// typed text can still be erased.
        /// </summary>
        private const char DELETE = (char)Keys.Back;
        /// <summary>
        /// Range used when the setpoint box is validated; the box's MaxLength of 5 lets up to 99999
        /// be typed, so values above 65535 are only caught at validation.
        /// </summary>
        private const int LIGHTSENSOR_CALIBRATED_SETPOINT_MIN = 0;
        private const int LIGHTSENSOR_CALIBRATED_SETPOINT_MAX = 65535;

        /// <summary>
        /// One decorator per input control, holding that control's status message; the constructor
        /// creates all ten after the controls exist, and Dispose disposes them.
        /// </summary>
        private readonly ZentevikStatusDecorator _configurationDecorator;
        private readonly ZentevikStatusDecorator _modeDecorator;
        private readonly ZentevikStatusDecorator _irChannelDecorator;
        private readonly ZentevikStatusDecorator _deploymentRegionDecorator;
        private readonly ZentevikStatusDecorator _fadeTimeDecorator;
        private readonly ZentevikStatusDecorator _sendHvacMessagesDecorator;
        private readonly ZentevikStatusDecorator _occupancySharingDecorator;
        private readonly ZentevikStatusDecorator _calibratedSetpointDecorator;
        private readonly ZentevikStatusDecorator _burnInDecorator;
        private readonly ZentevikStatusDecorator _walkTestDecorator;

        private ZentevikCheckBox chkSendHvac;
        private ZentevikLabel lblMode;
        private ZentevikComboBox cboMode;
        private ZentevikLabel lblIrChannel;
        private ZentevikLabel lblFadeTime;
        private ZentevikComboBox cboFadeTime;
        private ZentevikComboBox cboIrChannel;
        private ZentevikLabel lblFadeTimeUnit;
        private ZentevikLabel lblConfiguration;
        private ZentevikComboBox cboConfiguration;
        private ZentevikLabel lblRegion;
        private ZentevikComboBox cboRegion;
        private ZentevikLabel lblCalibrationSetpoint;
        private ZentevikTextBox txtCalibratedSetpoint;
        private ZentevikLabel lblCalibratedSetpointUnit;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel lblOccupancySharing;
        private ZentevikComboBox cboOccupancySharing;
        private ZentevikCheckBox chkWalkTest;
        private ZentevikCheckBox chkBurnIn;
        /// <summary>
        /// Starts true, matching the table's default enabled state; it is only applied to the view
        /// when ConfiguringAllowed changes it.
        /// </summary>
        private bool _configuringAllowed = true;

        /// <summary>
        /// When fullFunctionality is false, the fade time row is collapsed and its three controls
        /// are hidden; its property and Set method still work on the hidden combo.
        /// </summary>
        public ZentevikActiLumeGeneralControl(bool fullFunctionality)
        {
            InitializeComponent();
            // Each dropdown gets a single placeholder item keyed 0 with empty text, which stays
            // until the matching Set method replaces the items.
            InitializeComboBox(cboConfiguration, new Dictionary<int, string> { { 0, string.Empty } });
            InitializeComboBox(cboMode, new Dictionary<int, string> { { 0, string.Empty } });
            InitializeComboBox(cboIrChannel, new Dictionary<int, string> { { 0, string.Empty } });
            InitializeComboBox(cboRegion, new Dictionary<int, string> { { 0, string.Empty } });
            InitializeComboBox(cboFadeTime, new Dictionary<int, string> { { 0, string.Empty } });
            InitializeComboBox(cboOccupancySharing, new Dictionary<int, string> { { 0, string.Empty } });
            // Row 4 is the row that InitializeComponent fills with the fade time label, combo and
            // unit label, so this index must follow any change to that row order; a height of 0
            // collapses it.
            tableLayoutPanel1.RowStyles[4].Height = fullFunctionality ? 25 : 0;
            cboFadeTime.Visible = fullFunctionality;
            lblFadeTime.Visible = fullFunctionality;
            lblFadeTimeUnit.Visible = fullFunctionality;
            // Created after InitializeComponent, because each decorator is given an already built
            // control.
            _configurationDecorator = new ZentevikStatusDecorator(cboConfiguration);
            _modeDecorator = new ZentevikStatusDecorator(cboMode);
            _irChannelDecorator = new ZentevikStatusDecorator(cboIrChannel);
            _deploymentRegionDecorator = new ZentevikStatusDecorator(cboRegion);
            _fadeTimeDecorator = new ZentevikStatusDecorator(cboFadeTime);
            _sendHvacMessagesDecorator = new ZentevikStatusDecorator(chkSendHvac);
            _occupancySharingDecorator = new ZentevikStatusDecorator(cboOccupancySharing);
            _calibratedSetpointDecorator = new ZentevikStatusDecorator(txtCalibratedSetpoint);
            _burnInDecorator = new ZentevikStatusDecorator(chkBurnIn);
            _walkTestDecorator = new ZentevikStatusDecorator(chkWalkTest);
        }

        #region Public

        /// <summary>
        /// Selected dropdown key, read and written through GetComboBoxValue and SetComboBoxValue
        /// from the parent class.
        /// </summary>
        public int Configuration
        {
            get
            {
                CheckDisposedStatus();
                var value = 0;
                // The result is read from the captured local after ExecuteAction returns, so the
                // getter returns 0 unless the action has run by then.
                Threading.ExecuteAction(() =>
                {
                    value = GetComboBoxValue(cboConfiguration);
                }, this);
                return value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    SetComboBoxValue(cboConfiguration, value);
                }, this);
            }
        }
        /// <summary>
        /// The getter reads WidgetStatus without ExecuteAction, while the setter assigns it through
        /// ExecuteAction.
        /// </summary>
        public BorderStatus ConfigurationStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboConfiguration.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboConfiguration.WidgetStatus = value;
                }, this);
            }
        }
        /// <summary>
        /// The text lives in the decorator, not the control; the getter reads it directly and the
        /// setter goes through ExecuteAction.
        /// </summary>
        public string ConfigurationStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _configurationDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _configurationDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Same pattern as Configuration, backed by the mode dropdown.
        /// </summary>
        public int Mode
        {
            get
            {
                CheckDisposedStatus();
                var value = 0;
                Threading.ExecuteAction(() =>
                {
                    value = GetComboBoxValue(cboMode);
                }, this);
                return value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    SetComboBoxValue(cboMode, value);
                }, this);
            }
        }
        public BorderStatus ModeStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboMode.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboMode.WidgetStatus = value;
                }, this);
            }
        }
        public string ModeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _modeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _modeDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Same pattern as Configuration, backed by the IR channel dropdown.
        /// </summary>
        public int IrChannel
        {
            get
            {
                CheckDisposedStatus();
                var value = 0;
                Threading.ExecuteAction(() =>
                {
                    value = GetComboBoxValue(cboIrChannel);
                }, this);
                return value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    SetComboBoxValue(cboIrChannel, value);
                }, this);
            }
        }
        public BorderStatus IrChannelStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboIrChannel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboIrChannel.WidgetStatus = value;
                }, this);
            }
        }
        public string IrChannelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _irChannelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _irChannelDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Same pattern as Configuration, backed by the region dropdown.
        /// </summary>
        public int DeploymentRegion
        {
            get
            {
                CheckDisposedStatus();
                var value = 0;
                Threading.ExecuteAction(() =>
                {
                    value = GetComboBoxValue(cboRegion);
                }, this);
                return value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    SetComboBoxValue(cboRegion, value);
                }, this);
            }
        }
        public BorderStatus DeploymentRegionStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboRegion.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboRegion.WidgetStatus = value;
                }, this);
            }
        }
        public string DeploymentRegionStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _deploymentRegionDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _deploymentRegionDecorator.StatusMessage = value;
                }, this);
            }
        }
        
        /// <summary>
        /// Backed by the fade time dropdown, which is hidden when the control is built without full
        /// functionality.
        /// </summary>
        public int FadeTime
        {
            get
            {
                CheckDisposedStatus();
                var value = 0;
                Threading.ExecuteAction(() =>
                {
                    value = GetComboBoxValue(cboFadeTime);
                }, this);
                return value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    SetComboBoxValue(cboFadeTime, value);
                }, this);
            }
        }
        public BorderStatus FadeTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboFadeTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboFadeTime.WidgetStatus = value;
                }, this);
            }
        }
        public string FadeTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _fadeTimeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _fadeTimeDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Mirrors the Checked state of the HVAC check box, whose CheckChangedEvent is wired to
        /// ControlChanged.
        /// </summary>
        public bool SendHvacMessages
        {
            get
            {
                CheckDisposedStatus();
                var value = false;
                Threading.ExecuteAction(() =>
                {
                    value = chkSendHvac.Checked;
                }, this);
                return value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    chkSendHvac.Checked = value;
                }, this);
            }
        }
        public BorderStatus SendHvacMessagesStatus
        {
            get
            {
                CheckDisposedStatus();
                return chkSendHvac.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    chkSendHvac.WidgetStatus = value;
                }, this);
            }
        }
        public string SendHvacMessagesStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _sendHvacMessagesDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _sendHvacMessagesDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Same pattern as Configuration, backed by the occupancy sharing dropdown; its items come
        /// from SetOccupancyModes.
        /// </summary>
        public int OccupancySharing
        {
            get
            {
                CheckDisposedStatus();
                var value = 0;
                Threading.ExecuteAction(() =>
                {
                    value = GetComboBoxValue(cboOccupancySharing);
                }, this);
                return value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    SetComboBoxValue(cboOccupancySharing, value);
                }, this);
            }
        }
        public BorderStatus OccupancySharingStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboOccupancySharing.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboOccupancySharing.WidgetStatus = value;
                }, this);
            }
        }
        public string OccupancySharingStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _occupancySharingDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _occupancySharingDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Parsed from the box text rather than held in a field, so it reflects whatever is in the
        /// box at the moment.
        /// </summary>
        public int CalibratedSetpoint
        {
            get
            {
                CheckDisposedStatus();
                var text = string.Empty;
                Threading.ExecuteAction(() =>
                {
                    text = txtCalibratedSetpoint.Text;
                }, this);

                // Empty or unparsable text yields 0, e.g. "" gives 0 and "1200" gives 1200; no
                // clipping happens here, so typed text such as "99999" is returned as 99999 until
                // validation rewrites it.
                if (int.TryParse(text, out int value))
                {
                    return value;
                }
                return 0;
            }
            // Writes the number in invariant form without clipping to the 0 to 65535 range.
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    txtCalibratedSetpoint.Text = value.ToString(CultureInfo.InvariantCulture);
                }, this);

                // Raised explicitly because the text box has no text-changed handler wired; the
                // dropdown setters rely on SelectedIndexChanged instead.
                InvokeValuesChanged();
            }
        }
        public BorderStatus CalibratedSetpointStatus
        {
            get
            {
                CheckDisposedStatus();
                return txtCalibratedSetpoint.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    txtCalibratedSetpoint.WidgetStatus = value;
                }, this);
            }
        }
        public string CalibratedSetpointStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _calibratedSetpointDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _calibratedSetpointDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Mirrors the Checked state of the burn-in check box, whose CheckChangedEvent is wired to
        /// ControlChanged.
        /// </summary>
        public bool BurnIn
        {
            get
            {
                CheckDisposedStatus();
                var value = false;
                Threading.ExecuteAction(() =>
                {
                    value = chkBurnIn.Checked;
                }, this);
                return value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    chkBurnIn.Checked = value;
                }, this);
            }
        }
        public BorderStatus BurnInStatus
        {
            get
            {
                CheckDisposedStatus();
                return chkBurnIn.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    chkBurnIn.WidgetStatus = value;
                }, this);
            }
        }
        public string BurnInStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _burnInDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _burnInDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Mirrors the Checked state of the walk test check box, whose CheckChangedEvent is wired
        /// to ControlChanged.
        /// </summary>
        public bool WalkTest
        {
            get
            {
                CheckDisposedStatus();
                var value = false;
                Threading.ExecuteAction(() =>
                {
                    value = chkWalkTest.Checked;
                }, this);
                return value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    chkWalkTest.Checked = value;
                }, this);
            }
        }
        public BorderStatus WalkTestStatus
        {
            get
            {
                CheckDisposedStatus();
                return chkWalkTest.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    chkWalkTest.WidgetStatus = value;
                }, this);
            }
        }
        public string WalkTestStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _walkTestDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _walkTestDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Controls whether the user can edit any setting; the view is only updated when the value
        /// actually changes.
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
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    // Disabling the table panel disables every input placed in it.
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Replaces the configuration dropdown's items through InitializeComboBox from the parent
        /// class; what becomes of the current selection is decided there.
        /// </summary>
        public void SetConfigurations(Dictionary<int, string> configurations)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(cboConfiguration, configurations);
            }, this);
        }
        /// <summary>
        /// Replaces the IR channel dropdown's items through InitializeComboBox.
        /// </summary>
        public void SetIrChannels(Dictionary<int, string> irChannels)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(cboIrChannel, irChannels);
            }, this);
        }
        /// <summary>
        /// Replaces the region dropdown's items through InitializeComboBox.
        /// </summary>
        public void SetRegions(Dictionary<int, string> regions)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(cboRegion, regions);
            }, this);
        }
        /// <summary>
        /// Replaces the fade time dropdown's items, even when that row is hidden.
        /// </summary>
        public void SetFadeTimes(Dictionary<int, string> fadeTimes)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(cboFadeTime, fadeTimes);
            }, this);
        }
        /// <summary>
        /// Replaces the mode dropdown's items through InitializeComboBox.
        /// </summary>
        public void SetModes(Dictionary<int, string> modes)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(cboMode, modes);
            }, this);
        }
        /// <summary>
        /// Fills the dropdown bound to the OccupancySharing property.
        /// </summary>
        public void SetOccupancyModes(Dictionary<int, string> occupancyModes)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(cboOccupancySharing, occupancyModes);
            }, this);
        }
        #endregion Public

        #region Dispose
        /// <summary>
        /// The decorators are disposed first, while the controls they wrap are still alive, and
        /// then the base class disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _configurationDecorator.Dispose();
            _modeDecorator.Dispose();
            _irChannelDecorator.Dispose();
            _deploymentRegionDecorator.Dispose();
            _fadeTimeDecorator.Dispose();
            _sendHvacMessagesDecorator.Dispose();
            _occupancySharingDecorator.Dispose();
            _calibratedSetpointDecorator.Dispose();
            _burnInDecorator.Dispose();
            _walkTestDecorator.Dispose();

            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Private

        /// <summary>
        /// Called first by every public member, so use after disposal throws
        /// ObjectDisposedException, carrying the type name, before any child control is touched.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed) { throw new ObjectDisposedException(GetType().Name); }
        }

        /// <summary>
        /// Applies the stored flag to the table that holds every input.
        /// </summary>
        private void UpdateViewState()
        {
            tableLayoutPanel1.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Shared handler for every dropdown's SelectedIndexChanged and every check box's
        /// CheckChangedEvent; it forwards each user or programmatic change as a values-changed
        /// notification.
        /// </summary>
        private void ControlChanged(object sender, EventArgs e)
        {
            InvokeValuesChanged();
        }

        /// <summary>
        /// Runs when the setpoint box is validated, on leaving focus or via Validate on Enter;
        /// e.Cancel is never set, so focus can always move on, and the box is always left holding a
        /// number.
        /// </summary>
        private void TxtCalibratedSetpointValidating(object sender, CancelEventArgs e)
        {
            var textBox = (ZentevikTextBox)sender;
            if (textBox == null) { return; }

            // An empty box becomes "0" and is reported as a change, like the paths below.
            if (textBox.Text == string.Empty)
            {
                textBox.Text = "0";
                InvokeValuesChanged();
                return;
            }

            // Parsed text is passed to Validation.Clip with the 0 and 65535 limits and written
            // back in invariant form; text that does not parse, such as pasted letters, becomes
            // "0".
            if (int.TryParse(textBox.Text, out int value))
            {
                value = Validation.Clip(value, LIGHTSENSOR_CALIBRATED_SETPOINT_MIN, LIGHTSENSOR_CALIBRATED_SETPOINT_MAX);
                textBox.Text = value.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                textBox.Text = "0";
            }
            // Raised on every path, even when the text ends up unchanged.
            InvokeValuesChanged();

        }

        /// <summary>
        /// Filters typing in the setpoint box so it holds only digits, and lets Enter commit the
        /// value.
        /// </summary>
        private void TxtCalibratedSetpointKeyPress(object sender, KeyPressEventArgs e)
        {
            // Validate makes the container validate its active control, which fires
            // TxtCalibratedSetpointValidating and clips the value without the user leaving the
            // box.
            if (e.KeyChar == '\r') { Validate(); } // Key = Enter =========> Validate
            // Every character other than a digit or Backspace is swallowed, including the Enter
            // and Tab characters themselves. char.IsDigit also accepts digits from other scripts,
            // which int.TryParse does not parse, so such text becomes "0" at validation.
            e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != DELETE; // Key = Digit || DELETE

            // If a Tab character reaches this handler while the box is empty, "0" is written
            // before focus moves.
            if (e.KeyChar == '\t') // Key = Tab (Previously Invalid TextBox Default Cursor Out)
            {
                var textBox = (ZentevikTextBox)sender;
                if (textBox != null && string.IsNullOrEmpty(textBox.Text))
                {
                    textBox.Text = "0";
                }
            }
        }

        #endregion Private
        
        #region InitializeComponent

        /// <summary>
        /// Lays out the inputs in a six-column table with ten 25-pixel rows and a filler row:
        /// configuration, mode, IR channel, region, fade time, occupancy sharing, burn-in, walk
        /// test, HVAC messages and setpoint, in rows 0 to 9. It also wires every dropdown and check
        /// box to ControlChanged, and the setpoint box to its key-press and validating handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboMode = new LordeMex.ZentevikComboBox();
            this.cboFadeTime = new LordeMex.ZentevikComboBox();
            this.cboIrChannel = new LordeMex.ZentevikComboBox();
            this.lblFadeTimeUnit = new LordeMex.ZentevikLabel();
            this.lblFadeTime = new LordeMex.ZentevikLabel();
            this.lblIrChannel = new LordeMex.ZentevikLabel();
            this.lblMode = new LordeMex.ZentevikLabel();
            this.chkSendHvac = new LordeMex.ZentevikCheckBox();
            this.lblConfiguration = new LordeMex.ZentevikLabel();
            this.cboConfiguration = new LordeMex.ZentevikComboBox();
            this.lblRegion = new LordeMex.ZentevikLabel();
            this.cboRegion = new LordeMex.ZentevikComboBox();
            this.lblCalibrationSetpoint = new LordeMex.ZentevikLabel();
            this.txtCalibratedSetpoint = new LordeMex.ZentevikTextBox();
            this.lblCalibratedSetpointUnit = new LordeMex.ZentevikLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkWalkTest = new LordeMex.ZentevikCheckBox();
            this.chkBurnIn = new LordeMex.ZentevikCheckBox();
            this.lblOccupancySharing = new LordeMex.ZentevikLabel();
            this.cboOccupancySharing = new LordeMex.ZentevikComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboMode
            // 
            this.cboMode.BackColor = System.Drawing.Color.White;
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboMode.FormattingEnabled = true;
            this.cboMode.Location = new System.Drawing.Point(130, 28);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(66, 21);
            this.cboMode.TabIndex = 2;
            this.cboMode.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboMode.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // cboFadeTime
            // 
            this.cboFadeTime.BackColor = System.Drawing.Color.White;
            this.cboFadeTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFadeTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboFadeTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboFadeTime.FormattingEnabled = true;
            this.cboFadeTime.Location = new System.Drawing.Point(130, 103);
            this.cboFadeTime.Name = "cboFadeTime";
            this.cboFadeTime.Size = new System.Drawing.Size(66, 21);
            this.cboFadeTime.TabIndex = 5;
            this.cboFadeTime.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboFadeTime.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // cboIrChannel
            // 
            this.cboIrChannel.BackColor = System.Drawing.Color.White;
            this.cboIrChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIrChannel.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboIrChannel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboIrChannel.FormattingEnabled = true;
            this.cboIrChannel.Location = new System.Drawing.Point(130, 53);
            this.cboIrChannel.Name = "cboIrChannel";
            this.cboIrChannel.Size = new System.Drawing.Size(66, 21);
            this.cboIrChannel.TabIndex = 3;
            this.cboIrChannel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboIrChannel.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // lblFadeTimeUnit
            // 
            this.lblFadeTimeUnit.AutoSize = true;
            this.lblFadeTimeUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblFadeTimeUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFadeTimeUnit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblFadeTimeUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblFadeTimeUnit.Location = new System.Drawing.Point(204, 100);
            this.lblFadeTimeUnit.Name = "lblFadeTimeUnit";
            this.lblFadeTimeUnit.Size = new System.Drawing.Size(52, 25);
            this.lblFadeTimeUnit.TabIndex = 22;
            this.lblFadeTimeUnit.Text = "s";
            this.lblFadeTimeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFadeTime
            // 
            this.lblFadeTime.AutoSize = true;
            this.lblFadeTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblFadeTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFadeTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblFadeTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblFadeTime.Location = new System.Drawing.Point(3, 100);
            this.lblFadeTime.Name = "lblFadeTime";
            this.lblFadeTime.Size = new System.Drawing.Size(121, 25);
            this.lblFadeTime.TabIndex = 21;
            this.lblFadeTime.Text = "Fade time:";
            this.lblFadeTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIrChannel
            // 
            this.lblIrChannel.AutoSize = true;
            this.lblIrChannel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblIrChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIrChannel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblIrChannel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblIrChannel.Location = new System.Drawing.Point(3, 50);
            this.lblIrChannel.Name = "lblIrChannel";
            this.lblIrChannel.Size = new System.Drawing.Size(121, 25);
            this.lblIrChannel.TabIndex = 20;
            this.lblIrChannel.Text = "IR channel:";
            this.lblIrChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMode.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMode.Location = new System.Drawing.Point(3, 25);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(121, 25);
            this.lblMode.TabIndex = 8;
            this.lblMode.Text = "Mode:";
            this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkSendHvac
            // 
            this.chkSendHvac.Checked = false;
            this.chkSendHvac.ChildTag = null;
            this.tableLayoutPanel1.SetColumnSpan(this.chkSendHvac, 4);
            this.chkSendHvac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSendHvac.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkSendHvac.LabelText = "Send HVAC/sunblind messages to BMS";
            this.chkSendHvac.Location = new System.Drawing.Point(3, 203);
            this.chkSendHvac.Name = "chkSendHvac";
            this.chkSendHvac.ParentTag = null;
            this.chkSendHvac.Size = new System.Drawing.Size(314, 19);
            this.chkSendHvac.TabIndex = 9;
            this.chkSendHvac.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkSendHvac.CheckChangedEvent += new System.EventHandler(this.ControlChanged);
            // 
            // lblConfiguration
            // 
            this.lblConfiguration.AutoSize = true;
            this.lblConfiguration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConfiguration.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblConfiguration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblConfiguration.Location = new System.Drawing.Point(3, 0);
            this.lblConfiguration.Name = "lblConfiguration";
            this.lblConfiguration.Size = new System.Drawing.Size(121, 25);
            this.lblConfiguration.TabIndex = 23;
            this.lblConfiguration.Text = "Configuration:";
            this.lblConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboConfiguration
            // 
            this.cboConfiguration.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.cboConfiguration, 2);
            this.cboConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboConfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConfiguration.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboConfiguration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboConfiguration.FormattingEnabled = true;
            this.cboConfiguration.Location = new System.Drawing.Point(130, 3);
            this.cboConfiguration.Name = "cboConfiguration";
            this.cboConfiguration.Size = new System.Drawing.Size(126, 21);
            this.cboConfiguration.TabIndex = 1;
            this.cboConfiguration.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboConfiguration.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // lblRegion
            // 
            this.lblRegion.AutoSize = true;
            this.lblRegion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRegion.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblRegion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblRegion.Location = new System.Drawing.Point(3, 75);
            this.lblRegion.Name = "lblRegion";
            this.lblRegion.Size = new System.Drawing.Size(121, 25);
            this.lblRegion.TabIndex = 25;
            this.lblRegion.Text = "Region:";
            this.lblRegion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboRegion
            // 
            this.cboRegion.BackColor = System.Drawing.Color.White;
            this.cboRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRegion.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboRegion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboRegion.FormattingEnabled = true;
            this.cboRegion.Location = new System.Drawing.Point(130, 78);
            this.cboRegion.Name = "cboRegion";
            this.cboRegion.Size = new System.Drawing.Size(66, 21);
            this.cboRegion.TabIndex = 4;
            this.cboRegion.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboRegion.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // lblCalibrationSetpoint
            // 
            this.lblCalibrationSetpoint.AutoSize = true;
            this.lblCalibrationSetpoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1.SetColumnSpan(this.lblCalibrationSetpoint, 2);
            this.lblCalibrationSetpoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalibrationSetpoint.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCalibrationSetpoint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCalibrationSetpoint.Location = new System.Drawing.Point(3, 225);
            this.lblCalibrationSetpoint.Name = "lblCalibrationSetpoint";
            this.lblCalibrationSetpoint.Size = new System.Drawing.Size(195, 25);
            this.lblCalibrationSetpoint.TabIndex = 27;
            this.lblCalibrationSetpoint.Text = "Light sensor reference point:";
            this.lblCalibrationSetpoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCalibratedSetpoint
            // 
            this.txtCalibratedSetpoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtCalibratedSetpoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCalibratedSetpoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCalibratedSetpoint.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtCalibratedSetpoint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtCalibratedSetpoint.Location = new System.Drawing.Point(204, 228);
            this.txtCalibratedSetpoint.MaxLength = 5;
            this.txtCalibratedSetpoint.Name = "txtCalibratedSetpoint";
            this.txtCalibratedSetpoint.Size = new System.Drawing.Size(52, 19);
            this.txtCalibratedSetpoint.TabIndex = 10;
            this.txtCalibratedSetpoint.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtCalibratedSetpoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtCalibratedSetpointKeyPress);
            this.txtCalibratedSetpoint.Validating += new System.ComponentModel.CancelEventHandler(this.TxtCalibratedSetpointValidating);
            // 
            // lblCalibratedSetpointUnit
            // 
            this.lblCalibratedSetpointUnit.AutoSize = true;
            this.lblCalibratedSetpointUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCalibratedSetpointUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCalibratedSetpointUnit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCalibratedSetpointUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCalibratedSetpointUnit.Location = new System.Drawing.Point(262, 225);
            this.lblCalibratedSetpointUnit.Name = "lblCalibratedSetpointUnit";
            this.lblCalibratedSetpointUnit.Size = new System.Drawing.Size(55, 25);
            this.lblCalibratedSetpointUnit.TabIndex = 29;
            this.lblCalibratedSetpointUnit.Text = "lx";
            this.lblCalibratedSetpointUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.chkWalkTest, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.chkBurnIn, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblOccupancySharing, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblConfiguration, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblFadeTimeUnit, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboRegion, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboFadeTime, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboConfiguration, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboIrChannel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtCalibratedSetpoint, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.cboMode, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMode, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCalibrationSetpoint, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblIrChannel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblRegion, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblFadeTime, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkSendHvac, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.cboOccupancySharing, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCalibratedSetpointUnit, 3, 9);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(359, 254);
            this.tableLayoutPanel1.TabIndex = 30;
            // 
            // chkWalkTest
            // 
            this.chkWalkTest.Checked = false;
            this.chkWalkTest.ChildTag = null;
            this.tableLayoutPanel1.SetColumnSpan(this.chkWalkTest, 4);
            this.chkWalkTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkWalkTest.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkWalkTest.LabelText = "Walk test";
            this.chkWalkTest.Location = new System.Drawing.Point(3, 178);
            this.chkWalkTest.Name = "chkWalkTest";
            this.chkWalkTest.ParentTag = null;
            this.chkWalkTest.Size = new System.Drawing.Size(314, 19);
            this.chkWalkTest.TabIndex = 8;
            this.chkWalkTest.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkWalkTest.CheckChangedEvent += new System.EventHandler(this.ControlChanged);
            // 
            // chkBurnIn
            // 
            this.chkBurnIn.Checked = false;
            this.chkBurnIn.ChildTag = null;
            this.tableLayoutPanel1.SetColumnSpan(this.chkBurnIn, 4);
            this.chkBurnIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkBurnIn.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkBurnIn.LabelText = "100 hour burn-in";
            this.chkBurnIn.Location = new System.Drawing.Point(3, 153);
            this.chkBurnIn.Name = "chkBurnIn";
            this.chkBurnIn.ParentTag = null;
            this.chkBurnIn.Size = new System.Drawing.Size(314, 19);
            this.chkBurnIn.TabIndex = 7;
            this.chkBurnIn.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkBurnIn.CheckChangedEvent += new System.EventHandler(this.ControlChanged);
            // 
            // lblOccupancySharing
            // 
            this.lblOccupancySharing.AutoSize = true;
            this.lblOccupancySharing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblOccupancySharing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOccupancySharing.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOccupancySharing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblOccupancySharing.Location = new System.Drawing.Point(3, 125);
            this.lblOccupancySharing.Name = "lblOccupancySharing";
            this.lblOccupancySharing.Size = new System.Drawing.Size(121, 25);
            this.lblOccupancySharing.TabIndex = 30;
            this.lblOccupancySharing.Text = "Occupancy sharing:";
            this.lblOccupancySharing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboOccupancySharing
            // 
            this.cboOccupancySharing.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.cboOccupancySharing, 2);
            this.cboOccupancySharing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOccupancySharing.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboOccupancySharing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.cboOccupancySharing.FormattingEnabled = true;
            this.cboOccupancySharing.Location = new System.Drawing.Point(130, 128);
            this.cboOccupancySharing.Name = "cboOccupancySharing";
            this.cboOccupancySharing.Size = new System.Drawing.Size(126, 21);
            this.cboOccupancySharing.TabIndex = 6;
            this.cboOccupancySharing.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboOccupancySharing.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // ZentevikActiLumeGeneralControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikActiLumeGeneralControl";
            this.Size = new System.Drawing.Size(359, 254);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion InitializeComponent

    }
}
