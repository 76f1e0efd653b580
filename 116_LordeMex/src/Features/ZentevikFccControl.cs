/*
 * Combines an enable checkbox, two drop-down lists and two sliders into one WinForms control for
 * FCC test settings. It exposes each value, its range, its border status and a status message as
 * properties, and each change as an event. The constructor builds the child controls, binds the
 * test-id and ZigBee lists to the dictionaries it is given, attaches a status decorator to each
 * input and then runs ExecuteUpdates once. ExecuteUpdates is the one place that decides which
 * inputs are enabled, and it reruns when the checkbox, the test id or either permission flag
 * changes. Every public property first throws ObjectDisposedException once the control is
 * disposed, and setters hand the widget change to Threading.ExecuteAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Widgets.Features;
using Utility;

namespace LordeMex.Features
{
    public class ZentevikFccControl : UserControl
    {
        // Symbols
        private const char ALMOSTEQUALTO = '≈';

        // Fields
        private readonly ZentevikStatusDecorator _testIdDecorator;
        private readonly ZentevikStatusDecorator _zigbeeChannelDecorator;
        private readonly ZentevikStatusDecorator _txPowerDecorator;
        private readonly ZentevikStatusDecorator _lightLevelDecorator;
        /// <summary>
        /// Keys are the values that TestId and ZigBeeChannel return and accept, and the strings are
        /// the texts shown in the lists. The constructor binds a ToList copy of each dictionary, so
        /// both must hold at least one entry or First() in InitializeComboBoxes throws.
        /// </summary>
        private readonly Dictionary<int, string> _fccTestIds;
        private readonly Dictionary<int, string> _zigbeeChannels;
        /// <summary>
        /// Permission flags that ExecuteUpdates combines with the checkbox state; both start true,
        /// so a new control depends only on the checkbox.
        /// </summary>
        private Boolean _enablingAllowed = true;
        private Boolean _configuringAllowed = true;
        // Child controls
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikCheckBox chkEnabled;
        private ZentevikLabel lblTestId;
        private ZentevikLabel lblZigBee;
        private ZentevikLabel lblTxPower;
        private ZentevikLabel lblLightLevel;
        private ZentevikComboBox cboTestId;
        private ZentevikComboBox cboZigBee;
        private ZentevikSlider slrTxPower;
        private ZentevikSlider slrLightLevel;

        public ZentevikFccControl(Dictionary<int, string> fccTestIds, Dictionary<int, string> zigbeeChannels)
        {
            _fccTestIds = fccTestIds;
            _zigbeeChannels = zigbeeChannels;

            //------------------- <Librairy> ------------------- 
            InitializeComponent();
            // Must run after InitializeComponent, which creates the combo boxes, and before
            // ExecuteUpdates, which reads TestId and throws IndexOutOfRangeException while no row
            // is selected.
            InitializeComboBoxes();
            //------------------- </Librairy> ------------------- 

            _testIdDecorator = new ZentevikStatusDecorator(this.cboTestId);
            _zigbeeChannelDecorator = new ZentevikStatusDecorator(this.cboZigBee);
            _txPowerDecorator = new ZentevikStatusDecorator(this.slrTxPower);
            _lightLevelDecorator = new ZentevikStatusDecorator(this.slrLightLevel);

            // Sets the initial enabled state; because the designer leaves the checkbox unchecked,
            // every input except the checkbox starts disabled.
            ExecuteUpdates();
        }


        /// <summary>
        /// Raised from the child controls' change handlers below. For FccEnabledChanged and
        /// TestIdChanged the enabled states are refreshed only after subscribers return.
        /// </summary>
        public event EventHandler FccEnabledChanged;
        public event EventHandler TestIdChanged;
        public event EventHandler ZigBeeChannelChanged;
        public event EventHandler TxPowerChanged;
        public event EventHandler LightLevelChanged;


        /// <summary>
        /// Each border-status property reads the child widget's status directly and writes it
        /// through Threading.ExecuteAction.
        /// </summary>
        public BorderStatus BorderStatusTestId
        {
            get
            {
                CheckDisposedStatus();
                return cboTestId.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    this.cboTestId.WidgetStatus = value;
                }, this);
            }
        }
        public BorderStatus BorderStatusZigBeeChannel
        {
            get
            {
                CheckDisposedStatus();
                return cboZigBee.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    this.cboZigBee.WidgetStatus = value;
                }, this);
            }
        }
        public BorderStatus BorderStatusTxPower
        {

            get
            {
                CheckDisposedStatus();
                return slrTxPower.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    this.slrTxPower.WidgetStatus = value;
                }, this);
            }
        }
        public BorderStatus BorderStatusLightLevel
        {
            get
            {
                CheckDisposedStatus();
                return slrLightLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    this.slrLightLevel.WidgetStatus = value;
                }, this);
            }
        }


        // Properties
        public decimal TxPowerMin
        {
            get
            {
                CheckDisposedStatus();
                return this.slrTxPower.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                    {
                        // The decimal is cast to int, which truncates toward zero (12.9 becomes
                        // 12) and throws OverflowException outside the Int32 range; the same holds
                        // for the other range and value setters.
                        this.slrTxPower.Minimum = (int)value;
                    }, this);
            }
        }
        public decimal TxPowerMax
        {
            get
            {
                CheckDisposedStatus();
                return this.slrTxPower.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    this.slrTxPower.Maximum = (int)value;
                }, this);
            }
        }
        public decimal LightLevelMin
        {
            get
            {
                CheckDisposedStatus();
                return this.slrLightLevel.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    this.slrLightLevel.Minimum = (int)value;
                }, this);
            }
        }
        public decimal LightLevelMax
        {
            get
            {
                CheckDisposedStatus();
                return this.slrLightLevel.Maximum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    this.slrLightLevel.Maximum = (int)value;
                }, this);
            }
        }
        public Boolean FccEnabled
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
                    this.chkEnabled.Checked = value;
                }, this);
            }
        }

        public int TestId
        {
            get
            {
                CheckDisposedStatus();
                // Returns the selected key, not the list position, so with entries {5:"A", 7:"B"}
                // and "B" selected this yields 7.
                return GetTestIdComboBoxValue();
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { SetTestIdComboBoxValue(value); }, this);
            }
        }
        public int ZigBeeChannel
        {
            get
            {
                CheckDisposedStatus();
                return GetZigBeeChannelComboBoxValue();
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { SetZigBeeChannelComboBoxValue(value); }, this);
            }
        }
        public decimal TxPower
        {
            get
            {
                CheckDisposedStatus();
                return this.slrTxPower.Value;
            }
            set 
            {
                CheckDisposedStatus();
                // The write is skipped only when the slider already holds exactly this value. For
                // example, 12 against 12 does nothing, while 12.5 against 12 still goes on and
                // writes 12.
                if (this.slrTxPower.Value != value)
                {
                    Threading.ExecuteAction(() =>
                    {
                        this.slrTxPower.Value = (int)value;
                    }, this);
                }
            }
        }
        public decimal LightLevel
        {
            get
            {
                CheckDisposedStatus();
                return this.slrLightLevel.Value;
            }
            set
            {
                CheckDisposedStatus();
                if (this.slrLightLevel.Value != value)
                {
                    Threading.ExecuteAction(() =>
                    {
                        this.slrLightLevel.Value = (int)value;
                    }, this);
                }
            }
        }

        public String TestIdStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                // The status-message properties pass straight through to the decorators built in
                // the constructor, one per input.
                return this._testIdDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    this._testIdDecorator.StatusMessage = value;
                }, this);
            }
        }
        public String ZigBeeChannelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return this._zigbeeChannelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    this._zigbeeChannelDecorator.StatusMessage = value;
                }, this);
            }
        }
        public String TxPowerStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return this._txPowerDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    this._txPowerDecorator.StatusMessage = value;
                }, this);
            }
        }
        public String LightLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return this._lightLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    this._lightLevelDecorator.StatusMessage = value;
                }, this);
            }
        }


        public Boolean EnablingAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _enablingAllowed;
            }
            set
            {
                CheckDisposedStatus();
                // Only a real change stores the flag and reruns ExecuteUpdates; the field is
                // written at once, while the refresh goes through Threading.ExecuteAction.
                if (_enablingAllowed != value)
                {
                    _enablingAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }
        public Boolean ConfiguringAllowed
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


        /// <summary>
        /// Only the getter is overridden, so every read returns the color-scheme background
        /// whatever was assigned, including the White set in InitializeComponent.
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get
            {
                CheckDisposedStatus();
                return ColorScheme.GeneralColors.BackgroundColor1;
            }
        }


        // Overrides
        protected override void Dispose(Boolean disposing)
        {
            // The four decorators are disposed on every call, whatever the disposing flag is,
            // before the base control releases its children.
            _testIdDecorator.Dispose();
            _zigbeeChannelDecorator.Dispose();
            _txPowerDecorator.Dispose();
            _lightLevelDecorator.Dispose();
            base.Dispose(disposing);
        }


        // Methods
        private Int32 GetTestIdComboBoxValue()
        {
            // SelectedIndex is -1 when no row is selected; Convert.ToInt32 turns the boxed key
            // from the bound KeyValuePair list into an Int32.
            if (cboTestId.SelectedIndex > -1) return Convert.ToInt32(cboTestId.SelectedValue);
            else throw new IndexOutOfRangeException(ZentevikFccControlStrings.IndexOutOfRangeMessage);
        }
        private void SetTestIdComboBoxValue(Int32 value)
        {
            // An id that matches none of the list keys falls back to the first entry instead of
            // failing; with keys 1, 2 and 3, a value of 9 selects 1.
            if (((List<KeyValuePair<Int32, String>>)cboTestId.DataSource).All(x => x.Key != value))
            {
                // Selected value was not found
                cboTestId.SelectedValue = ((List<KeyValuePair<Int32, String>>)cboTestId.DataSource).First().Key;
            }
            else
            {
                // Found the selected value

                // Prevent rechecking the value twice
                if (Convert.ToInt32(cboTestId.SelectedValue) != value)
                {
                    // Skipping an equal value keeps a redundant assignment from reaching the combo
                    // box's selection-change handling and the TestIdChanged event.
                    cboTestId.SelectedValue = value;
                }
            }
        }

        private Int32 GetZigBeeChannelComboBoxValue()
        {
            // Unboxes SelectedValue directly, which works because the bound keys are boxed Int32
            // values from KeyValuePair<int, string>.
            if (cboZigBee.SelectedIndex > -1) return (int)cboZigBee.SelectedValue;
            else throw new IndexOutOfRangeException(ZentevikFccControlStrings.IndexOutOfRangeMessage);
        }
        private void SetZigBeeChannelComboBoxValue(Int32 value)
        {
            // Same fallback as for the test id: an unknown channel selects the first key in the
            // list.
            if (((List<KeyValuePair<Int32, String>>)cboZigBee.DataSource).All(x => x.Key != value))
            {
                // Selected value was not found
                cboZigBee.SelectedValue = ((List<KeyValuePair<Int32, String>>)cboZigBee.DataSource).First().Key;
            }
            else
            {
                // Found the selected value

                // Prevent rechecking the value twice
                if (Convert.ToInt32(cboZigBee.SelectedValue) != value)
                {
                    cboZigBee.SelectedValue = value;
                }
            }
        }

        private void InitializeComboBoxes()
        {
            // InitializeComponent has already subscribed this handler. Detaching it first keeps it
            // attached exactly once and stops the DataSource binding from raising TestIdChanged.
            this.cboTestId.SelectedIndexChanged -= TestIdComboBoxSelectedIndexChanged;
            this.cboTestId.ValueMember = "Key";
            this.cboTestId.DisplayMember = "Value";
            this.cboTestId.DataSource = _fccTestIds.ToList();
            this.cboTestId.SelectedIndexChanged += TestIdComboBoxSelectedIndexChanged;
            // Selects the first dictionary entry after the handler is reattached. If this moves
            // the selection, the handler runs ExecuteUpdates before the decorators exist, and
            // ExecuteUpdates does not use them.
            cboTestId.SelectedItem = _fccTestIds.First();

            this.cboZigBee.SelectedIndexChanged -= ZigBeeComboBoxSelectedIndexChanged;
            this.cboZigBee.ValueMember = "Key";
            this.cboZigBee.DisplayMember = "Value";
            this.cboZigBee.DataSource = _zigbeeChannels.ToList();
            this.cboZigBee.SelectedIndexChanged += ZigBeeComboBoxSelectedIndexChanged;
            // Selects by key rather than by item, which lands on the same first entry of the bound
            // list.
            this.cboZigBee.SelectedValue = _zigbeeChannels.First().Key;
        }
        private void ExecuteUpdates()
        {
            // The checkbox follows EnablingAllowed alone, and every other input needs both
            // ConfiguringAllowed and a checked box.
            chkEnabled.Enabled = (_enablingAllowed);
            Boolean combosEnable = (_configuringAllowed && chkEnabled.Checked);
            cboTestId.Enabled = combosEnable;
            Int32 testId = TestId;
            // Ids below 4 allow the ZigBee list and ids below 3 allow the TxPower slider. For
            // example, id 3 enables the list but not the slider, and id 4 or higher disables both;
            // neither is enabled while combosEnable is false.
            Boolean zigbeeChannelVisible = (testId < 4);
            this.cboZigBee.Enabled = (combosEnable && zigbeeChannelVisible);
            Boolean txPowerVisible = (testId < 3);
            this.slrTxPower.Enabled = (combosEnable && txPowerVisible);
            // The light-level slider does not depend on the test id.
            this.slrLightLevel.Enabled = combosEnable;
        }
        private void OnFccEnabledChanged()
        {
            // Listeners run first, then the enabled states are recomputed, because toggling the
            // checkbox changes what can be edited.
            this.FccEnabledChanged?.Invoke(this, new EventArgs());
            ExecuteUpdates();
        }
        private void OnTestIdChanged()
        {
            // A new test id can enable or disable the ZigBee list and the TxPower slider, so
            // ExecuteUpdates follows the event.
            this.TestIdChanged?.Invoke(this, new EventArgs());
            ExecuteUpdates();
        }
        private void OnZigBeeChannelChanged()
        {
            // Channel, power and light changes do not affect which inputs are enabled, so no
            // refresh follows these three events.
            this.ZigBeeChannelChanged?.Invoke(this, new EventArgs());
        }
        private void OnTxPowerChanged()
        {
            this.TxPowerChanged?.Invoke(this, new EventArgs());
        }
        private void OnLightLevelChanged()
        {
            this.LightLevelChanged?.Invoke(this, new EventArgs());
        }
        private void CheckDisposedStatus()
        {
            // Guards every public property. The message carries the runtime type name, so a
            // derived class reports its own name.
            if (IsDisposed) throw new ObjectDisposedException(GetType().Name);
        }


        // Events
        private void EnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            OnFccEnabledChanged();
        }
        private void TestIdComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            OnTestIdChanged();
        }
        private void ZigBeeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            OnZigBeeChannelChanged();
        }
        private void TxPowerSliderValueChangedEvent(object sender, EventArgs e)
        {
            OnTxPowerChanged();
        }
        private void LightLevelSliderValueChangedEvent(object sender, EventArgs e)
        {
            // Converts the slider's raw value with Dali.ArcPowerToLightLevel and shows the result
            // as the slider's unit text; if the result is 50, the unit reads "(≈ 50 %)".
            Int32 lightLevel = Dali.ArcPowerToLightLevel(slrLightLevel.Value);
            slrLightLevel.Unit = string.Format("({0} {1} %)", ALMOSTEQUALTO, lightLevel);
            // The unit text is already updated when LightLevelChanged subscribers run.
            OnLightLevelChanged();
        }



        //***********************************************************************************************************
        //***********************************************************************************************************
        //                                          GUI GENERATED CODE
        //***********************************************************************************************************
        //***********************************************************************************************************
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnabled = new ZentevikCheckBox();
            this.lblTestId = new ZentevikLabel();
            this.lblZigBee = new ZentevikLabel();
            this.lblTxPower = new ZentevikLabel();
            this.lblLightLevel = new ZentevikLabel();
            this.cboTestId = new ZentevikComboBox();
            this.cboZigBee = new ZentevikComboBox();
            this.slrTxPower = new ZentevikSlider();
            this.slrLightLevel = new ZentevikSlider();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.chkEnabled, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTestId, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblZigBee, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTxPower, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblLightLevel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboTestId, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboZigBee, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.slrTxPower, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.slrLightLevel, 1, 4);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(761, 211);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // chkEnabled
            // 
            this.chkEnabled.Checked = false;
            this.chkEnabled.ChildTag = null;
            this.chkEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkEnabled.LabelText = Widgets.Features.ZentevikFccControlStrings.FccEnableLabel;
            this.chkEnabled.Location = new System.Drawing.Point(3, 3);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.ParentTag = null;
            this.chkEnabled.Size = new System.Drawing.Size(144, 34);
            this.chkEnabled.TabIndex = 0;
            this.chkEnabled.WidgetStatus = BorderStatus.Valid;
            this.chkEnabled.CheckChangedEvent += EnabledCheckBoxCheckChangedEvent;
            // 
            // lblTestId
            // 
            this.lblTestId.AutoSize = true;
            this.lblTestId.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblTestId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTestId.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTestId.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblTestId.Location = new System.Drawing.Point(3, 40);
            this.lblTestId.Name = "lblTestId";
            this.lblTestId.Size = new System.Drawing.Size(144, 40);
            this.lblTestId.TabIndex = 1;
            this.lblTestId.Text = "Test id:";
            this.lblTestId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblZigBee
            // 
            this.lblZigBee.AutoSize = true;
            this.lblZigBee.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblZigBee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblZigBee.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblZigBee.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblZigBee.Location = new System.Drawing.Point(3, 80);
            this.lblZigBee.Name = "lblZigBee";
            this.lblZigBee.Size = new System.Drawing.Size(144, 40);
            this.lblZigBee.TabIndex = 2;
            this.lblZigBee.Text = "ZigBee channel:";
            this.lblZigBee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTxPower
            // 
            this.lblTxPower.AutoSize = true;
            this.lblTxPower.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblTxPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTxPower.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTxPower.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblTxPower.Location = new System.Drawing.Point(3, 120);
            this.lblTxPower.Name = "lblTxPower";
            this.lblTxPower.Size = new System.Drawing.Size(144, 40);
            this.lblTxPower.TabIndex = 3;
            this.lblTxPower.Text = "Attenuation:";
            this.lblTxPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLightLevel
            // 
            this.lblLightLevel.AutoSize = true;
            this.lblLightLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblLightLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLightLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLightLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblLightLevel.Location = new System.Drawing.Point(3, 160);
            this.lblLightLevel.Name = "lblLightLevel";
            this.lblLightLevel.Size = new System.Drawing.Size(144, 40);
            this.lblLightLevel.TabIndex = 4;
            this.lblLightLevel.Text = "Light level:";
            this.lblLightLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboTestId
            // 
            this.cboTestId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboTestId.BackColor = System.Drawing.Color.White;
            this.cboTestId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTestId.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboTestId.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.cboTestId.FormattingEnabled = true;
            this.cboTestId.Location = new System.Drawing.Point(162, 49);
            this.cboTestId.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboTestId.Name = "cboTestId";
            this.cboTestId.Size = new System.Drawing.Size(242, 21);
            this.cboTestId.TabIndex = 5;
            this.cboTestId.WidgetStatus = BorderStatus.Valid;
            this.cboTestId.SelectedIndexChanged += TestIdComboBoxSelectedIndexChanged;
            // 
            // cboZigBee
            // 
            this.cboZigBee.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboZigBee.BackColor = System.Drawing.Color.White;
            this.cboZigBee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZigBee.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboZigBee.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.cboZigBee.FormattingEnabled = true;
            this.cboZigBee.Location = new System.Drawing.Point(162, 89);
            this.cboZigBee.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cboZigBee.Name = "cboZigBee";
            this.cboZigBee.Size = new System.Drawing.Size(242, 21);
            this.cboZigBee.TabIndex = 6;
            this.cboZigBee.WidgetStatus = BorderStatus.Valid;
            this.cboZigBee.SelectedIndexChanged += ZigBeeComboBoxSelectedIndexChanged;
            // 
            // slrTxPower
            // 
            this.slrTxPower.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.slrTxPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrTxPower.Location = new System.Drawing.Point(153, 123);
            this.slrTxPower.Name = "slrTxPower";
            this.slrTxPower.Size = new System.Drawing.Size(605, 34);
            this.slrTxPower.TabIndex = 7;
            this.slrTxPower.Unit = "";
            this.slrTxPower.WidgetStatus = BorderStatus.Valid;
            this.slrTxPower.ValueChangedEvent += TxPowerSliderValueChangedEvent;
            // 
            // slrLightLevel
            // 
            this.slrLightLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.slrLightLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slrLightLevel.Location = new System.Drawing.Point(153, 163);
            this.slrLightLevel.Name = "slrLightLevel";
            this.slrLightLevel.Size = new System.Drawing.Size(605, 34);
            this.slrLightLevel.TabIndex = 8;
            this.slrLightLevel.Unit = "";
            this.slrLightLevel.WidgetStatus = BorderStatus.Valid;
            this.slrLightLevel.ValueChangedEvent += LightLevelSliderValueChangedEvent;
            // 
            // ZentevikFccControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikFccControl";
            this.Size = new System.Drawing.Size(761, 214);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
