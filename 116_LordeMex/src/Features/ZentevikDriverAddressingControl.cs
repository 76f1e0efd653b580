/*
 * Edits a DMX device's start address, its optional grouping (group size and address within the
 * group) and its personality, exposing each as a typed property backed by a child control. Setters
 * hand their UI writes to Utility.Threading.ExecuteAction with this control. Combo boxes are bound
 * to lists of int-keyed pairs built by InitializeComboBox, and SetComboBoxValue picks a value from
 * that list, so a combo must be filled before its value is set or read. User edits flow from
 * child-control events to the Invoke helpers, which raise the public events only after
 * ResumeEvents has been called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Widget for editing DMX Addressing for DMX devices.
    /// </summary>
    public class ZentevikDriverAddressingControl : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Shows the range message for the address text box; it is created in the constructor after
        /// InitializeComponent because it wraps tbDMXAddressValue.
        /// </summary>
        private readonly ZentevikStatusDecorator _valueDecorator;
        /// <summary>
        /// Starts false, so no public event is raised until ResumeEvents is called; SuspendEvents
        /// lets programmatic updates run without notifying listeners.
        /// </summary>
        private bool _fireEvents;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel zentevikLabel1;
        private ZentevikGroupBox zentevikGroupBox1;
        private TableLayoutPanel tableLayoutPanel2;
        private ZentevikLabel zentevikLabel2;
        private ZentevikLabel zentevikLabel3;
        private ZentevikComboBox cbGroupAddress;
        private ZentevikComboBox cbGroupSize;
        private ZentevikCheckBox chkEnabledGrouping;
        private ZentevikTextBox tbDMXAddressValue;
        private ZentevikLabel lbPersonality;
        private ZentevikComboBox cboPersonality;

        /// <summary>
        /// Mirrors tableLayoutPanel1.Enabled through UpdateViewState; it starts true to match the
        /// panel's default.
        /// </summary>
        private bool _configuringAllowed = true;

        #endregion


        #region Public Instance Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ZentevikDriverAddressingControl"/> class.
        /// </summary>
        public ZentevikDriverAddressingControl()
        {
            InitializeComponent();

            _valueDecorator = new ZentevikStatusDecorator(tbDMXAddressValue);
        }

        /// <summary>
        /// Invoked when the DMX address is changed.
        /// </summary>
        public event EventHandler<EventArgs> DmxAddressChanged;

        /// <summary>
        /// Invoked when the grouping is changed.
        /// </summary>
        public event EventHandler<EventArgs> GroupingChanged;

        /// <summary>
        /// Invoked when the DMX Personality is changed.
        /// </summary>
        public event EventHandler<EventArgs> PersonalityChanged;
        #endregion


        #region Public Instance Properties

        /// <summary>
        /// Gets/sets the DMX address.
        /// </summary>
        public int DmxAddress
        {
            get
            {
                CheckDisposedStatus();
                // Reads the text box directly, so the result is only as valid as the last
                // ValidateDmxAddress pass or the last value the setter wrote.
                return int.Parse(tbDMXAddressValue.Text);
            }

            set
            {
                CheckDisposedStatus();
                // Comparing against the parsed current text skips dispatching a write when the
                // address is unchanged.
                if (value != DmxAddress)
                {
                    Utility.Threading.ExecuteAction(new Action(() => tbDMXAddressValue.Text = value.ToString(CultureInfo.InvariantCulture)), this);
                }
            }
        }

        /// <summary>
        /// Gets/sets if the grouping is enabled.
        /// </summary>
        public bool GroupingEnabled
        {
            get
            {
                CheckDisposedStatus();
                return chkEnabledGrouping.Checked;
            }

            set
            {
                CheckDisposedStatus();
                // The checkbox and the combo Enabled states all go through
                // Utility.Threading.ExecuteAction.
                Utility.Threading.ExecuteAction(new Action(() => chkEnabledGrouping.Checked = value), this);
                // The two group combos follow the checkbox, so when grouping is off the user
                // cannot change size or address.
                Utility.Threading.ExecuteAction(new Action(() => cbGroupSize.Enabled = value), this);
                Utility.Threading.ExecuteAction(new Action(() => cbGroupAddress.Enabled = value), this);
            }
        }

        /// <summary>
        /// Gets/sets the group size.
        /// </summary>
        public int GroupSize
        {
            get
            {
                CheckDisposedStatus();
                return (int)cbGroupSize.SelectedValue;
            }

            set
            {
                CheckDisposedStatus();
                // The group-address list is rebuilt from the new size, so the size setter must run
                // after GroupingEnabled has been set.
                if (GroupingEnabled)
                {
                    var dataSource = new Dictionary<int, string>();
                    // Builds keys 1..value; for example, value 3 gives {1:"1", 2:"2", 3:"3"},
                    // while a value below 1 gives an empty dictionary, which InitializeComboBox
                    // rejects with ArgumentOutOfRangeException.
                    for (int i = 1; i < value + 1; i++)
                    {
                        dataSource.Add(i, i.ToString(CultureInfo.InvariantCulture));
                    }

                    // The address list is replaced before the selections below, so
                    // SetComboBoxValue searches the new list.
                    InitializeGroupAddress(dataSource);

                    Utility.Threading.ExecuteAction(new Action(() => SetComboBoxValue(cbGroupSize, value)), this);
                    // Key 0 is not in a 1-based list, so SetComboBoxValue falls back to the first
                    // key; with size 3 the group address becomes 1.
                    Utility.Threading.ExecuteAction(new Action(() => SetComboBoxValue(cbGroupAddress, 0)), this);
                }
                else
                {
                    // With grouping off, both combos are reduced to the single pair 0/"0";
                    // cbGroupSize then selects 0 only if its own list has key 0, otherwise it
                    // selects its first entry.
                    var dataSource = new Dictionary<int, string> { { 0, "0" } };

                    InitializeGroupAddress(dataSource);

                    Utility.Threading.ExecuteAction(new Action(() => SetComboBoxValue(cbGroupSize, 0)), this);
                    Utility.Threading.ExecuteAction(new Action(() => SetComboBoxValue(cbGroupAddress, 0)), this);
                }
            }
        }

        /// <summary>
        /// Gets/sets the group address.
        /// </summary>
        public int GroupAddress
        {
            get
            {
                CheckDisposedStatus();
                return (int)cbGroupAddress.SelectedValue;
            }

            set
            {
                CheckDisposedStatus();
                // With grouping off the request is ignored, leaving the address list set by the
                // GroupSize setter.
                if (GroupingEnabled)
                {
                    Utility.Threading.ExecuteAction(new Action(() => SetComboBoxValue(cbGroupAddress, value)), this);
                }
            }
        }

        /// <summary>
        /// Gets/sets the DMX personality.
        /// </summary>
        public byte Personality
        {
            get
            {
                CheckDisposedStatus();
                // SelectedValue holds an int key; going through ToString and byte.Parse means only
                // keys from 0 to 255 read back as a personality.
                return byte.Parse(cboPersonality.SelectedValue.ToString());
            }

            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(new Action(() => SetComboBoxValue(cboPersonality, value)), this);
            }
        }

        /// <summary>
        /// Gets/sets if the driver has personalities configured
        /// </summary>
        public bool HasPersonality
        {
            get
            {
                CheckDisposedStatus();
                return cboPersonality.Visible;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(new Action(() => cboPersonality.Visible = value), this);
                Utility.Threading.ExecuteAction(new Action(() => lbPersonality.Visible = value), this);
            }
        }

        /// <summary>
        /// Whether to allow the user to change the configuration.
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
                // Only a real change is dispatched, so repeated assignments do not touch the
                // layout.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Utility.Threading.ExecuteAction(new Action(UpdateViewState), this);
                }
            }
        }
        #endregion


        #region Public Instance Methods

        /// <summary>
        /// Initializes the group size combo box controls with the specified
        /// configuration data.
        /// </summary>
        /// <param name="configurations"></param>
        public void InitializeGroupSize(Dictionary<int, string> configurations)
        {
            CheckDisposedStatus();
            // Must be called before GroupSize or a value read from the combo, since
            // SetComboBoxValue casts the combo's DataSource to the list built here.
            Utility.Threading.ExecuteAction(new Action(() => InitializeComboBox(cbGroupSize, configurations)), this);
        }
        /// <summary>
        /// Initializes the personality combo box controls with the specified
        /// configuration data.
        /// </summary>
        /// <param name="configurations"></param>
        public void InitializePersonality(Dictionary<int, string> configurations)
        {
            CheckDisposedStatus();
            Utility.Threading.ExecuteAction(new Action(() => InitializeComboBox(cboPersonality, configurations)), this);
        }

        /// <summary>
        /// Initializes the group address combo box controls with the specified
        /// configuration data.
        /// </summary>
        /// <param name="configurations"></param>
        public void InitializeGroupAddress(Dictionary<int, string> configurations)
        {
            CheckDisposedStatus();
            Utility.Threading.ExecuteAction(new Action(() => InitializeComboBox(cbGroupAddress, configurations)), this);
        }

        /// <summary>
        /// Suspends the widget from invoking events.
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            _fireEvents = false;
        }

        /// <summary>
        /// Resumes the widget from invoking events.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _fireEvents = true;
        }
        #endregion


        #region Protected Instance Methods
        /// <summary>
        /// Sets the value of the provided combo box selecting an appropriate match
        /// in the underlying configuration. If the value can't be matched, the
        /// first value will be selected.
        /// </summary>
        /// <param name="comboBox">The combo box that should be updated.</param>
        /// <param name="value">The value to select.</param>
        protected void SetComboBoxValue(ComboBox comboBox, int value)
        {
            // The cast relies on DataSource being the List of KeyValuePair that InitializeComboBox
            // created via ToList.
            if (((List<KeyValuePair<int, string>>)comboBox.DataSource).Any(x => x.Key == value))
            {
                comboBox.SelectedValue = value;
            }
            else
            {
                // Fallback takes the first entry in dictionary enumeration order; for a 1..n list
                // built by the GroupSize setter that is key 1.
                comboBox.SelectedValue = ((List<KeyValuePair<int, string>>)comboBox.DataSource).First().Key;
            }
        }

        /// <summary>
        /// Initializes the provided combo box with the given configurations.
        /// </summary>
        /// <param name="comboBox">The combo box to initialize.</param>
        /// <param name="dataSource">The configurations to utilize for initialization.</param>
        protected void InitializeComboBox(ComboBox comboBox, Dictionary<int, string> dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException(
                    "dataSource");
            }

            if (dataSource.Count == 0)
            {
                throw new ArgumentOutOfRangeException(
                    "dataSource",
                    "Data source can't be empty");
            }

            // Clearing the binding before assigning the new list makes the combo rebind its items
            // rather than keep the old source.
            comboBox.DataSource = null;
            var availableValuesDataSource = dataSource.ToList();
            comboBox.DataSource = availableValuesDataSource;
            // ValueMember "Key" makes SelectedValue the int key, which the GroupSize, GroupAddress
            // and Personality getters rely on.
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
        }

        /// <summary>
        /// Clean up all the resources being used.
        /// </summary>
        /// <param name="disposing">True if Disposing</param>
        protected override void Dispose(bool disposing)
        {
            // The decorator wrapping the address text box is disposed before the base control
            // releases its children.
            _valueDecorator.Dispose();

            base.Dispose(disposing);
        }
        #endregion


        #region Private Instance Methods

        /// <summary>
        /// Throws an <see cref="ObjectDisposedException"/> when the control has been disposed.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                // Every public property and method calls this first, so use after disposal fails
                // immediately with the control's type name.
                throw new ObjectDisposedException(GetType().Name);
            }
        }
        /// <summary>
        /// Updates the view state.
        /// </summary>
        private void UpdateViewState()
        {
            // tableLayoutPanel1 holds every input, so disabling it disables the address box, the
            // group box and the personality combo together.
            tableLayoutPanel1.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Enabled CheckBox on check changed event.
        /// </summary>
        private void EnabledCheckBoxOnCheckChangedEvent(object sender, EventArgs eventArgs)
        {
            InvokeGroupingChanged();
        }

        /// <summary>
        /// Validating event handler for the DMX address.
        /// </summary>
        private void TbDmxAddressValidating(object sender, CancelEventArgs e)
        {
            // The handler leaves e.Cancel unset, so focus always moves on; an invalid entry is
            // overwritten rather than held.
            ValidateDmxAddress();
        }
        /// <summary>
        /// Validates the DMX address value entered by the user.
        /// </summary>
        private void ValidateDmxAddress()
        {
            // The accepted range is 1 to 512; for example, "0", "600" or "abc" are all replaced by
            // "512" and the status message is shown, while "40" clears it.
            if (!int.TryParse(tbDMXAddressValue.Text, out int address) || address < 1 || address > 512)
            {
                tbDMXAddressValue.Text = "512";
                _valueDecorator.StatusMessage = "Value must be between 1 and 512";
                return;
            }

            _valueDecorator.StatusMessage = string.Empty;
        }

        /// <summary>
        /// Changed event handler for the group size.
        /// </summary>
        private void CbGroupSizeSelectedValueChanged(object sender, EventArgs e)
        {
            InvokeGroupingChanged();
        }

        /// <summary>
        /// Changed event handler for the group address.
        /// </summary>
        private void CbGroupAddressSelectedValueChanged(object sender, EventArgs e)
        {
            InvokeGroupingChanged();
        }
        /// <summary>
        /// Changed event handler for the DMX personality.
        /// </summary>
        private void CbPersonalitySelectedValueChanged(object sender, EventArgs e)
        {
            InvokePersonalityChanged();
        }
        /// <summary>
        /// Leave event handler for the DMX Address
        /// </summary>
        private void DmxAddressValueLeave(object sender, EventArgs e)
        {
            // Validation runs before the event, so DmxAddressChanged listeners read a text that
            // parses to a value from 1 to 512.
            ValidateDmxAddress();
            InvokeDmxAddressChanged();
        }

        /// <summary>
        /// Invokes the dmx address changed event
        /// </summary>
        private void InvokeDmxAddressChanged()
        {
            // Both the suspension flag and a subscriber are required; while events are suspended,
            // user edits are not reported.
            if (_fireEvents && DmxAddressChanged != null)
            {
                DmxAddressChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Invokes the grouping changed event.
        /// </summary>
        private void InvokeGroupingChanged()
        {
            // Shared by the checkbox and both group combos, so any grouping edit produces the same
            // GroupingChanged notification.
            if (_fireEvents && GroupingChanged != null)
            {
                GroupingChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Invokes the DMX personality changed event.
        /// </summary>
        private void InvokePersonalityChanged()
        {
            if (_fireEvents && PersonalityChanged != null)
            {
                PersonalityChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Builds the layout: the outer table holds the address row, a two-column group box with
        /// the checkbox, size and address rows, then the personality row. The checkbox starts
        /// checked and the address text starts at "1", and the change, leave and validating
        /// handlers above are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            cboPersonality = new LordeMex.ZentevikComboBox();
            zentevikLabel1 = new LordeMex.ZentevikLabel();
            zentevikGroupBox1 = new LordeMex.ZentevikGroupBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            zentevikLabel2 = new LordeMex.ZentevikLabel();
            zentevikLabel3 = new LordeMex.ZentevikLabel();
            cbGroupAddress = new LordeMex.ZentevikComboBox();
            cbGroupSize = new LordeMex.ZentevikComboBox();
            chkEnabledGrouping = new LordeMex.ZentevikCheckBox();
            tbDMXAddressValue = new LordeMex.ZentevikTextBox();
            lbPersonality = new LordeMex.ZentevikLabel();
            tableLayoutPanel1.SuspendLayout();
            zentevikGroupBox1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 333F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.Controls.Add(cboPersonality, 1, 3);
            tableLayoutPanel1.Controls.Add(zentevikLabel1, 0, 1);
            tableLayoutPanel1.Controls.Add(zentevikGroupBox1, 0, 2);
            tableLayoutPanel1.Controls.Add(tbDMXAddressValue, 1, 1);
            tableLayoutPanel1.Controls.Add(lbPersonality, 0, 3);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(971, 486);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // cboPersonality
            // 
            cboPersonality.BackColor = System.Drawing.Color.White;
            cboPersonality.Dock = System.Windows.Forms.DockStyle.Fill;
            cboPersonality.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPersonality.Font = new System.Drawing.Font("Verdana", 8F);
            cboPersonality.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            cboPersonality.FormattingEnabled = true;
            cboPersonality.Location = new System.Drawing.Point(341, 386);
            cboPersonality.Margin = new System.Windows.Forms.Padding(8, 7, 22, 7);
            cboPersonality.Name = "cboPersonality";
            cboPersonality.Size = new System.Drawing.Size(622, 39);
            cboPersonality.TabIndex = 4;
            cboPersonality.WidgetStatus = BorderStatus.Valid;
            cboPersonality.SelectedValueChanged += CbPersonalitySelectedValueChanged;
            // 
            // zentevikLabel1
            // 
            zentevikLabel1.AutoSize = true;
            zentevikLabel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikLabel1.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel1.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            zentevikLabel1.Location = new System.Drawing.Point(8, 24);
            zentevikLabel1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            zentevikLabel1.Name = "zentevikLabel1";
            zentevikLabel1.Size = new System.Drawing.Size(317, 72);
            zentevikLabel1.TabIndex = 0;
            zentevikLabel1.Text = "DMX address:";
            zentevikLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikGroupBox1
            // 
            tableLayoutPanel1.SetColumnSpan(zentevikGroupBox1, 2);
            zentevikGroupBox1.Controls.Add(tableLayoutPanel2);
            zentevikGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            zentevikGroupBox1.FlatStyle = FlatStyle.System;
            zentevikGroupBox1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            zentevikGroupBox1.Location = new System.Drawing.Point(8, 103);
            zentevikGroupBox1.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            zentevikGroupBox1.Name = "zentevikGroupBox1";
            zentevikGroupBox1.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            zentevikGroupBox1.Size = new System.Drawing.Size(969, 269);
            zentevikGroupBox1.TabIndex = 1;
            zentevikGroupBox1.TabStop = false;
            zentevikGroupBox1.WidgetStatus = BorderStatus.Valid;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 320F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(zentevikLabel2, 0, 1);
            tableLayoutPanel2.Controls.Add(zentevikLabel3, 0, 2);
            tableLayoutPanel2.Controls.Add(cbGroupAddress, 1, 2);
            tableLayoutPanel2.Controls.Add(cbGroupSize, 1, 1);
            tableLayoutPanel2.Controls.Add(chkEnabledGrouping, 0, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(8, 40);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 4;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new System.Drawing.Size(953, 222);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // zentevikLabel2
            // 
            zentevikLabel2.AutoSize = true;
            zentevikLabel2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikLabel2.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel2.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            zentevikLabel2.Location = new System.Drawing.Point(8, 72);
            zentevikLabel2.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            zentevikLabel2.Name = "zentevikLabel2";
            zentevikLabel2.Size = new System.Drawing.Size(304, 72);
            zentevikLabel2.TabIndex = 0;
            zentevikLabel2.Text = "Group size:";
            zentevikLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikLabel3
            // 
            zentevikLabel3.AutoSize = true;
            zentevikLabel3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            zentevikLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            zentevikLabel3.Font = new System.Drawing.Font("Verdana", 8F);
            zentevikLabel3.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            zentevikLabel3.Location = new System.Drawing.Point(8, 144);
            zentevikLabel3.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            zentevikLabel3.Name = "zentevikLabel3";
            zentevikLabel3.Size = new System.Drawing.Size(304, 72);
            zentevikLabel3.TabIndex = 1;
            zentevikLabel3.Text = "Group address:";
            zentevikLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbGroupAddress
            // 
            cbGroupAddress.BackColor = System.Drawing.Color.White;
            cbGroupAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            cbGroupAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            cbGroupAddress.Font = new System.Drawing.Font("Verdana", 8F);
            cbGroupAddress.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            cbGroupAddress.FormattingEnabled = true;
            cbGroupAddress.Location = new System.Drawing.Point(328, 151);
            cbGroupAddress.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            cbGroupAddress.Name = "cbGroupAddress";
            cbGroupAddress.Size = new System.Drawing.Size(617, 39);
            cbGroupAddress.TabIndex = 3;
            cbGroupAddress.WidgetStatus = BorderStatus.Valid;
            cbGroupAddress.SelectedValueChanged += CbGroupAddressSelectedValueChanged;
            // 
            // cbGroupSize
            // 
            cbGroupSize.BackColor = System.Drawing.Color.White;
            cbGroupSize.Dock = System.Windows.Forms.DockStyle.Fill;
            cbGroupSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cbGroupSize.Font = new System.Drawing.Font("Verdana", 8F);
            cbGroupSize.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            cbGroupSize.FormattingEnabled = true;
            cbGroupSize.Location = new System.Drawing.Point(328, 79);
            cbGroupSize.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            cbGroupSize.Name = "cbGroupSize";
            cbGroupSize.Size = new System.Drawing.Size(617, 39);
            cbGroupSize.TabIndex = 2;
            cbGroupSize.WidgetStatus = BorderStatus.Valid;
            cbGroupSize.SelectedValueChanged += CbGroupSizeSelectedValueChanged;
            // 
            // chkEnabledGrouping
            // 
            chkEnabledGrouping.Checked = true;
            chkEnabledGrouping.ChildTag = null;
            chkEnabledGrouping.Dock = System.Windows.Forms.DockStyle.Fill;
            chkEnabledGrouping.Font = new System.Drawing.Font("Verdana", 8F);
            chkEnabledGrouping.LabelText = "Enable";
            chkEnabledGrouping.Location = new System.Drawing.Point(8, 7);
            chkEnabledGrouping.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            chkEnabledGrouping.Name = "chkEnabledGrouping";
            chkEnabledGrouping.ParentTag = null;
            chkEnabledGrouping.Size = new System.Drawing.Size(304, 58);
            chkEnabledGrouping.TabIndex = 4;
            chkEnabledGrouping.WidgetStatus = BorderStatus.Valid;
            chkEnabledGrouping.CheckChangedEvent += EnabledCheckBoxOnCheckChangedEvent;
            // 
            // tbDMXAddressValue
            // 
            tbDMXAddressValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tbDMXAddressValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            tbDMXAddressValue.BorderStyle = BorderStyle.FixedSingle;
            tbDMXAddressValue.Font = new System.Drawing.Font("Verdana", 8F);
            tbDMXAddressValue.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            tbDMXAddressValue.Location = new System.Drawing.Point(341, 37);
            tbDMXAddressValue.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            tbDMXAddressValue.Name = "tbDMXAddressValue";
            tbDMXAddressValue.Size = new System.Drawing.Size(130, 45);
            tbDMXAddressValue.TabIndex = 2;
            tbDMXAddressValue.Tag = "";
            tbDMXAddressValue.Text = "1";
            tbDMXAddressValue.WidgetStatus = BorderStatus.Valid;
            tbDMXAddressValue.Leave += DmxAddressValueLeave;
            tbDMXAddressValue.Validating += TbDmxAddressValidating;
            // 
            // lbPersonality
            // 
            lbPersonality.AutoSize = true;
            lbPersonality.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lbPersonality.Dock = System.Windows.Forms.DockStyle.Fill;
            lbPersonality.Font = new System.Drawing.Font("Verdana", 8F);
            lbPersonality.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lbPersonality.Location = new System.Drawing.Point(8, 379);
            lbPersonality.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            lbPersonality.Name = "lbPersonality";
            lbPersonality.Size = new System.Drawing.Size(317, 72);
            lbPersonality.TabIndex = 3;
            lbPersonality.Text = "DMX Personality:";
            lbPersonality.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(tableLayoutPanel1);
            Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            Name = "ZentevikDriverAddressingControl";
            Size = new System.Drawing.Size(971, 486);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            zentevikGroupBox1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
