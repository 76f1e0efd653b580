/*
 * Wraps a table of labelled inputs (two sliders, four drop-down lists of byte-keyed options, two
 * digits-only text boxes and a check box) behind typed properties and one change event per input.
 * Property getters read the controls directly after a disposal check, and setters hand the
 * assignment to Utility.Threading.ExecuteAction together with this control. Each inner control
 * event is relayed as a public event whose sender is this control and whose arguments carry no
 * data, so subscribers read the new value back through the matching property. The drop-down lists
 * stay empty until the matching Initialize...ComboBox method binds a dictionary, and their key
 * getters and setters depend on that binding. ConfiguringAllowed switches the eight inputs on or
 * off together, while the Enable... methods switch single inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    public class ZentevikSelfContainedEmergencyControl : UserControl
    {
        /// <summary>
        /// These events carry no value: each is raised with this control as sender and a new empty
        /// EventArgs, so a handler must read the matching property to learn what changed.
        /// </summary>
        public event EventHandler OutputPowerChanged;
        public event EventHandler RegionSelectionChanged;
        public event EventHandler DurationTestAcceptTimeChanged;
        public event EventHandler SelfTestModeChanged;
        public event EventHandler FunctionTestIntervalChanged;
        public event EventHandler DurationTestIntervalChanged;
        public event EventHandler BatteryTypeChanged;
        public event EventHandler BatteryCapacityChanged;
        public event EventHandler EnabledManualSelectionChanged;

        /// <summary>
        /// One decorator per input control, created in the constructor and disposed in Dispose; the
        /// check box gets none. Only the two interval decorators are read or written elsewhere,
        /// through their StatusMessage.
        /// </summary>
        private readonly ZentevikStatusDecorator _outputPowerDecorator;
        private readonly ZentevikStatusDecorator _regionSelectionDecorator;
        private readonly ZentevikStatusDecorator _durationTestDecorator;
        private readonly ZentevikStatusDecorator _selfTestModeDecorator;
        private readonly ZentevikStatusDecorator _functionTestIntervalDecorator;
        private readonly ZentevikStatusDecorator _durationTestIntervalDecorator;
        private readonly ZentevikStatusDecorator _batteryTypeDecorator;
        private readonly ZentevikStatusDecorator _batteryCapacityTypeDecorator;

        /// <summary>
        /// Starts true, matching the designer, which leaves every input enabled.
        /// </summary>
        private bool _configuringAllowed = true;

        public ZentevikSelfContainedEmergencyControl()
        {
            // Must run before the decorators are built, because it creates the controls they wrap;
            // those fields are null until then.
            InitializeComponent();

            _outputPowerDecorator = new ZentevikStatusDecorator(slrOutputPower);
            _regionSelectionDecorator = new ZentevikStatusDecorator(cboRegionSelection);
            _durationTestDecorator = new ZentevikStatusDecorator(slrDurationTest);
            _selfTestModeDecorator = new ZentevikStatusDecorator(cboSelfTestMode);
            _functionTestIntervalDecorator = new ZentevikStatusDecorator(txtFunctionTestInterval);
            _durationTestIntervalDecorator = new ZentevikStatusDecorator(txtDurationTestInterval);
            _batteryTypeDecorator = new ZentevikStatusDecorator(cboBatteryTypes);
            _batteryCapacityTypeDecorator = new ZentevikStatusDecorator(cboBatteryCapacity);
        }

        #region Public Properties

        /// <summary>
        /// The getter reads the slider directly, without ExecuteAction. The setter assigns only
        /// when the value differs, unlike DurationTest, which assigns every time.
        /// </summary>
        public int OutputPower
        {
            get
            {
                CheckDisposedStatus();
                return slrOutputPower.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (slrOutputPower.Value != value)
                {
                    Utility.Threading.ExecuteAction(() => { slrOutputPower.Value = value; }, this);
                }
            }
        }

        /// <summary>
        /// This property is to set the maximum value dynamically.
        /// </summary>
        public int OutputPowerMax
        {
            get
            {
                CheckDisposedStatus();
                return slrOutputPower.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slrOutputPower.Maximum = value; }, this);
            }
        }

        public int OutputPowerMin
        {
            get
            {
                CheckDisposedStatus();
                return slrOutputPower.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slrOutputPower.Minimum = value; }, this);
            }
        }

        /// <summary>
        /// Reads and writes the byte key of the selected entry, not its position or display text.
        /// See GetComboBoxKey and SetComboBoxValue for the behaviour on no selection and unknown
        /// keys.
        /// </summary>
        public byte RegionSelection
        {
            get
            {
                CheckDisposedStatus();
                return GetComboBoxKey(cboRegionSelection);
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { SetComboBoxValue(cboRegionSelection, value); }, this);
            }
        }

        /// <summary>
        /// Assigns the slider value even when it already equals the new value.
        /// </summary>
        public int DurationTest
        {
            get
            {
                CheckDisposedStatus();
                return slrDurationTest.Value;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slrDurationTest.Value = value; }, this);
            }
        }

        public int DurationTestMax
        {
            get
            {
                CheckDisposedStatus();
                return slrDurationTest.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slrDurationTest.Maximum = value; }, this);
            }
        }

        public int DurationTestMin
        {
            get
            {
                CheckDisposedStatus();
                return slrDurationTest.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { slrDurationTest.Minimum = value; }, this);
            }
        }

        public byte SelfTestMode
        {
            get
            {
                CheckDisposedStatus();
                return GetComboBoxKey(cboSelfTestMode);
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { SetComboBoxValue(cboSelfTestMode, value); }, this);
            }
        }

        public string FunctionTestInterval
        {
            get
            {
                CheckDisposedStatus();
                return txtFunctionTestInterval.Text;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { txtFunctionTestInterval.Text = value; }, this);
            }
        }

        /// <summary>
        /// The border status is stored on the text box itself, while the message text is held by
        /// its decorator.
        /// </summary>
        public BorderStatus FunctionTestIntervalStatus
        {
            get
            {
                CheckDisposedStatus();
                return txtFunctionTestInterval.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { txtFunctionTestInterval.WidgetStatus = value; }, this);
            }
        }

        public string FunctionTestIntervalStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _functionTestIntervalDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { _functionTestIntervalDecorator.StatusMessage = value; }, this);
            }
        }

        public string DurationTestInterval
        {
            get
            {
                CheckDisposedStatus();
                return txtDurationTestInterval.Text;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { txtDurationTestInterval.Text = value; }, this);
            }
        }

        public BorderStatus DurationTestIntervalStatus
        {
            get
            {
                CheckDisposedStatus();
                return txtDurationTestInterval.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { txtDurationTestInterval.WidgetStatus = value; }, this);
            }
        }

        public string DurationTestIntervalStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _durationTestIntervalDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { _durationTestIntervalDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Needs InitializeBatteryTypeComboBox first, because SetComboBoxValue casts the bound data
        /// source.
        /// </summary>
        public byte BatteryType
        {
            get
            {
                CheckDisposedStatus();
                return GetComboBoxKey(cboBatteryTypes);
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { SetComboBoxValue(cboBatteryTypes, value); }, this);
            }
        }

        public byte BatteryCapacity
        {
            get
            {
                CheckDisposedStatus();
                return GetComboBoxKey(cboBatteryCapacity);
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { SetComboBoxValue(cboBatteryCapacity, value); }, this);
            }
        }

        /// <summary>
        /// The check box is left out of ConfigureAllowedUpdates and has no decorator, so
        /// ConfiguringAllowed never disables it.
        /// </summary>
        public bool EnabledManualSelection
        {
            get
            {
                CheckDisposedStatus();
                return cbEnableManualSelection.Checked;
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => { cbEnableManualSelection.Checked = value; }, this);
            }
        }

        /// <summary>
        /// The setter stores the flag and reapplies it to the inputs only on a real change. Setting
        /// the same value again therefore leaves alone any input switched by an Enable... method
        /// since the last change.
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
                    // The field is updated before the call, because ConfigureAllowedUpdates reads
                    // _configuringAllowed rather than taking the value as an argument.
                    Utility.Threading.ExecuteAction(ConfigureAllowedUpdates, this);
                }
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Unlike the properties, the Enable... methods skip CheckDisposedStatus. Each switches one
        /// input, and the next change of ConfiguringAllowed overwrites it.
        /// </summary>
        public void EnableBatteryType(bool enable)
        {
            Utility.Threading.ExecuteAction(() => { cboBatteryTypes.Enabled = enable; }, this);
        }

        public void EnableBatteryCapacity(bool enable)
        {
            Utility.Threading.ExecuteAction(() => { cboBatteryCapacity.Enabled = enable; }, this);
        }

        /// <summary>
        /// Enable Duration slider.
        /// </summary>
        /// <param name="enable">Enable flag</param>
        public void EnableDurationTest(bool enable)
        {
            Utility.Threading.ExecuteAction(() => { slrDurationTest.Enabled = enable; }, this);
        }
        public void EnableFunctionTestInterval(bool enable)
        {
            Utility.Threading.ExecuteAction(() => { txtFunctionTestInterval.Enabled = enable; }, this);
        }

        public void EnableDurationTestInterval(bool enable)
        {
            Utility.Threading.ExecuteAction(() => { txtDurationTestInterval.Enabled = enable; }, this);
        }

        /// <summary>
        /// Each Initialize... method passes the handler the designer attached to that same combo
        /// box, so the -= in InitializeComboBox removes the existing subscription instead of a
        /// different one.
        /// </summary>
        public void InitializeBatteryCapacityComboBox(Dictionary<byte, string> batteryCapacities)
        {
            InitializeComboBox(cboBatteryCapacity, batteryCapacities, BatteryCapacityComboBoxSelectedIndexChanged);
        }

        public void InitializeBatteryTypeComboBox(Dictionary<byte, string> batteryTypes)
        {
            InitializeComboBox(cboBatteryTypes, batteryTypes, BatteryTypeComboBoxSelectedIndexChanged);
        }

        public void InitializeRegionComboBox(Dictionary<byte, string> regions)
        {
            InitializeComboBox(cboRegionSelection, regions, RegionComboBoxSelectedIndexChanged);
        }

        public void InitializeTestModeComboBox(Dictionary<byte, string> testModes)
        {
            InitializeComboBox(cboSelfTestMode, testModes, SelfTestModeComboBoxSelectedIndexChanged);
        }
        #endregion

        #region Protected Functions

        protected override void Dispose(bool disposing)
        {
            // Each decorator is disposed before base.Dispose tears down the controls they wrap.
            // This runs whatever the value of disposing.
            _outputPowerDecorator.Dispose();
            _regionSelectionDecorator.Dispose();
            _durationTestDecorator.Dispose();
            _selfTestModeDecorator.Dispose();
            _functionTestIntervalDecorator.Dispose();
            _durationTestIntervalDecorator.Dispose();
            _batteryTypeDecorator.Dispose();
            _batteryCapacityTypeDecorator.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Detaches the handler before binding, so that setting ValueMember, DisplayMember and
        /// DataSource does not raise the public change event for an intermediate selection. The
        /// handler is reattached before the first entry is selected, so the final initial selection
        /// raises the event exactly once. The -= also removes the designer's subscription, so
        /// repeated calls never stack handlers.
        /// </summary>
        private static void InitializeComboBox(ZentevikComboBox comboBox, Dictionary<byte, string> options, EventHandler indexChangedEvent)
        {
            comboBox.SelectedIndexChanged -= indexChangedEvent;
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
            comboBox.DataSource = options.ToList();
            comboBox.SelectedIndexChanged += indexChangedEvent;
            // An empty dictionary makes First() throw InvalidOperationException. The first entry is
            // selected, whatever its key.
            comboBox.SelectedItem = options.First();
        }

        /// <summary>
        /// When SelectedItem is null, the nullable cast yields null and the method returns 0x00.
        /// That result cannot be told apart from a real entry whose key is 0.
        /// </summary>
        private static byte GetComboBoxKey(ZentevikComboBox cbo)
        {
            return ((KeyValuePair<byte, string>?)cbo.SelectedItem)?.Key ?? 0x00;
        }

        /// <summary>
        /// Example, with options {1:"A", 2:"B"} and entry 1 selected: a value of 2 selects entry 2,
        /// a value of 1 changes nothing, and a value of 7 (not present) selects the first entry, 1.
        /// The casts require DataSource to be the List that InitializeComboBox binds; with no data
        /// source the cast gives null and Any throws.
        /// </summary>
        private static void SetComboBoxValue(ZentevikComboBox cbo, byte value)
        {
            if (!((List<KeyValuePair<byte, string>>)cbo.DataSource).Any(x => x.Key == value))
            {
                cbo.SelectedItem = ((List<KeyValuePair<byte, string>>)cbo.DataSource).First();
                return;
            }

            // When no entry is selected and the key exists, the selection is left as it is.
            if (cbo.SelectedItem != null)
            {
                if (((KeyValuePair<byte, string>)cbo.SelectedItem).Key != value)
                {
                    cbo.SelectedItem = ((List<KeyValuePair<byte, string>>)cbo.DataSource).First(x => x.Key == value);
                }
            }
        }

        /// <summary>
        /// Used at the top of every property accessor, so any read or write after disposal throws
        /// ObjectDisposedException naming the runtime type.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Applies one flag to all eight inputs, overwriting any earlier single-input Enable...
        /// call.
        /// </summary>
        private void ConfigureAllowedUpdates()
        {
            slrOutputPower.Enabled = _configuringAllowed;
            cboRegionSelection.Enabled = _configuringAllowed;
            slrDurationTest.Enabled = _configuringAllowed;
            cboSelfTestMode.Enabled = _configuringAllowed;
            txtFunctionTestInterval.Enabled = _configuringAllowed;
            txtDurationTestInterval.Enabled = _configuringAllowed;
            cboBatteryTypes.Enabled = _configuringAllowed;
            cboBatteryCapacity.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Every relay handler follows the same pattern: it ignores the inner sender and arguments
        /// and re-raises with this control as sender.
        /// </summary>
        private void OutputPowerSliderValueChangedEvent(object sender, EventArgs e)
        {
            OutputPowerChanged?.Invoke(this, new EventArgs());
        }

        private void RegionComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            RegionSelectionChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// This handler is also attached to the slider's Load event, so
        /// DurationTestAcceptTimeChanged fires once when the slider loads, as well as on value
        /// changes.
        /// </summary>
        private void DurationTestAcceptTimeSliderValueChangedEvent(object sender, EventArgs e)
        {
            DurationTestAcceptTimeChanged?.Invoke(this, new EventArgs());
        }

        private void SelfTestModeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            SelfTestModeChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Key Press event handler to validate the key press.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event argument</param>
        private void KeyPressNumbersOnly(object sender, KeyPressEventArgs e)
        {
            // Typing '7' or Backspace gets through, since digits and control characters pass.
            // Typing 'a' or '-' sets Handled and the character is dropped.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        /// <summary>
        /// Raised on every Validating pass, whether or not the text changed. The event is never
        /// cancelled, so focus always moves on.
        /// </summary>
        private void FunctionTestIntervalValidating(object sender, CancelEventArgs e)
        {
            FunctionTestIntervalChanged?.Invoke(this, new EventArgs());
        }

        private void DurationTestIntervalValidating(object sender, CancelEventArgs e)
        {
            DurationTestIntervalChanged?.Invoke(this, new EventArgs());
        }

        private void BatteryTypeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            BatteryTypeChanged?.Invoke(this, new EventArgs());
        }

        private void BatteryCapacityComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            BatteryCapacityChanged?.Invoke(this, new EventArgs());
        }

        private void EnableManualSelectionCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            EnabledManualSelectionChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// These designer fields are created and wired in InitializeComponent, and the
        /// constructor's decorators wrap the input controls among them.
        /// </summary>
        private TableLayoutPanel tplSelfContainedEmergency;
        private ZentevikLabel lblOutputPower;
        private ZentevikSlider slrOutputPower;
        private ZentevikLabel lblRegionSelection;
        private ZentevikComboBox cboRegionSelection;
        private ZentevikLabel lblDurationTestAcceptTime;
        private ZentevikSlider slrDurationTest;
        private ZentevikLabel lblSelfTestMode;
        private ZentevikComboBox cboSelfTestMode;
        private TableLayoutPanel tableLayoutPanelFunctionTestInterval;
        private ZentevikLabel lblDays;
        private ZentevikTextBox txtFunctionTestInterval;
        private ZentevikLabel lblFunctionTestInterval;
        private ZentevikLabel lblDurationTestInterval;
        private TableLayoutPanel tableLayoutPanelDurationTestInterval;
        private ZentevikTextBox txtDurationTestInterval;
        private ZentevikLabel lblWeeks;
        private ZentevikLabel lblBatteryType;
        private ZentevikComboBox cboBatteryTypes;
        private ZentevikLabel lblBatteryCapacity;
        private TableLayoutPanel tableLayoutPanelBatteryCapacity;
        private ZentevikComboBox cboBatteryCapacity;
        private ZentevikCheckBox cbEnableManualSelection;

        /// <summary>
        /// Builds a two-column table, with a fixed 150-pixel label column and nine rows, the last
        /// of which takes the remaining height. The intervals and battery capacity each sit in a
        /// nested table beside a unit label or the check box. It also attaches the inner event
        /// handlers that the relay methods above depend on.
        /// </summary>
        private void InitializeComponent()
        {
            tplSelfContainedEmergency = new TableLayoutPanel();
            lblOutputPower = new ZentevikLabel();
            slrOutputPower = new ZentevikSlider();
            lblRegionSelection = new ZentevikLabel();
            cboRegionSelection = new ZentevikComboBox();
            lblDurationTestAcceptTime = new ZentevikLabel();
            slrDurationTest = new ZentevikSlider();
            lblSelfTestMode = new ZentevikLabel();
            cboSelfTestMode = new ZentevikComboBox();
            tableLayoutPanelFunctionTestInterval = new TableLayoutPanel();
            lblDays = new ZentevikLabel();
            txtFunctionTestInterval = new ZentevikTextBox();
            lblFunctionTestInterval = new ZentevikLabel();
            lblDurationTestInterval = new ZentevikLabel();
            tableLayoutPanelDurationTestInterval = new TableLayoutPanel();
            txtDurationTestInterval = new ZentevikTextBox();
            lblWeeks = new ZentevikLabel();
            lblBatteryType = new ZentevikLabel();
            cboBatteryTypes = new ZentevikComboBox();
            lblBatteryCapacity = new ZentevikLabel();
            tableLayoutPanelBatteryCapacity = new TableLayoutPanel();
            cboBatteryCapacity = new ZentevikComboBox();
            cbEnableManualSelection = new ZentevikCheckBox();
            tplSelfContainedEmergency.SuspendLayout();
            tableLayoutPanelFunctionTestInterval.SuspendLayout();
            tableLayoutPanelDurationTestInterval.SuspendLayout();
            tableLayoutPanelBatteryCapacity.SuspendLayout();
            SuspendLayout();

            // tplSelfContainedEmergency
            tplSelfContainedEmergency.ColumnCount = 2;
            tplSelfContainedEmergency.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tplSelfContainedEmergency.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tplSelfContainedEmergency.Controls.Add(lblOutputPower, 0, 0);
            tplSelfContainedEmergency.Controls.Add(slrOutputPower, 1, 0);
            tplSelfContainedEmergency.Controls.Add(lblRegionSelection, 0, 1);
            tplSelfContainedEmergency.Controls.Add(cboRegionSelection, 1, 1);
            tplSelfContainedEmergency.Controls.Add(lblDurationTestAcceptTime, 0, 2);
            tplSelfContainedEmergency.Controls.Add(slrDurationTest, 1, 2);
            tplSelfContainedEmergency.Controls.Add(lblSelfTestMode, 0, 3);
            tplSelfContainedEmergency.Controls.Add(cboSelfTestMode, 1, 3);
            tplSelfContainedEmergency.Controls.Add(tableLayoutPanelFunctionTestInterval, 1, 4);
            tplSelfContainedEmergency.Controls.Add(lblFunctionTestInterval, 0, 4);
            tplSelfContainedEmergency.Controls.Add(lblDurationTestInterval, 0, 5);
            tplSelfContainedEmergency.Controls.Add(tableLayoutPanelDurationTestInterval, 1, 5);
            tplSelfContainedEmergency.Controls.Add(lblBatteryType, 0, 6);
            tplSelfContainedEmergency.Controls.Add(cboBatteryTypes, 1, 6);
            tplSelfContainedEmergency.Controls.Add(lblBatteryCapacity, 0, 7);
            tplSelfContainedEmergency.Controls.Add(tableLayoutPanelBatteryCapacity, 1, 7);
            tplSelfContainedEmergency.Dock = DockStyle.Fill;
            tplSelfContainedEmergency.Location = new Point(0, 0);
            tplSelfContainedEmergency.Name = "tplSelfContainedEmergency";
            tplSelfContainedEmergency.RowCount = 9;
            tplSelfContainedEmergency.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tplSelfContainedEmergency.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tplSelfContainedEmergency.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tplSelfContainedEmergency.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tplSelfContainedEmergency.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tplSelfContainedEmergency.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tplSelfContainedEmergency.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tplSelfContainedEmergency.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tplSelfContainedEmergency.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tplSelfContainedEmergency.Size = new Size(896, 434);
            tplSelfContainedEmergency.TabIndex = 0;

            // lblOutputPower
            lblOutputPower.Anchor = AnchorStyles.Left;
            lblOutputPower.AutoSize = true;
            lblOutputPower.BackColor = Color.FromArgb(255, 255, 255);
            lblOutputPower.Font = new Font("Verdana", 8F);
            lblOutputPower.ForeColor = Color.FromArgb(75, 75, 75);
            lblOutputPower.Location = new Point(3, 13);
            lblOutputPower.Name = "lblOutputPower";
            lblOutputPower.Size = new Size(89, 13);
            lblOutputPower.TabIndex = 3;
            lblOutputPower.Text = "Output power:";
            lblOutputPower.TextAlign = ContentAlignment.MiddleLeft;

            // slrOutputPower
            slrOutputPower.BackColor = Color.FromArgb(255, 255, 255);
            slrOutputPower.Dock = DockStyle.Fill;
            slrOutputPower.Location = new Point(153, 3);
            slrOutputPower.Name = "slrOutputPower";
            slrOutputPower.Size = new Size(740, 34);
            slrOutputPower.TabIndex = 4;
            slrOutputPower.Unit = "%";
            slrOutputPower.WidgetStatus = BorderStatus.Valid;
            slrOutputPower.ValueChangedEvent += OutputPowerSliderValueChangedEvent;

            // lblRegionSelection
            lblRegionSelection.Anchor = AnchorStyles.Left;
            lblRegionSelection.AutoSize = true;
            lblRegionSelection.BackColor = Color.FromArgb(255, 255, 255);
            lblRegionSelection.Font = new Font("Verdana", 8F);
            lblRegionSelection.ForeColor = Color.FromArgb(75, 75, 75);
            lblRegionSelection.Location = new Point(3, 51);
            lblRegionSelection.Name = "lblRegionSelection";
            lblRegionSelection.Size = new Size(105, 13);
            lblRegionSelection.TabIndex = 5;
            lblRegionSelection.Text = "Region selection:";
            lblRegionSelection.TextAlign = ContentAlignment.MiddleLeft;

            // cboRegionSelection
            cboRegionSelection.Anchor = AnchorStyles.Left;
            cboRegionSelection.BackColor = Color.White;
            cboRegionSelection.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRegionSelection.Font = new Font("Verdana", 8F);
            cboRegionSelection.ForeColor = Color.FromArgb(25, 25, 25);
            cboRegionSelection.FormattingEnabled = true;
            cboRegionSelection.Location = new Point(163, 47);
            cboRegionSelection.Margin = new Padding(13, 3, 3, 3);
            cboRegionSelection.Name = "cboRegionSelection";
            cboRegionSelection.Size = new Size(130, 21);
            cboRegionSelection.TabIndex = 6;
            cboRegionSelection.WidgetStatus = BorderStatus.Valid;
            cboRegionSelection.SelectedIndexChanged += RegionComboBoxSelectedIndexChanged;

            // lblDurationTestAcceptTime
            lblDurationTestAcceptTime.Anchor = AnchorStyles.Left;
            lblDurationTestAcceptTime.AutoSize = true;
            lblDurationTestAcceptTime.BackColor = Color.FromArgb(255, 255, 255);
            lblDurationTestAcceptTime.Font = new Font("Verdana", 8F);
            lblDurationTestAcceptTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblDurationTestAcceptTime.Location = new Point(3, 82);
            lblDurationTestAcceptTime.Name = "lblDurationTestAcceptTime";
            lblDurationTestAcceptTime.Size = new Size(105, 26);
            lblDurationTestAcceptTime.TabIndex = 7;
            lblDurationTestAcceptTime.Text = "Duration test acceptance time:";
            lblDurationTestAcceptTime.TextAlign = ContentAlignment.MiddleLeft;

            // slrDurationTest
            slrDurationTest.BackColor = Color.FromArgb(255, 255, 255);
            slrDurationTest.Dock = DockStyle.Fill;
            slrDurationTest.Location = new Point(153, 78);
            slrDurationTest.Name = "slrDurationTest";
            slrDurationTest.Size = new Size(740, 34);
            slrDurationTest.TabIndex = 8;
            slrDurationTest.Unit = "Minutes";
            slrDurationTest.WidgetStatus = BorderStatus.Valid;
            slrDurationTest.ValueChangedEvent += DurationTestAcceptTimeSliderValueChangedEvent;
            slrDurationTest.Load += DurationTestAcceptTimeSliderValueChangedEvent;

            // lblSelfTestMode
            lblSelfTestMode.Anchor = AnchorStyles.Left;
            lblSelfTestMode.AutoSize = true;
            lblSelfTestMode.BackColor = Color.FromArgb(255, 255, 255);
            lblSelfTestMode.Font = new Font("Verdana", 8F);
            lblSelfTestMode.ForeColor = Color.FromArgb(75, 75, 75);
            lblSelfTestMode.Location = new Point(3, 126);
            lblSelfTestMode.Name = "lblSelfTestMode";
            lblSelfTestMode.Size = new Size(93, 13);
            lblSelfTestMode.TabIndex = 9;
            lblSelfTestMode.Text = "SelfTest mode:";
            lblSelfTestMode.TextAlign = ContentAlignment.MiddleLeft;

            // cboSelfTestMode
            cboSelfTestMode.Anchor = AnchorStyles.Left;
            cboSelfTestMode.BackColor = Color.White;
            cboSelfTestMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSelfTestMode.Font = new Font("Verdana", 8F);
            cboSelfTestMode.ForeColor = Color.FromArgb(25, 25, 25);
            cboSelfTestMode.FormattingEnabled = true;
            cboSelfTestMode.Location = new Point(163, 122);
            cboSelfTestMode.Margin = new Padding(13, 3, 3, 3);
            cboSelfTestMode.Name = "cboSelfTestMode";
            cboSelfTestMode.Size = new Size(130, 21);
            cboSelfTestMode.TabIndex = 10;
            cboSelfTestMode.WidgetStatus = BorderStatus.Valid;
            cboSelfTestMode.SelectedIndexChanged += SelfTestModeComboBoxSelectedIndexChanged;

            // tableLayoutPanelFunctionTestInterval
            tableLayoutPanelFunctionTestInterval.Anchor = AnchorStyles.Left;
            tableLayoutPanelFunctionTestInterval.ColumnCount = 2;
            tableLayoutPanelFunctionTestInterval.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelFunctionTestInterval.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelFunctionTestInterval.Controls.Add(lblDays, 1, 0);
            tableLayoutPanelFunctionTestInterval.Controls.Add(txtFunctionTestInterval, 0, 0);
            tableLayoutPanelFunctionTestInterval.Location = new Point(161, 153);
            tableLayoutPanelFunctionTestInterval.Margin = new Padding(11, 3, 3, 3);
            tableLayoutPanelFunctionTestInterval.Name = "tableLayoutPanelFunctionTestInterval";
            tableLayoutPanelFunctionTestInterval.RowCount = 1;
            tableLayoutPanelFunctionTestInterval.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelFunctionTestInterval.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            tableLayoutPanelFunctionTestInterval.Size = new Size(200, 29);
            tableLayoutPanelFunctionTestInterval.TabIndex = 11;

            // lblDays
            lblDays.Anchor = AnchorStyles.Left;
            lblDays.AutoSize = true;
            lblDays.BackColor = Color.FromArgb(255, 255, 255);
            lblDays.Font = new Font("Verdana", 8F);
            lblDays.ForeColor = Color.FromArgb(75, 75, 75);
            lblDays.Location = new Point(103, 8);
            lblDays.Name = "lblDays";
            lblDays.Size = new Size(36, 13);
            lblDays.TabIndex = 0;
            lblDays.Text = "Days";
            lblDays.TextAlign = ContentAlignment.MiddleLeft;

            // txtFunctionTestInterval
            txtFunctionTestInterval.Anchor = AnchorStyles.Left;
            txtFunctionTestInterval.BackColor = Color.FromArgb(255, 255, 255);
            txtFunctionTestInterval.BorderStyle = BorderStyle.FixedSingle;
            txtFunctionTestInterval.Font = new Font("Verdana", 8F);
            txtFunctionTestInterval.ForeColor = Color.FromArgb(0, 0, 0);
            txtFunctionTestInterval.Location = new Point(3, 4);
            txtFunctionTestInterval.Name = "txtFunctionTestInterval";
            txtFunctionTestInterval.Size = new Size(94, 20);
            txtFunctionTestInterval.TabIndex = 1;
            txtFunctionTestInterval.WidgetStatus = BorderStatus.Valid;
            txtFunctionTestInterval.KeyPress += KeyPressNumbersOnly;
            txtFunctionTestInterval.Validating += FunctionTestIntervalValidating;

            // lblFunctionTestInterval
            lblFunctionTestInterval.Anchor = AnchorStyles.Left;
            lblFunctionTestInterval.AutoSize = true;
            lblFunctionTestInterval.BackColor = Color.FromArgb(255, 255, 255);
            lblFunctionTestInterval.Font = new Font("Verdana", 8F);
            lblFunctionTestInterval.ForeColor = Color.FromArgb(75, 75, 75);
            lblFunctionTestInterval.Location = new Point(3, 161);
            lblFunctionTestInterval.Name = "lblFunctionTestInterval";
            lblFunctionTestInterval.Size = new Size(131, 13);
            lblFunctionTestInterval.TabIndex = 12;
            lblFunctionTestInterval.Text = "Function test interval:";
            lblFunctionTestInterval.TextAlign = ContentAlignment.MiddleLeft;

            // lblDurationTestInterval
            lblDurationTestInterval.Anchor = AnchorStyles.Left;
            lblDurationTestInterval.AutoSize = true;
            lblDurationTestInterval.BackColor = Color.FromArgb(255, 255, 255);
            lblDurationTestInterval.Font = new Font("Verdana", 8F);
            lblDurationTestInterval.ForeColor = Color.FromArgb(75, 75, 75);
            lblDurationTestInterval.Location = new Point(3, 196);
            lblDurationTestInterval.Name = "lblDurationTestInterval";
            lblDurationTestInterval.Size = new Size(133, 13);
            lblDurationTestInterval.TabIndex = 13;
            lblDurationTestInterval.Text = "Duration test interval:";
            lblDurationTestInterval.TextAlign = ContentAlignment.MiddleLeft;

            // tableLayoutPanelDurationTestInterval
            tableLayoutPanelDurationTestInterval.Anchor = AnchorStyles.Left;
            tableLayoutPanelDurationTestInterval.ColumnCount = 2;
            tableLayoutPanelDurationTestInterval.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelDurationTestInterval.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelDurationTestInterval.Controls.Add(txtDurationTestInterval, 0, 0);
            tableLayoutPanelDurationTestInterval.Controls.Add(lblWeeks, 1, 0);
            tableLayoutPanelDurationTestInterval.Location = new Point(161, 189);
            tableLayoutPanelDurationTestInterval.Margin = new Padding(11, 3, 3, 3);
            tableLayoutPanelDurationTestInterval.Name = "tableLayoutPanelDurationTestInterval";
            tableLayoutPanelDurationTestInterval.RowCount = 1;
            tableLayoutPanelDurationTestInterval.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelDurationTestInterval.Size = new Size(200, 27);
            tableLayoutPanelDurationTestInterval.TabIndex = 14;

            // txtDurationTestInterval
            txtDurationTestInterval.Anchor = AnchorStyles.Left;
            txtDurationTestInterval.BackColor = Color.FromArgb(255, 255, 255);
            txtDurationTestInterval.BorderStyle = BorderStyle.FixedSingle;
            txtDurationTestInterval.Font = new Font("Verdana", 8F);
            txtDurationTestInterval.ForeColor = Color.FromArgb(0, 0, 0);
            txtDurationTestInterval.Location = new Point(3, 3);
            txtDurationTestInterval.Name = "txtDurationTestInterval";
            txtDurationTestInterval.Size = new Size(94, 20);
            txtDurationTestInterval.TabIndex = 1;
            txtDurationTestInterval.WidgetStatus = BorderStatus.Valid;
            txtDurationTestInterval.KeyPress += KeyPressNumbersOnly;
            txtDurationTestInterval.Validating += DurationTestIntervalValidating;

            // lblWeeks
            lblWeeks.Anchor = AnchorStyles.Left;
            lblWeeks.AutoSize = true;
            lblWeeks.BackColor = Color.FromArgb(255, 255, 255);
            lblWeeks.Font = new Font("Verdana", 8F);
            lblWeeks.ForeColor = Color.FromArgb(75, 75, 75);
            lblWeeks.Location = new Point(103, 7);
            lblWeeks.Name = "lblWeeks";
            lblWeeks.Size = new Size(44, 13);
            lblWeeks.TabIndex = 2;
            lblWeeks.Text = "Weeks";
            lblWeeks.TextAlign = ContentAlignment.MiddleLeft;

            // lblBatteryType
            lblBatteryType.Anchor = AnchorStyles.Left;
            lblBatteryType.AutoSize = true;
            lblBatteryType.BackColor = Color.FromArgb(255, 255, 255);
            lblBatteryType.Font = new Font("Verdana", 8F);
            lblBatteryType.ForeColor = Color.FromArgb(75, 75, 75);
            lblBatteryType.Location = new Point(3, 231);
            lblBatteryType.Name = "lblBatteryType";
            lblBatteryType.Size = new Size(83, 13);
            lblBatteryType.TabIndex = 15;
            lblBatteryType.Text = "Battery type:";
            lblBatteryType.TextAlign = ContentAlignment.MiddleLeft;

            // cboBatteryTypes
            cboBatteryTypes.Anchor = AnchorStyles.Left;
            cboBatteryTypes.BackColor = Color.White;
            cboBatteryTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            cboBatteryTypes.Font = new Font("Verdana", 8F);
            cboBatteryTypes.ForeColor = Color.FromArgb(25, 25, 25);
            cboBatteryTypes.FormattingEnabled = true;
            cboBatteryTypes.Location = new Point(161, 227);
            cboBatteryTypes.Margin = new Padding(11, 3, 3, 3);
            cboBatteryTypes.Name = "cboBatteryTypes";
            cboBatteryTypes.Size = new Size(130, 21);
            cboBatteryTypes.TabIndex = 16;
            cboBatteryTypes.WidgetStatus = BorderStatus.Valid;
            cboBatteryTypes.SelectedIndexChanged += BatteryTypeComboBoxSelectedIndexChanged;

            // lblBatteryCapacity
            lblBatteryCapacity.Anchor = AnchorStyles.Left;
            lblBatteryCapacity.AutoSize = true;
            lblBatteryCapacity.BackColor = Color.FromArgb(255, 255, 255);
            lblBatteryCapacity.Font = new Font("Verdana", 8F);
            lblBatteryCapacity.ForeColor = Color.FromArgb(75, 75, 75);
            lblBatteryCapacity.Location = new Point(3, 266);
            lblBatteryCapacity.Name = "lblBatteryCapacity";
            lblBatteryCapacity.Size = new Size(105, 13);
            lblBatteryCapacity.TabIndex = 17;
            lblBatteryCapacity.Text = "Battery capacity:";
            lblBatteryCapacity.TextAlign = ContentAlignment.MiddleLeft;

            // tableLayoutPanelBatteryCapacity
            tableLayoutPanelBatteryCapacity.ColumnCount = 2;
            tableLayoutPanelBatteryCapacity.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelBatteryCapacity.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelBatteryCapacity.Controls.Add(cboBatteryCapacity, 0, 0);
            tableLayoutPanelBatteryCapacity.Controls.Add(cbEnableManualSelection, 1, 0);
            tableLayoutPanelBatteryCapacity.Location = new Point(159, 258);
            tableLayoutPanelBatteryCapacity.Margin = new Padding(9, 3, 3, 3);
            tableLayoutPanelBatteryCapacity.Name = "tableLayoutPanelBatteryCapacity";
            tableLayoutPanelBatteryCapacity.RowCount = 1;
            tableLayoutPanelBatteryCapacity.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelBatteryCapacity.Size = new Size(297, 29);
            tableLayoutPanelBatteryCapacity.TabIndex = 18;

            // cboBatteryCapacity
            cboBatteryCapacity.BackColor = Color.White;
            cboBatteryCapacity.Dock = DockStyle.Fill;
            cboBatteryCapacity.DropDownStyle = ComboBoxStyle.DropDownList;
            cboBatteryCapacity.Font = new Font("Verdana", 8F);
            cboBatteryCapacity.ForeColor = Color.FromArgb(25, 25, 25);
            cboBatteryCapacity.FormattingEnabled = true;
            cboBatteryCapacity.Location = new Point(3, 3);
            cboBatteryCapacity.Name = "cboBatteryCapacity";
            cboBatteryCapacity.Size = new Size(130, 21);
            cboBatteryCapacity.TabIndex = 0;
            cboBatteryCapacity.WidgetStatus = BorderStatus.Valid;
            cboBatteryCapacity.SelectedIndexChanged += BatteryCapacityComboBoxSelectedIndexChanged;

            // cbEnableManualSelection
            cbEnableManualSelection.Checked = false;
            cbEnableManualSelection.ChildTag = null;
            cbEnableManualSelection.Dock = DockStyle.Fill;
            cbEnableManualSelection.Font = new Font("Verdana", 8F);
            cbEnableManualSelection.LabelText = "Enable manual selection";
            cbEnableManualSelection.Location = new Point(139, 3);
            cbEnableManualSelection.Name = "cbEnableManualSelection";
            cbEnableManualSelection.ParentTag = null;
            cbEnableManualSelection.Size = new Size(158, 23);
            cbEnableManualSelection.TabIndex = 1;
            cbEnableManualSelection.WidgetStatus = BorderStatus.Valid;
            cbEnableManualSelection.CheckChangedEvent += EnableManualSelectionCheckBoxCheckChangedEvent;

            // ZentevikSelfContainedEmergencyControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(tplSelfContainedEmergency);
            Name = "ZentevikSelfContainedEmergencyControl";
            Size = new Size(896, 434);
            tplSelfContainedEmergency.ResumeLayout(false);
            tplSelfContainedEmergency.PerformLayout();
            tableLayoutPanelFunctionTestInterval.ResumeLayout(false);
            tableLayoutPanelFunctionTestInterval.PerformLayout();
            tableLayoutPanelDurationTestInterval.ResumeLayout(false);
            tableLayoutPanelDurationTestInterval.PerformLayout();
            tableLayoutPanelBatteryCapacity.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
