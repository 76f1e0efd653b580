/*
 * Presents one settings page as a WinForms user control: nine drop-down lists, four check boxes
 * and a read-only light-sensor reference value, laid out in a main table that also holds
 * night-mode and BMS group boxes. Callers fill each drop-down with a dictionary of int keys to
 * display texts through the Set... methods. They then read and write each widget's value, border
 * status and status message through paired properties. Each public property and Set method first
 * checks for disposal. Value reads and all writes go through Threading.ExecuteAction, while status
 * and message reads return directly. A change event on any of the thirteen input widgets reaches
 * InvokeValuesChanged through ControlChanged, and ConfiguringAllowed enables or disables the
 * editing area.
 */
using FeatureGenerics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// Each of the thirteen settings is exposed as three properties: the value itself, a
    /// BorderStatus stored on the widget, and a status message held by a ZentevikStatusDecorator
    /// that wraps the same widget. Drop-down values travel as int through GetComboBoxValue and
    /// SetComboBoxValue, the same type used as keys in the dictionaries passed to
    /// InitializeComboBox. Check-box values are the Checked flag.
    /// </summary>
    public class ZentevikActiLumeWiredGeneralControl : ZentevikActiLumeParentControl
    {
        /// <summary>
        /// One decorator per input widget, built in the constructor around that widget and holding
        /// the text behind the matching ...StatusMessage property. All thirteen are disposed in
        /// Dispose before the base class runs.
        /// </summary>
        private readonly ZentevikStatusDecorator _configurationDecorator;
        private readonly ZentevikStatusDecorator _modeDecorator;
        private readonly ZentevikStatusDecorator _irChannelDecorator;
        private readonly ZentevikStatusDecorator _regionDecorator;
        private readonly ZentevikStatusDecorator _occupancySharingDecorator;
        private readonly ZentevikStatusDecorator _localDaylightSensingDecorator;
        private readonly ZentevikStatusDecorator _localPresenceSensingDecorator;
        private readonly ZentevikStatusDecorator _presenceSensorSensitivityDecorator;
        private readonly ZentevikStatusDecorator _nightModeHoldTimeDecorator;
        private readonly ZentevikStatusDecorator _nightModeBackgroundLevelDecorator;
        private readonly ZentevikStatusDecorator _nightModeProlongTimeDecorator;
        private readonly ZentevikStatusDecorator _sendHvacMessagesDecorator;
        private readonly ZentevikStatusDecorator _daliOccupancyReportingDecorator;

        /// <summary>
        /// Created and placed by InitializeComponent. The drop-downs use DropDownList style, so the
        /// user can only pick from loaded items and cannot type free text.
        /// </summary>
        private ZentevikComboBox cboMode;
        private ZentevikComboBox cboIrChannel;
        private ZentevikComboBox cboRegion;
        /// <summary>
        /// tlpMain, tlpNightMode and tlpBms are the three panels whose Enabled flag UpdateViewState
        /// ties to _configuringAllowed.
        /// </summary>
        private TableLayoutPanel tlpMain;
        private ZentevikComboBox cboConfiguration;
        private ZentevikComboBox cboOccupancySharing;
        /// <summary>
        /// Check boxes report through Checked and raise CheckChangedEvent, which
        /// InitializeComponent wires to ControlChanged.
        /// </summary>
        private ZentevikCheckBox chkLocalDaylightSensing;
        private ZentevikCheckBox chkLocalPresenceSensing;
        private ZentevikComboBox cboPresenceSensorSensitivity;
        /// <summary>
        /// Private, so only SetCalibratedSetpoint writes it after construction; it shows "--" until
        /// the first call.
        /// </summary>
        private ZentevikLabel lblCalibratedSetpoint;
        /// <summary>
        /// Each group box holds one inner table; UpdateViewState disables the tables, not the
        /// boxes.
        /// </summary>
        private ZentevikGroupBox gbNightMode;
        private TableLayoutPanel tlpNightMode;
        private ZentevikComboBox cboNightModeProlongTime;
        private ZentevikComboBox cboNightModeBackgroundLevel;
        private ZentevikComboBox cboNightModeHoldTime;
        private ZentevikGroupBox gbBms;
        private TableLayoutPanel tlpBms;
        private ZentevikCheckBox chkSendHvacMessages;
        private ZentevikCheckBox chkDaliOccupancyReporting;

        /// <summary>
        /// Starts true, matching the panels' default Enabled state, so the constructor needs no
        /// UpdateViewState call. Only the ConfiguringAllowed setter changes it.
        /// </summary>
        private bool _configuringAllowed = true;

        /// <summary>
        /// Selected key of the configuration drop-down. The getter runs GetComboBoxValue inside
        /// Threading.ExecuteAction and copies the result into a local captured by the lambda, which
        /// is then returned.
        /// </summary>
        public int Configuration
        {
            get
            {
                // Throws ObjectDisposedException before any widget is touched once the control is
                // disposed.
                CheckDisposedStatus();

                // Stays 0 if the lambda does not assign it, and 0 is then what the getter returns.
                int value = 0;

                Threading.ExecuteAction(() =>
                {
                    value = this.GetComboBoxValue(cboConfiguration);
                }, this);

                return value;
            }
            // Writes through SetComboBoxValue. If the selection actually changes,
            // SelectedIndexChanged fires, and ControlChanged turns it into InvokeValuesChanged.
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    this.SetComboBoxValue(cboConfiguration, value);
                }, this);
            }
        }

        /// <summary>
        /// Border status of the configuration drop-down. The getter reads WidgetStatus directly
        /// without ExecuteAction, while the setter goes through it. Every widget starts as
        /// BorderStatus.Valid, as set in InitializeComponent.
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
        /// Message kept by _configurationDecorator for the drop-down. It is read directly and
        /// written through ExecuteAction.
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
        /// Same pattern as Configuration, backed by cboMode and _modeDecorator.
        /// </summary>
        public int Mode
        {
            get
            {
                CheckDisposedStatus();

                int value = 0;

                Threading.ExecuteAction(() =>
                {
                    value = this.GetComboBoxValue(cboMode);
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    this.SetComboBoxValue(cboMode, value);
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
        /// Same pattern, backed by cboIrChannel and _irChannelDecorator.
        /// </summary>
        public int IrChannel
        {
            get
            {
                CheckDisposedStatus();

                int value = 0;

                Threading.ExecuteAction(() =>
                {
                    value = this.GetComboBoxValue(cboIrChannel);
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    this.SetComboBoxValue(cboIrChannel, value);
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
        /// Backed by cboRegion, whose message lives in _regionDecorator; the property name differs
        /// from both field names.
        /// </summary>
        public int DeploymentRegion
        {
            get
            {
                CheckDisposedStatus();

                int value = 0;

                Threading.ExecuteAction(() =>
                {
                    value = this.GetComboBoxValue(cboRegion);
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    this.SetComboBoxValue(cboRegion, value);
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

                return _regionDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    _regionDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Same drop-down pattern, backed by cboOccupancySharing.
        /// </summary>
        public int OccupancySharing
        {
            get
            {
                CheckDisposedStatus();

                int value = 0;

                Threading.ExecuteAction(() =>
                {
                    value = this.GetComboBoxValue(cboOccupancySharing);
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    this.SetComboBoxValue(cboOccupancySharing, value);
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
        /// Boolean settings read and write the check box's Checked flag instead of a keyed item.
        /// The getter's captured local starts false, not 0.
        /// </summary>
        public bool LocalDaylightSensing
        {
            get
            {
                CheckDisposedStatus();

                bool value = false;

                Threading.ExecuteAction(() =>
                {
                    value = chkLocalDaylightSensing.Checked;
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    chkLocalDaylightSensing.Checked = value;
                }, this);
            }
        }

        public BorderStatus LocalDaylightSensingStatus
        {
            get
            {
                CheckDisposedStatus();

                return chkLocalDaylightSensing.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    chkLocalDaylightSensing.WidgetStatus = value;
                }, this);
            }
        }

        public string LocalDaylightSensingStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _localDaylightSensingDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    _localDaylightSensingDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Same pattern as LocalDaylightSensing, backed by chkLocalPresenceSensing.
        /// </summary>
        public bool LocalPresenceSensing
        {
            get
            {
                CheckDisposedStatus();

                bool value = false;

                Threading.ExecuteAction(() =>
                {
                    value = chkLocalPresenceSensing.Checked;
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    chkLocalPresenceSensing.Checked = value;
                }, this);
            }
        }

        public BorderStatus LocalPresenceSensingStatus
        {
            get
            {
                CheckDisposedStatus();

                return chkLocalPresenceSensing.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    chkLocalPresenceSensing.WidgetStatus = value;
                }, this);
            }
        }

        public string LocalPresenceSensingStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _localPresenceSensingDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    _localPresenceSensingDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Same drop-down pattern, backed by cboPresenceSensorSensitivity.
        /// </summary>
        public int PresenceSensorSensitivity
        {
            get
            {
                CheckDisposedStatus();

                int value = 0;

                Threading.ExecuteAction(() =>
                {
                    value = this.GetComboBoxValue(cboPresenceSensorSensitivity);
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    this.SetComboBoxValue(cboPresenceSensorSensitivity, value);
                }, this);
            }
        }

        public BorderStatus PresenceSensorSensitivityStatus
        {
            get
            {
                CheckDisposedStatus();

                return cboPresenceSensorSensitivity.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    cboPresenceSensorSensitivity.WidgetStatus = value;
                }, this);
            }
        }

        public string PresenceSensorSensitivityStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _presenceSensorSensitivityDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    _presenceSensorSensitivityDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// The three night-mode values sit in tlpNightMode inside gbNightMode. They are therefore
        /// disabled both through that table and through tlpMain when ConfiguringAllowed is false.
        /// </summary>
        public int NightModeHoldTime
        {
            get
            {
                CheckDisposedStatus();

                int value = 0;

                Threading.ExecuteAction(() =>
                {
                    value = this.GetComboBoxValue(cboNightModeHoldTime);
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    this.SetComboBoxValue(cboNightModeHoldTime, value);
                }, this);
            }
        }

        public BorderStatus NightModeHoldTimeStatus
        {
            get
            {
                CheckDisposedStatus();

                return cboNightModeHoldTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    cboNightModeHoldTime.WidgetStatus = value;
                }, this);
            }
        }

        public string NightModeHoldTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _nightModeHoldTimeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    _nightModeHoldTimeDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Same drop-down pattern, backed by cboNightModeBackgroundLevel.
        /// </summary>
        public int NightModeBackgroundLevel
        {
            get
            {
                CheckDisposedStatus();

                int value = 0;

                Threading.ExecuteAction(() =>
                {
                    value = this.GetComboBoxValue(cboNightModeBackgroundLevel);
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    this.SetComboBoxValue(cboNightModeBackgroundLevel, value);
                }, this);
            }
        }

        public BorderStatus NightModeBackgroundLevelStatus
        {
            get
            {
                CheckDisposedStatus();

                return cboNightModeBackgroundLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    cboNightModeBackgroundLevel.WidgetStatus = value;
                }, this);
            }
        }

        public string NightModeBackgroundLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _nightModeBackgroundLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    _nightModeBackgroundLevelDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// Same drop-down pattern, backed by cboNightModeProlongTime.
        /// </summary>
        public int NightModeProlongTime
        {
            get
            {
                CheckDisposedStatus();

                int value = 0;

                Threading.ExecuteAction(() =>
                {
                    value = this.GetComboBoxValue(cboNightModeProlongTime);
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    this.SetComboBoxValue(cboNightModeProlongTime, value);
                }, this);
            }
        }

        public BorderStatus NightModeProlongTimeStatus
        {
            get
            {
                CheckDisposedStatus();

                return cboNightModeProlongTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    cboNightModeProlongTime.WidgetStatus = value;
                }, this);
            }
        }

        public string NightModeProlongTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _nightModeProlongTimeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    _nightModeProlongTimeDecorator.StatusMessage = value;
                }, this);
            }
        }
        /// <summary>
        /// Check box in tlpBms inside the BMS group; same Checked pattern as the other boolean
        /// settings.
        /// </summary>
        public bool SendHvacMessages
        {
            get
            {
                CheckDisposedStatus();

                bool value = false;

                Threading.ExecuteAction(() =>
                {
                    value = chkSendHvacMessages.Checked;
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    chkSendHvacMessages.Checked = value;
                }, this);
            }
        }

        public BorderStatus SendHvacMessagesStatus
        {
            get
            {
                CheckDisposedStatus();

                return chkSendHvacMessages.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    chkSendHvacMessages.WidgetStatus = value;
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
        /// Second BMS check box, in row 1 of tlpBms.
        /// </summary>
        public bool DaliOccupancyReporting
        {
            get
            {
                CheckDisposedStatus();

                bool value = false;

                Threading.ExecuteAction(() =>
                {
                    value = chkDaliOccupancyReporting.Checked;
                }, this);

                return value;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    chkDaliOccupancyReporting.Checked = value;
                }, this);
            }
        }

        public BorderStatus DaliOccupancyReportingStatus
        {
            get
            {
                CheckDisposedStatus();

                return chkDaliOccupancyReporting.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    chkDaliOccupancyReporting.WidgetStatus = value;
                }, this);
            }
        }

        public string DaliOccupancyReportingStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _daliOccupancyReportingDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    _daliOccupancyReportingDecorator.StatusMessage = value;
                }, this);
            }
        }


        /// <summary>
        /// Turns editing of the whole page on or off. The setter stores the flag and calls
        /// UpdateViewState only when the value actually changes, so assigning the current value
        /// does no UI work. The getter just returns the field.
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

                    // UpdateViewState is passed to ExecuteAction because it writes Enabled on the
                    // panels.
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Shows the reference point as an integer in the label next to the fixed "lx" unit label.
        /// InvariantCulture keeps the digits and sign independent of the user's culture; for
        /// example, 1500 is shown as "1500".
        /// </summary>
        public void SetCalibratedSetpoint(int value)
        {
            CheckDisposedStatus();

            Threading.ExecuteAction(() =>
            {
                lblCalibratedSetpoint.Text = value.ToString(CultureInfo.InvariantCulture);
            }, this);

            // Raised after the label update and outside ExecuteAction. The label is not wired to
            // ControlChanged, so this call is the only notification the setpoint change produces.
            InvokeValuesChanged();
        }

        /// <summary>
        /// Replaces the configuration drop-down's items with the given key/text pairs through
        /// InitializeComboBox. Load the list before setting Configuration, since the constructor
        /// seeds only key 0.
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
        /// Loads cboMode items; load it before setting Mode.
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
        /// Loads cboIrChannel items; load it before setting IrChannel.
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
        /// Loads cboRegion items; load it before setting DeploymentRegion.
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
        /// Loads cboOccupancySharing items, in the same way as the other list loaders.
        /// </summary>
        public void SetOccupancySharingValues(
            Dictionary<int, string> occupancySharingValues)
        {
            CheckDisposedStatus();

            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(cboOccupancySharing, occupancySharingValues);
            }, this);
        }

        /// <summary>
        /// Loads cboPresenceSensorSensitivity items, in the same way as the other list loaders.
        /// </summary>
        public void SetPresenceSensorSensitivityValues(
            Dictionary<int, string> presenceSensorSensitivityValues)
        {
            CheckDisposedStatus();

            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(
                    cboPresenceSensorSensitivity,
                    presenceSensorSensitivityValues);
            }, this);
        }

        /// <summary>
        /// Loads the night-mode hold time list.
        /// </summary>
        public void SetNightModeHoldTimes(
            Dictionary<int, string> nightModeHoldTimes)
        {
            CheckDisposedStatus();

            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(
                    cboNightModeHoldTime,
                    nightModeHoldTimes);
            }, this);
        }

        /// <summary>
        /// Loads the night-mode background level list.
        /// </summary>
        public void SetNightModeBackgroundLevels(
            Dictionary<int, string> nightModeBackgroundLevels)
        {
            CheckDisposedStatus();

            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(
                    cboNightModeBackgroundLevel,
                    nightModeBackgroundLevels);
            }, this);
        }

        /// <summary>
        /// Loads the night-mode prolong time list.
        /// </summary>
        public void SetNightModeProlongTimes(
            Dictionary<int, string> nightModeProlongTimes)
        {
            CheckDisposedStatus();

            Threading.ExecuteAction(() =>
            {
                InitializeComboBox(
                    cboNightModeProlongTime,
                    nightModeProlongTimes);
            }, this);
        }

        /// <summary>
        /// Builds the controls first, because the seeding and decorator steps below need the widget
        /// instances. Each of the nine drop-downs then gets a one-entry list keyed 0, so it has an
        /// item before the real lists arrive. Finally each of the thirteen input widgets is wrapped
        /// in its status decorator.
        /// </summary>
        public ZentevikActiLumeWiredGeneralControl()
        {
            InitializeComponent();
            // Key 0 is the only entry until SetConfigurations replaces the list; the other eight
            // drop-downs follow the same scheme.
            InitializeComboBox(cboConfiguration, new Dictionary<int, string>
            {
                { 0, string.Empty }
            });
            InitializeComboBox(cboMode, new Dictionary<int, string>
            {
                { 0, string.Empty }
            });
            InitializeComboBox(cboIrChannel, new Dictionary<int, string>
            {
                { 0, string.Empty }
            });
            InitializeComboBox(cboRegion, new Dictionary<int, string>
            {
                { 0, string.Empty }
            });
            InitializeComboBox(cboOccupancySharing, new Dictionary<int, string>
            {
                { 0, string.Empty }
            });
            InitializeComboBox(cboPresenceSensorSensitivity, new Dictionary<int, string>
            {
                { 0, string.Empty }
            });
            InitializeComboBox(cboNightModeHoldTime, new Dictionary<int, string>
            {
                { 0, string.Empty }
            });
            InitializeComboBox(cboNightModeBackgroundLevel, new Dictionary<int, string>
            {
                { 0, string.Empty }
            });
            InitializeComboBox(cboNightModeProlongTime, new Dictionary<int, string>
            {
                { 0, string.Empty }
            });

            // The readonly decorator fields can only be assigned here, and each needs the widget
            // created by InitializeComponent above.
            _configurationDecorator = new ZentevikStatusDecorator(cboConfiguration);
            _modeDecorator = new ZentevikStatusDecorator(cboMode);
            _irChannelDecorator = new ZentevikStatusDecorator(cboIrChannel);
            _regionDecorator = new ZentevikStatusDecorator(cboRegion);
            _occupancySharingDecorator = new ZentevikStatusDecorator(cboOccupancySharing);
            _localDaylightSensingDecorator = new ZentevikStatusDecorator(chkLocalDaylightSensing);
            _localPresenceSensingDecorator = new ZentevikStatusDecorator(chkLocalPresenceSensing);
            _presenceSensorSensitivityDecorator = new ZentevikStatusDecorator(cboPresenceSensorSensitivity);
            _nightModeHoldTimeDecorator = new ZentevikStatusDecorator(cboNightModeHoldTime);
            _nightModeBackgroundLevelDecorator = new ZentevikStatusDecorator(cboNightModeBackgroundLevel);
            _nightModeProlongTimeDecorator = new ZentevikStatusDecorator(cboNightModeProlongTime);
            _sendHvacMessagesDecorator = new ZentevikStatusDecorator(chkSendHvacMessages);
            _daliOccupancyReportingDecorator = new ZentevikStatusDecorator(chkDaliOccupancyReporting);
        }

        /// <summary>
        /// Disposes all thirteen decorators on every call, whether disposing is true or false, and
        /// only then calls base.Dispose. When disposing is true, the base disposes the child
        /// controls, so each decorator is released before the widget it wraps.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _configurationDecorator.Dispose();
            _modeDecorator.Dispose();
            _irChannelDecorator.Dispose();
            _regionDecorator.Dispose();
            _occupancySharingDecorator.Dispose();
            _localDaylightSensingDecorator.Dispose();
            _localPresenceSensingDecorator.Dispose();
            _presenceSensorSensitivityDecorator.Dispose();
            _nightModeHoldTimeDecorator.Dispose();
            _nightModeBackgroundLevelDecorator.Dispose();
            _nightModeProlongTimeDecorator.Dispose();
            _sendHvacMessagesDecorator.Dispose();
            _daliOccupancyReportingDecorator.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies _configuringAllowed onto the Enabled flag of the main, BMS and night-mode tables.
        /// Disabling tlpMain already disables its nested group boxes in WinForms; the two inner
        /// tables are set too so their own Enabled flags match.
        /// </summary>
        private void UpdateViewState()
        {
            this.tlpMain.Enabled = _configuringAllowed;
            this.tlpBms.Enabled = _configuringAllowed;
            this.tlpNightMode.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Guard called at the top of each public property and Set method. The exception message
        /// uses the runtime type name, so a subclass reports its own name.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Shared handler for SelectedIndexChanged on all nine drop-downs and CheckChangedEvent on
        /// all four check boxes. It forwards every change, unfiltered, to InvokeValuesChanged.
        /// </summary>
        private void ControlChanged(object sender, EventArgs e)
        {
            InvokeValuesChanged();
        }

        /// <summary>
        /// Creates and lays out all widgets while layout is suspended. tlpMain has columns of 180,
        /// 60, 86 and 56 px, plus one taking the rest; drop-downs span columns 1–2 (146 px). Rows
        /// 0–8 are 25 px each: configuration, mode, IR channel, region, occupancy sharing, the two
        /// sensing check boxes, sensitivity, and the setpoint with its "lx" unit in column 2. Row
        /// 10 (100 px) holds the night-mode group and row 12 (75 px) the BMS group, each spanning
        /// four columns, with 10 px rows 9 and 11 between them. Static caption labels are locals.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new TableLayoutPanel();
            this.cboRegion = new ZentevikComboBox();
            this.cboIrChannel = new ZentevikComboBox();
            this.cboMode = new ZentevikComboBox();
            this.cboConfiguration = new ZentevikComboBox();
            this.cboOccupancySharing = new ZentevikComboBox();
            this.chkLocalDaylightSensing = new ZentevikCheckBox();
            this.chkLocalPresenceSensing = new ZentevikCheckBox();
            this.cboPresenceSensorSensitivity = new ZentevikComboBox();
            this.gbNightMode = new ZentevikGroupBox();
            this.tlpNightMode = new TableLayoutPanel();
            this.cboNightModeProlongTime = new ZentevikComboBox();
            this.cboNightModeBackgroundLevel = new ZentevikComboBox();
            this.cboNightModeHoldTime = new ZentevikComboBox();
            this.gbBms = new ZentevikGroupBox();
            this.tlpBms = new TableLayoutPanel();
            this.chkDaliOccupancyReporting = new ZentevikCheckBox();
            this.chkSendHvacMessages = new ZentevikCheckBox();
            this.lblCalibratedSetpoint = new ZentevikLabel();
            ZentevikLabel lblRegion = new ZentevikLabel();
            ZentevikLabel lblIrChannel = new ZentevikLabel();
            ZentevikLabel lblMode = new ZentevikLabel();
            ZentevikLabel lblConfiguration = new ZentevikLabel();
            ZentevikLabel lblOccupancySharing = new ZentevikLabel();
            ZentevikLabel lblPresenceSensorSensitivity = new ZentevikLabel();
            ZentevikLabel lblNightModeHoldTime = new ZentevikLabel();
            ZentevikLabel lblNightModeBackgroundLevel = new ZentevikLabel();
            ZentevikLabel lblNightModeProlongTime = new ZentevikLabel();
            ZentevikLabel lblCalibrationSetpoint = new ZentevikLabel();
            ZentevikLabel lblCalibratedSetpointUnit = new ZentevikLabel();
            this.tlpMain.SuspendLayout();
            this.gbNightMode.SuspendLayout();
            this.tlpNightMode.SuspendLayout();
            this.gbBms.SuspendLayout();
            this.tlpBms.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRegion
            // 
            lblRegion.AutoSize = true;
            lblRegion.BackColor = Color.FromArgb(255, 255, 255);
            lblRegion.Dock = DockStyle.Fill;
            lblRegion.Font = new Font("Verdana", 8F);
            lblRegion.ForeColor = Color.FromArgb(75, 75, 75);
            lblRegion.Location = new Point(3, 75);
            lblRegion.Name = "lblRegion";
            lblRegion.Size = new Size(174, 25);
            lblRegion.TabIndex = 25;
            lblRegion.Text = "Region:";
            lblRegion.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblIrChannel
            // 
            lblIrChannel.AutoSize = true;
            lblIrChannel.BackColor = Color.FromArgb(255, 255, 255);
            lblIrChannel.Dock = DockStyle.Fill;
            lblIrChannel.Font = new Font("Verdana", 8F);
            lblIrChannel.ForeColor = Color.FromArgb(75, 75, 75);
            lblIrChannel.Location = new Point(3, 50);
            lblIrChannel.Name = "lblIrChannel";
            lblIrChannel.Size = new Size(174, 25);
            lblIrChannel.TabIndex = 20;
            lblIrChannel.Text = "IR channel:";
            lblIrChannel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblMode
            // 
            lblMode.AutoSize = true;
            lblMode.BackColor = Color.FromArgb(255, 255, 255);
            lblMode.Dock = DockStyle.Fill;
            lblMode.Font = new Font("Verdana", 8F);
            lblMode.ForeColor = Color.FromArgb(75, 75, 75);
            lblMode.Location = new Point(3, 25);
            lblMode.Name = "lblMode";
            lblMode.Size = new Size(174, 25);
            lblMode.TabIndex = 8;
            lblMode.Text = "Mode:";
            lblMode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblConfiguration
            // 
            lblConfiguration.AutoSize = true;
            lblConfiguration.BackColor = Color.FromArgb(255, 255, 255);
            lblConfiguration.Dock = DockStyle.Fill;
            lblConfiguration.Font = new Font("Verdana", 8F);
            lblConfiguration.ForeColor = Color.FromArgb(75, 75, 75);
            lblConfiguration.Location = new Point(3, 0);
            lblConfiguration.Name = "lblConfiguration";
            lblConfiguration.Size = new Size(174, 25);
            lblConfiguration.TabIndex = 30;
            lblConfiguration.Text = "Configuration:";
            lblConfiguration.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblOccupancySharing
            // 
            lblOccupancySharing.AutoSize = true;
            lblOccupancySharing.BackColor = Color.FromArgb(255, 255, 255);
            lblOccupancySharing.Dock = DockStyle.Fill;
            lblOccupancySharing.Font = new Font("Verdana", 8F);
            lblOccupancySharing.ForeColor = Color.FromArgb(75, 75, 75);
            lblOccupancySharing.Location = new Point(3, 100);
            lblOccupancySharing.Name = "lblOccupancySharing";
            lblOccupancySharing.Size = new Size(174, 25);
            lblOccupancySharing.TabIndex = 32;
            lblOccupancySharing.Text = "Occupancy sharing:";
            lblOccupancySharing.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblPresenceSensorSensitivity
            // 
            lblPresenceSensorSensitivity.AutoSize = true;
            lblPresenceSensorSensitivity.BackColor = Color.FromArgb(255, 255, 255);
            lblPresenceSensorSensitivity.Dock = DockStyle.Fill;
            lblPresenceSensorSensitivity.Font = new Font("Verdana", 8F);
            lblPresenceSensorSensitivity.ForeColor = Color.FromArgb(75, 75, 75);
            lblPresenceSensorSensitivity.Location = new Point(3, 175);
            lblPresenceSensorSensitivity.Name = "lblPresenceSensorSensitivity";
            lblPresenceSensorSensitivity.Size = new Size(174, 25);
            lblPresenceSensorSensitivity.TabIndex = 37;
            lblPresenceSensorSensitivity.Text = "Presence sensor sensitivity:";
            lblPresenceSensorSensitivity.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblNightModeHoldTime
            // 
            lblNightModeHoldTime.AutoSize = true;
            lblNightModeHoldTime.BackColor = Color.FromArgb(255, 255, 255);
            lblNightModeHoldTime.Dock = DockStyle.Fill;
            lblNightModeHoldTime.Font = new Font("Verdana", 8F);
            lblNightModeHoldTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblNightModeHoldTime.Location = new Point(3, 0);
            lblNightModeHoldTime.Name = "lblNightModeHoldTime";
            lblNightModeHoldTime.Size = new Size(169, 25);
            lblNightModeHoldTime.TabIndex = 42;
            lblNightModeHoldTime.Text = "Hold time:";
            lblNightModeHoldTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblNightModeBackgroundLevel
            // 
            lblNightModeBackgroundLevel.AutoSize = true;
            lblNightModeBackgroundLevel.BackColor = Color.FromArgb(255, 255, 255);
            lblNightModeBackgroundLevel.Dock = DockStyle.Fill;
            lblNightModeBackgroundLevel.Font = new Font("Verdana", 8F);
            lblNightModeBackgroundLevel.ForeColor = Color.FromArgb(75, 75, 75);
            lblNightModeBackgroundLevel.Location = new Point(3, 25);
            lblNightModeBackgroundLevel.Name = "lblNightModeBackgroundLevel";
            lblNightModeBackgroundLevel.Size = new Size(169, 25);
            lblNightModeBackgroundLevel.TabIndex = 43;
            lblNightModeBackgroundLevel.Text = "Background level:";
            lblNightModeBackgroundLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblNightModeProlongTime
            // 
            lblNightModeProlongTime.AutoSize = true;
            lblNightModeProlongTime.BackColor = Color.FromArgb(255, 255, 255);
            lblNightModeProlongTime.Dock = DockStyle.Fill;
            lblNightModeProlongTime.Font = new Font("Verdana", 8F);
            lblNightModeProlongTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblNightModeProlongTime.Location = new Point(3, 50);
            lblNightModeProlongTime.Name = "lblNightModeProlongTime";
            lblNightModeProlongTime.Size = new Size(169, 25);
            lblNightModeProlongTime.TabIndex = 44;
            lblNightModeProlongTime.Text = "Prolong time:";
            lblNightModeProlongTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCalibrationSetpoint
            // 
            lblCalibrationSetpoint.AutoSize = true;
            lblCalibrationSetpoint.BackColor = Color.FromArgb(255, 255, 255);
            lblCalibrationSetpoint.Dock = DockStyle.Fill;
            lblCalibrationSetpoint.Font = new Font("Verdana", 8F);
            lblCalibrationSetpoint.ForeColor = Color.FromArgb(75, 75, 75);
            lblCalibrationSetpoint.Location = new Point(3, 200);
            lblCalibrationSetpoint.Name = "lblCalibrationSetpoint";
            lblCalibrationSetpoint.Size = new Size(174, 25);
            lblCalibrationSetpoint.TabIndex = 27;
            lblCalibrationSetpoint.Text = "Light sensor reference point:";
            lblCalibrationSetpoint.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCalibratedSetpointUnit
            // 
            lblCalibratedSetpointUnit.AutoSize = true;
            lblCalibratedSetpointUnit.BackColor = Color.FromArgb(255, 255, 255);
            lblCalibratedSetpointUnit.Dock = DockStyle.Fill;
            lblCalibratedSetpointUnit.Font = new Font("Verdana", 8F);
            lblCalibratedSetpointUnit.ForeColor = Color.FromArgb(75, 75, 75);
            lblCalibratedSetpointUnit.Location = new Point(243, 200);
            lblCalibratedSetpointUnit.Name = "lblCalibratedSetpointUnit";
            lblCalibratedSetpointUnit.Size = new Size(80, 25);
            lblCalibratedSetpointUnit.TabIndex = 43;
            lblCalibratedSetpointUnit.Text = "lx";
            lblCalibratedSetpointUnit.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 5;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(lblRegion, 0, 3);
            this.tlpMain.Controls.Add(this.cboRegion, 1, 3);
            this.tlpMain.Controls.Add(lblIrChannel, 0, 2);
            this.tlpMain.Controls.Add(this.cboIrChannel, 1, 2);
            this.tlpMain.Controls.Add(lblMode, 0, 1);
            this.tlpMain.Controls.Add(this.cboMode, 1, 1);
            this.tlpMain.Controls.Add(lblConfiguration, 0, 0);
            this.tlpMain.Controls.Add(this.cboConfiguration, 1, 0);
            this.tlpMain.Controls.Add(lblOccupancySharing, 0, 4);
            this.tlpMain.Controls.Add(this.cboOccupancySharing, 1, 4);
            this.tlpMain.Controls.Add(this.chkLocalDaylightSensing, 0, 5);
            this.tlpMain.Controls.Add(this.chkLocalPresenceSensing, 0, 6);
            this.tlpMain.Controls.Add(lblPresenceSensorSensitivity, 0, 7);
            this.tlpMain.Controls.Add(this.cboPresenceSensorSensitivity, 1, 7);
            this.tlpMain.Controls.Add(this.gbNightMode, 0, 10);
            this.tlpMain.Controls.Add(this.gbBms, 0, 12);
            this.tlpMain.Controls.Add(lblCalibrationSetpoint, 0, 8);
            this.tlpMain.Controls.Add(this.lblCalibratedSetpoint, 1, 8);
            this.tlpMain.Controls.Add(lblCalibratedSetpointUnit, 2, 8);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 14;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 75F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpMain.Size = new Size(359, 421);
            this.tlpMain.TabIndex = 30;
            // 
            // cboRegion
            // 
            this.cboRegion.BackColor = Color.White;
            this.tlpMain.SetColumnSpan(this.cboRegion, 2);
            this.cboRegion.Dock = DockStyle.Fill;
            this.cboRegion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboRegion.Font = new Font("Verdana", 8F);
            this.cboRegion.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboRegion.FormattingEnabled = true;
            this.cboRegion.Location = new Point(183, 78);
            this.cboRegion.Name = "cboRegion";
            this.cboRegion.Size = new Size(140, 21);
            this.cboRegion.TabIndex = 4;
            this.cboRegion.WidgetStatus = BorderStatus.Valid;
            this.cboRegion.SelectedIndexChanged += new EventHandler(this.ControlChanged);
            // 
            // cboIrChannel
            // 
            this.cboIrChannel.BackColor = Color.White;
            this.tlpMain.SetColumnSpan(this.cboIrChannel, 2);
            this.cboIrChannel.Dock = DockStyle.Fill;
            this.cboIrChannel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboIrChannel.Font = new Font("Verdana", 8F);
            this.cboIrChannel.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboIrChannel.FormattingEnabled = true;
            this.cboIrChannel.Location = new Point(183, 53);
            this.cboIrChannel.Name = "cboIrChannel";
            this.cboIrChannel.Size = new Size(140, 21);
            this.cboIrChannel.TabIndex = 3;
            this.cboIrChannel.WidgetStatus = BorderStatus.Valid;
            this.cboIrChannel.SelectedIndexChanged += new EventHandler(this.ControlChanged);
            // 
            // cboMode
            // 
            this.cboMode.BackColor = Color.White;
            this.tlpMain.SetColumnSpan(this.cboMode, 2);
            this.cboMode.Dock = DockStyle.Fill;
            this.cboMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboMode.Font = new Font("Verdana", 8F);
            this.cboMode.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboMode.FormattingEnabled = true;
            this.cboMode.Location = new Point(183, 28);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new Size(140, 21);
            this.cboMode.TabIndex = 2;
            this.cboMode.WidgetStatus = BorderStatus.Valid;
            this.cboMode.SelectedIndexChanged += new EventHandler(this.ControlChanged);
            // 
            // cboConfiguration
            // 
            this.cboConfiguration.BackColor = Color.White;
            this.tlpMain.SetColumnSpan(this.cboConfiguration, 2);
            this.cboConfiguration.Dock = DockStyle.Fill;
            this.cboConfiguration.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboConfiguration.Font = new Font("Verdana", 8F);
            this.cboConfiguration.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboConfiguration.FormattingEnabled = true;
            this.cboConfiguration.Location = new Point(183, 3);
            this.cboConfiguration.Name = "cboConfiguration";
            this.cboConfiguration.Size = new Size(140, 21);
            this.cboConfiguration.TabIndex = 1;
            this.cboConfiguration.WidgetStatus = BorderStatus.Valid;
            this.cboConfiguration.SelectedIndexChanged += new EventHandler(this.ControlChanged);
            // 
            // cboOccupancySharing
            // 
            this.cboOccupancySharing.BackColor = Color.White;
            this.tlpMain.SetColumnSpan(this.cboOccupancySharing, 2);
            this.cboOccupancySharing.Dock = DockStyle.Fill;
            this.cboOccupancySharing.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboOccupancySharing.Font = new Font("Verdana", 8F);
            this.cboOccupancySharing.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboOccupancySharing.FormattingEnabled = true;
            this.cboOccupancySharing.Location = new Point(183, 103);
            this.cboOccupancySharing.Name = "cboOccupancySharing";
            this.cboOccupancySharing.Size = new Size(140, 21);
            this.cboOccupancySharing.TabIndex = 5;
            this.cboOccupancySharing.WidgetStatus = BorderStatus.Valid;
            this.cboOccupancySharing.SelectedIndexChanged += new EventHandler(this.ControlChanged);
            // 
            // chkLocalDaylightSensing
            // 
            this.chkLocalDaylightSensing.Checked = false;
            this.chkLocalDaylightSensing.Dock = DockStyle.Fill;
            this.chkLocalDaylightSensing.Font = new Font("Verdana", 8F);
            this.chkLocalDaylightSensing.LabelText = "Local daylight sensing";
            this.chkLocalDaylightSensing.Location = new Point(3, 128);
            this.chkLocalDaylightSensing.Name = "chkLocalDaylightSensing";
            this.chkLocalDaylightSensing.Size = new Size(174, 19);
            this.chkLocalDaylightSensing.TabIndex = 8;
            this.chkLocalDaylightSensing.WidgetStatus = BorderStatus.Valid;
            this.chkLocalDaylightSensing.CheckChangedEvent += new EventHandler(this.ControlChanged);
            // 
            // chkLocalPresenceSensing
            // 
            this.chkLocalPresenceSensing.Checked = false;
            this.chkLocalPresenceSensing.Dock = DockStyle.Fill;
            this.chkLocalPresenceSensing.Font = new Font("Verdana", 8F);
            this.chkLocalPresenceSensing.LabelText = "Local presence sensing";
            this.chkLocalPresenceSensing.Location = new Point(3, 153);
            this.chkLocalPresenceSensing.Name = "chkLocalPresenceSensing";
            this.chkLocalPresenceSensing.Size = new Size(174, 19);
            this.chkLocalPresenceSensing.TabIndex = 9;
            this.chkLocalPresenceSensing.WidgetStatus = BorderStatus.Valid;
            this.chkLocalPresenceSensing.CheckChangedEvent += new EventHandler(this.ControlChanged);
            // 
            // cboPresenceSensorSensitivity
            // 
            this.cboPresenceSensorSensitivity.BackColor = Color.White;
            this.tlpMain.SetColumnSpan(this.cboPresenceSensorSensitivity, 2);
            this.cboPresenceSensorSensitivity.Dock = DockStyle.Fill;
            this.cboPresenceSensorSensitivity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPresenceSensorSensitivity.Font = new Font("Verdana", 8F);
            this.cboPresenceSensorSensitivity.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboPresenceSensorSensitivity.FormattingEnabled = true;
            this.cboPresenceSensorSensitivity.Location = new Point(183, 178);
            this.cboPresenceSensorSensitivity.Name = "cboPresenceSensorSensitivity";
            this.cboPresenceSensorSensitivity.Size = new Size(140, 21);
            this.cboPresenceSensorSensitivity.TabIndex = 10;
            this.cboPresenceSensorSensitivity.WidgetStatus = BorderStatus.Valid;
            this.cboPresenceSensorSensitivity.SelectedIndexChanged += new EventHandler(this.ControlChanged);
            // 
            // gbNightMode
            // 
            this.tlpMain.SetColumnSpan(this.gbNightMode, 4);
            this.gbNightMode.Controls.Add(this.tlpNightMode);
            this.gbNightMode.Dock = DockStyle.Fill;
            this.gbNightMode.Font = new Font("Verdana", 8F, FontStyle.Bold);
            this.gbNightMode.Location = new Point(3, 238);
            this.gbNightMode.Name = "gbNightMode";
            this.gbNightMode.Size = new Size(376, 94);
            this.gbNightMode.TabIndex = 41;
            this.gbNightMode.TabStop = false;
            this.gbNightMode.Text = "Night mode";
            this.gbNightMode.WidgetStatus = BorderStatus.Valid;
            // 
            // tlpNightMode
            // 
            this.tlpNightMode.ColumnCount = 3;
            this.tlpNightMode.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
            this.tlpNightMode.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
            this.tlpNightMode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpNightMode.Controls.Add(this.cboNightModeProlongTime, 1, 2);
            this.tlpNightMode.Controls.Add(this.cboNightModeBackgroundLevel, 1, 1);
            this.tlpNightMode.Controls.Add(this.cboNightModeHoldTime, 1, 0);
            this.tlpNightMode.Controls.Add(lblNightModeHoldTime, 0, 0);
            this.tlpNightMode.Controls.Add(lblNightModeBackgroundLevel, 0, 1);
            this.tlpNightMode.Controls.Add(lblNightModeProlongTime, 0, 2);
            this.tlpNightMode.Dock = DockStyle.Fill;
            this.tlpNightMode.Location = new Point(3, 16);
            this.tlpNightMode.Name = "tlpNightMode";
            this.tlpNightMode.RowCount = 3;
            this.tlpNightMode.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpNightMode.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpNightMode.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpNightMode.Size = new Size(370, 75);
            this.tlpNightMode.TabIndex = 0;
            // 
            // cboNightModeProlongTime
            // 
            this.cboNightModeProlongTime.BackColor = Color.White;
            this.cboNightModeProlongTime.Dock = DockStyle.Fill;
            this.cboNightModeProlongTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboNightModeProlongTime.Font = new Font("Verdana", 8F);
            this.cboNightModeProlongTime.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboNightModeProlongTime.FormattingEnabled = true;
            this.cboNightModeProlongTime.Location = new Point(178, 53);
            this.cboNightModeProlongTime.Name = "cboNightModeProlongTime";
            this.cboNightModeProlongTime.Size = new Size(140, 21);
            this.cboNightModeProlongTime.TabIndex = 13;
            this.cboNightModeProlongTime.WidgetStatus = BorderStatus.Valid;
            this.cboNightModeProlongTime.SelectedIndexChanged += new EventHandler(this.ControlChanged);
            // 
            // cboNightModeBackgroundLevel
            // 
            this.cboNightModeBackgroundLevel.BackColor = Color.White;
            this.cboNightModeBackgroundLevel.Dock = DockStyle.Fill;
            this.cboNightModeBackgroundLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboNightModeBackgroundLevel.Font = new Font("Verdana", 8F);
            this.cboNightModeBackgroundLevel.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboNightModeBackgroundLevel.FormattingEnabled = true;
            this.cboNightModeBackgroundLevel.Location = new Point(178, 28);
            this.cboNightModeBackgroundLevel.Name = "cboNightModeBackgroundLevel";
            this.cboNightModeBackgroundLevel.Size = new Size(140, 21);
            this.cboNightModeBackgroundLevel.TabIndex = 12;
            this.cboNightModeBackgroundLevel.WidgetStatus = BorderStatus.Valid;
            this.cboNightModeBackgroundLevel.SelectedIndexChanged += new EventHandler(this.ControlChanged);
            // 
            // cboNightModeHoldTime
            // 
            this.cboNightModeHoldTime.BackColor = Color.White;
            this.cboNightModeHoldTime.Dock = DockStyle.Fill;
            this.cboNightModeHoldTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboNightModeHoldTime.Font = new Font("Verdana", 8F);
            this.cboNightModeHoldTime.ForeColor = Color.FromArgb(25, 25, 25);
            this.cboNightModeHoldTime.FormattingEnabled = true;
            this.cboNightModeHoldTime.Location = new Point(178, 3);
            this.cboNightModeHoldTime.Name = "cboNightModeHoldTime";
            this.cboNightModeHoldTime.Size = new Size(140, 21);
            this.cboNightModeHoldTime.TabIndex = 11;
            this.cboNightModeHoldTime.WidgetStatus = BorderStatus.Valid;
            this.cboNightModeHoldTime.SelectedIndexChanged += new EventHandler(this.ControlChanged);
            // 
            // gbBms
            // 
            this.tlpMain.SetColumnSpan(this.gbBms, 4);
            this.gbBms.Controls.Add(this.tlpBms);
            this.gbBms.Dock = DockStyle.Fill;
            this.gbBms.Font = new Font("Verdana", 8F, FontStyle.Bold);
            this.gbBms.Location = new Point(3, 348);
            this.gbBms.Name = "gbBms";
            this.gbBms.Size = new Size(376, 69);
            this.gbBms.TabIndex = 42;
            this.gbBms.TabStop = false;
            this.gbBms.Text = "BMS";
            this.gbBms.WidgetStatus = BorderStatus.Valid;
            // 
            // tlpBms
            // 
            this.tlpBms.ColumnCount = 2;
            this.tlpBms.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
            this.tlpBms.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpBms.Controls.Add(this.chkDaliOccupancyReporting, 0, 1);
            this.tlpBms.Controls.Add(this.chkSendHvacMessages, 0, 0);
            this.tlpBms.Dock = DockStyle.Fill;
            this.tlpBms.Location = new Point(3, 16);
            this.tlpBms.Name = "tlpBms";
            this.tlpBms.RowCount = 2;
            this.tlpBms.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpBms.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpBms.Size = new Size(370, 50);
            this.tlpBms.TabIndex = 0;
            // 
            // chkDaliOccupancyReporting
            // 
            this.chkDaliOccupancyReporting.Checked = false;
            this.chkDaliOccupancyReporting.Dock = DockStyle.Fill;
            this.chkDaliOccupancyReporting.Font = new Font("Verdana", 8F);
            this.chkDaliOccupancyReporting.LabelText = "DALI occupancy reporting";
            this.chkDaliOccupancyReporting.Location = new Point(3, 28);
            this.chkDaliOccupancyReporting.Name = "chkDaliOccupancyReporting";
            this.chkDaliOccupancyReporting.Size = new Size(244, 19);
            this.chkDaliOccupancyReporting.TabIndex = 15;
            this.chkDaliOccupancyReporting.WidgetStatus = BorderStatus.Valid;
            this.chkDaliOccupancyReporting.CheckChangedEvent += new EventHandler(this.ControlChanged);
            // 
            // chkSendHvacMessages
            // 
            this.chkSendHvacMessages.Checked = false;
            this.chkSendHvacMessages.Dock = DockStyle.Fill;
            this.chkSendHvacMessages.Font = new Font("Verdana", 8F);
            this.chkSendHvacMessages.LabelText = "Send HVAC/sunblind messages to BMS";
            this.chkSendHvacMessages.Location = new Point(3, 3);
            this.chkSendHvacMessages.Name = "chkSendHvacMessages";
            this.chkSendHvacMessages.Size = new Size(244, 19);
            this.chkSendHvacMessages.TabIndex = 14;
            this.chkSendHvacMessages.WidgetStatus = BorderStatus.Valid;
            this.chkSendHvacMessages.CheckChangedEvent += new EventHandler(this.ControlChanged);
            // 
            // lblCalibratedSetpoint
            // 
            this.lblCalibratedSetpoint.AutoSize = true;
            this.lblCalibratedSetpoint.BackColor = Color.FromArgb(255, 255, 255);
            this.lblCalibratedSetpoint.Dock = DockStyle.Fill;
            this.lblCalibratedSetpoint.Font = new Font("Verdana", 8F);
            this.lblCalibratedSetpoint.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblCalibratedSetpoint.Location = new Point(183, 202);
            this.lblCalibratedSetpoint.Margin = new Padding(3, 2, 3, 2);
            this.lblCalibratedSetpoint.Name = "lblCalibratedSetpoint";
            this.lblCalibratedSetpoint.Size = new Size(54, 21);
            this.lblCalibratedSetpoint.TabIndex = 39;
            this.lblCalibratedSetpoint.Text = "--";
            this.lblCalibratedSetpoint.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ZentevikActiLumeWiredGeneralControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.tlpMain);
            this.Name = "ZentevikActiLumeWiredGeneralControl";
            this.Size = new Size(359, 421);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.gbNightMode.ResumeLayout(false);
            this.tlpNightMode.ResumeLayout(false);
            this.tlpNightMode.PerformLayout();
            this.gbBms.ResumeLayout(false);
            this.tlpBms.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
