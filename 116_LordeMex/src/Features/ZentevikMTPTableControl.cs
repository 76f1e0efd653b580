namespace LordeMex.Features
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Windows.Forms;
    using Utility;

    public partial class ZentevikMTPTableControl : UserControl
    {
        #region Constructor

        public ZentevikMTPTableControl()
        {
            InitializeComponent();

            // The grid gets its own string/int table at first. PutValuesInGrid later replaces it
            // with a copy of Values.
            DataTable table = new DataTable
                              {
                                  Columns =
                                  {
                                      { "Labels", typeof(string) },
                                      { "Values", typeof(int) }
                                  }
                              };

            this.valuesDataGridView.DataSource  = table;
            // Sorting is turned off so rows keep their order. Row position decides which cells are
            // dim points and which is the dim level.
            this.valuesDataGridView.Columns[0].SortMode  =  DataGridViewColumnSortMode.NotSortable;
            this.valuesDataGridView.Columns[1].SortMode  =  DataGridViewColumnSortMode.NotSortable;
            // Column 0 holds labels and is never editable.
            this.valuesDataGridView.Columns[0].ReadOnly  =  true;
            // Keeps the label column wide enough while the grid fills the remaining width with the
            // value column.
            this.valuesDataGridView.Columns[0].MinimumWidth = 115;

            // The boxes start with the field defaults, 3700 and 15000, written with the invariant
            // culture so the text has no group separators and parses back with int.Parse.
            this.betaTextBox.Text =
                _betaValue.ToString(CultureInfo.InvariantCulture);
            this.resistanceTextBox.Text =
                _resistanceValue.ToString(CultureInfo.InvariantCulture);

            // The decorators wrap controls, so they can only be created after InitializeComponent.
            // Dispose releases them.
            this._tableDecorator = new ZentevikStatusDecorator(this.scheduleGroupBox);
            this._betaDecorator = new ZentevikStatusDecorator(this.betaTextBox);
            this._resistanceDecorator = new ZentevikStatusDecorator(this.resistanceTextBox);
            this._ntcDecorator = new ZentevikStatusDecorator(this.ntcComboBox);
        }

        #endregion

        #region Overall_Defaults

        /// <summary>
        /// The event is invoked by the user control when the FeatureEnabled has been changed by the user.
        /// </summary>
        public event EventHandler FeatureEnabledChanged;

        /// <summary>
        /// The event is invoked by the user control when a value in the data grid has been changed by the user.
        /// </summary>
        public event EventHandler ValuesChanged;

        /// <summary>
        /// The event is invoked by the user control when the resistance has been changed by the user.
        /// </summary>
        public event EventHandler SelectedResistanceChanged;

        /// <summary>
        /// The event is invoked by the user control when the resistance characteristics have been changed by the user.
        /// </summary>
        public event EventHandler ResistanceCharsChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the visibility property.
        /// </summary>
        /// <value><c>true</c> if [show enabled]; otherwise, <c>false</c>.</value>
        public bool ShowEnabled
        {
            get
            {
                this.CheckDisposedStatus();
                return this._showEnabled;
            }

            set
            {
                this.CheckDisposedStatus();
                // Setting the same value does nothing, so no layout update is run.
                if (this._showEnabled == value)
                {
                    return;
                }

                this._showEnabled = value;
                Threading.ExecuteAction(this.ExecuteUpdates, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show resistance chars].
        /// </summary>
        /// <value><c>true</c> if [show resistance chars]; otherwise, <c>false</c>.</value>
        public bool ShowResistanceChars
        {
            get
            {
                this.CheckDisposedStatus();
                return this._showResistanceChars;
            }

            set
            {
                this.CheckDisposedStatus();
                if (this._showResistanceChars == value)
                {
                    return;
                }

                this._showResistanceChars = value;
                Threading.ExecuteAction(this.ExecuteUpdates, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Ntc combo box are visible.
        /// </summary>
        /// <value><c>true</c> if [show ntc combobox]; otherwise, <c>false</c>.</value>
        public bool ShowNtcComboBox
        {
            get
            {
                this.CheckDisposedStatus();
                return this._showNtcCombobox;
            }

            set
            {
                this.CheckDisposedStatus();
                if (this._showNtcCombobox == value)
                {
                    return;
                }

                this._showNtcCombobox = value;
                Threading.ExecuteAction(this.ExecuteUpdates, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [dim points read only].
        /// </summary>
        /// <value><c>true</c> if [dim points read only]; otherwise, <c>false</c>.</value>
        public bool DimPointsReadOnly
        {
            get
            {
                this.CheckDisposedStatus();
                return this._dimPointsReadOnly;
            }

            set
            {
                this.CheckDisposedStatus();
                if (this._dimPointsReadOnly == value)
                {
                    return;
                }

                this._dimPointsReadOnly = value;
                // Read-only flags are applied per cell, so changing one rebuilds the grid from
                // _valuesTable.
                Threading.ExecuteAction(this.PutValuesInGrid, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [dim level read only].
        /// </summary>
        /// <value><c>true</c> if [dim level read only]; otherwise, <c>false</c>.</value>
        public bool DimLevelReadOnly
        {
            get
            {
                this.CheckDisposedStatus();
                return this._dimLevelReadOnly;
            }

            set
            {
                this.CheckDisposedStatus();
                if (this._dimLevelReadOnly == value)
                {
                    return;
                }

                this._dimLevelReadOnly = value;
                Threading.ExecuteAction(this.PutValuesInGrid, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the feature is enabled.
        /// </summary>
        /// <value><c>true</c> if [feature enabled]; otherwise, <c>false</c>.</value>
        public bool FeatureEnabled
        {
            get
            {
                this.CheckDisposedStatus();

                return this.enabledCheckBox.Checked;
            }

            set
            {
                this.CheckDisposedStatus();
                if (this.FeatureEnabled == value)
                {
                    return;
                }

                Threading.ExecuteAction(() => this.enabledCheckBox.Checked = value, this);
                // Raised after the check box is set. Callers may see this event as well as the one
                // coming from the check box's own change event.
                this.InvokeFeatureEnabledChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enabling allowed].
        /// </summary>
        /// <value><c>true</c> if [enabling allowed]; otherwise, <c>false</c>.</value>
        public bool EnablingAllowed
        {
            get
            {
                this.CheckDisposedStatus();
                return this._enablingAllowed;
            }

            set
            {
                this.CheckDisposedStatus();
                if (this._enablingAllowed == value)
                {
                    return;
                }

                this._enablingAllowed = value;
                Threading.ExecuteAction(this.ExecuteUpdates, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [configuring allowed].
        /// </summary>
        /// <value><c>true</c> if [configuring allowed]; otherwise, <c>false</c>.</value>
        public bool ConfiguringAllowed
        {
            get
            {
                this.CheckDisposedStatus();
                return this._configuringAllowed;
            }

            set
            {
                this.CheckDisposedStatus();
                if (this._configuringAllowed == value)
                {
                    return;
                }

                this._configuringAllowed = value;
                Threading.ExecuteAction(this.ExecuteUpdates, this);
            }
        }

        /// <summary>
        /// Gets or sets the selected resistance.  Return value is -1 if no value is selected.
        /// </summary>
        /// <value>The selected resistance.</value>
        public int SelectedResistanceValue
        {
            get
            {
                this.CheckDisposedStatus();
                var index = 0;
                // SelectedIndex is -1 when nothing is selected, and the getter returns -1 without
                // reading SelectedValue.
                Threading.ExecuteAction(() => index = this.ntcComboBox.SelectedIndex, this);
                if (index == -1)
                {
                    return index;
                }

                var value = -1;
                // The cast needs SelectedValue to be an int. That holds for items bound by
                // SetNtcItems, whose Key is the value member.
                Threading.ExecuteAction(() => value = (int)this.ntcComboBox.SelectedValue, this);
                return value;
            }

            set
            {
                this.CheckDisposedStatus();
                // With no items loaded the setter does nothing, so a value assigned before
                // SetNtcItems is lost. An unchanged value does not raise the event.
                if (this.ntcComboBox.Items.Count == 0 || value == this.SelectedResistanceValue)
                {
                    return;
                }

                Threading.ExecuteAction(() => this.ntcComboBox.SelectedValue = value, this);
                // Raised after the selection is set. Setting SelectedValue may already have raised
                // it once through SelectedIndexChanged.
                this.InvokeSelectedResistanceChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected Ntc status.
        /// </summary>
        /// <value>The selected Ntc status.</value>
        public BorderStatus SelectedResistanceValueStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.ntcComboBox.WidgetStatus;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.ntcComboBox.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the SelectedResistanceValueStatusMessage.
        /// </summary>
        /// <value>The SelectedResistanceValueStatusMessage</value>
        public string SelectedResistanceValueStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._ntcDecorator.StatusMessage;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._ntcDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the value for beta.
        /// </summary>
        /// <value>The beta value.</value>
        public int BetaValue
        {
            get
            {
                this.CheckDisposedStatus();
                return this._betaValue;
            }

            set
            {
                this.CheckDisposedStatus();
                if (this._betaValue == value)
                {
                    return;
                }

                this._betaValue = value;
                // The box text is updated from the new value. ResistanceCharsChanged is raised
                // only for edits made by the user.
                Threading.ExecuteAction(
                    () => this.betaTextBox.Text = this._betaValue.ToString(CultureInfo.InvariantCulture), this);
            }
        }

        /// <summary>
        /// Gets or sets the Beta status.
        /// </summary>
        /// <value>The Beta status.</value>
        public BorderStatus BetaValueStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.betaTextBox.WidgetStatus;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.betaTextBox.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the BetaValueStatusMessage.
        /// </summary>
        /// <value>The BetaValueStatusMessage</value>
        public string BetaValueStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._betaDecorator.StatusMessage;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._betaDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the value for resistance.
        /// </summary>
        /// <value>The resistance value.</value>
        public int ResistanceValue
        {
            get
            {
                this.CheckDisposedStatus();
                return this._resistanceValue;
            }

            set
            {
                this.CheckDisposedStatus();
                if (this._resistanceValue == value)
                {
                    return;
                }

                this._resistanceValue = value;
                // As with beta, only the text is refreshed. No event is raised for values set in
                // code.
                Threading.ExecuteAction(
                    () => this.resistanceTextBox.Text =
                              this._resistanceValue.ToString(CultureInfo.InvariantCulture),
                    this);
            }
        }

        /// <summary>
        /// Gets or sets the Resistance status.
        /// </summary>
        /// <value>The Resistance status.</value>
        public BorderStatus ResistanceValueStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.resistanceTextBox.WidgetStatus;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.resistanceTextBox.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the ResistanceValueStatusMessage.
        /// </summary>
        /// <value>The ResistanceValueStatusMessage</value>
        public string ResistanceValueStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._resistanceDecorator.StatusMessage;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._resistanceDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the points with status values.
        /// </summary>
        /// <value>The points with status values.</value>
        public DataTable Values
        {
            get
            {
                this.CheckDisposedStatus();
                return this._valuesTable;
            }

            set
            {
                this.CheckDisposedStatus();
                // Assigning a table whose labels and values match the current one does nothing and
                // avoids rebuilding the grid. The value must not be null, because its columns are
                // read straight away.
                if (DataTablesEqual(this._valuesTable, value))
                {
                    return;
                }

                this._valuesTable = value;
                // Unlike the other setters, the grid refresh is queued through ExecuteActionAsync
                // with the grid as its target.
                Threading.ExecuteActionAsync(this.PutValuesInGrid, this.valuesDataGridView);
            }
        }

        /// <summary>
        /// Gets or sets the values status.
        /// </summary>
        /// <value>The values status.</value>
        public BorderStatus ValuesStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this.scheduleGroupBox.WidgetStatus;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this.scheduleGroupBox.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the ValuesStatusMessage.
        /// </summary>
        /// <value>The ValuesStatusMessage</value>
        public string ValuesStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();
                return this._tableDecorator.StatusMessage;
            }

            set
            {
                this.CheckDisposedStatus();
                Threading.ExecuteAction(() => this._tableDecorator.StatusMessage = value, this);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Set the items for ntc combo
        /// </summary>
        /// <param name="value">The items</param>
        public void SetNtcItems(Dictionary<int, string> value)
        {
            this.CheckDisposedStatus();
            Threading.ExecuteAction(() =>
                                    {
                                        // The dictionary's Key becomes the selected value and its
                                        // Value the shown text. For example, { 10000, "NTC1-10k" }
                                        // displays "NTC1-10k" and selects 10000.
                                        this.ntcComboBox.ValueMember   = "Key";
                                        this.ntcComboBox.DisplayMember = "Value";
                                        this.ntcComboBox.DataSource    = new BindingSource(value, null);
                                    },
                                    this);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Checks the state of the disposed.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Is thrown when the object is disposed.</exception>
        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                // Every public member checks this first, so use after disposal throws instead of
                // touching released controls.
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Puts the resistance characteristics table in the data grid.
        /// </summary>
        private void PutValuesInGrid()
        {
            // Any pending cell edit is ended before the data source is swapped, so the editor is
            // not left on a row that is about to disappear.
            this.valuesDataGridView.EndEdit();

            DataTable table = (DataTable)this.valuesDataGridView.DataSource;
            table.Rows.Clear();
            // The grid works on a copy of _valuesTable. The caller's table is not changed by the
            // grid directly; CellEndEdit writes values back by row position.
            table = this._valuesTable.Copy();
            this.valuesDataGridView.DataSource = table;

            // An empty table leaves the grid blank and skips the column and read-only setup, which
            // indexes rows 0 to 2.
            if (table.Rows.Count <= 0)
            {
                return;
            }

            // Initialize columns
            this.valuesDataGridView.Columns[0].SortMode     = DataGridViewColumnSortMode.NotSortable;
            this.valuesDataGridView.Columns[1].SortMode     = DataGridViewColumnSortMode.NotSortable;
            this.valuesDataGridView.Columns[0].ReadOnly    = true;

            // The read only state of the value cells is determined by the
            // read only properties.
            this.valuesDataGridView.Rows[0].Cells[1].ReadOnly     = this._dimPointsReadOnly;
            this.valuesDataGridView.Rows[1].Cells[1].ReadOnly     = this._dimPointsReadOnly;
            if (table.Rows.Count == 4)
            {
                this.valuesDataGridView.Rows[2].Cells[1].ReadOnly = this._dimPointsReadOnly;
                this.valuesDataGridView.Rows[3].Cells[1].ReadOnly = this._dimLevelReadOnly;
            }
            else
            {
                this.valuesDataGridView.Rows[2].Cells[1].ReadOnly = this._dimLevelReadOnly;
            }
        }

        /// <summary>
        /// Updates all visual controls of the user control.
        /// </summary>
        private void ExecuteUpdates()
        {
            this.enabledCheckBox.Visible = this._showEnabled;
            // A height of 0 collapses the layout row, so the controls below move up instead of
            // leaving a gap. These heights replace the ones set in the designer once any property
            // calls this.
            this.tableLayoutPanel1.RowStyles[0].Height  = this._showEnabled ? 35 : 0;

            this.ntcComboBox.Visible = this._showNtcCombobox;
            this.tableLayoutPanel1.RowStyles[1].Height  = this._showNtcCombobox ? 35 : 0;

            this.ntcValuesGroupBox.Visible = this._showResistanceChars;
            this.tableLayoutPanel1.RowStyles[2].Height = this._showResistanceChars ? 85 : 0;

            // Enabling and configuring are switched separately, so the feature can be toggled
            // while its settings stay locked, or the other way round.
            this.enabledCheckBox.Enabled  = this._enablingAllowed;
            this.ntcComboBox.Enabled      = this._configuringAllowed;
            this.ntcValuesGroupBox.Enabled = this._configuringAllowed;
            this.scheduleGroupBox.Enabled = this._configuringAllowed;
        }

        /// <summary>
        /// Determines whether [is key allowed] [the specified e].
        /// </summary>
        /// <param name="e">
        /// The <see cref="T:System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.
        /// </param>
        /// <returns>
        ///   <c>true</c> if [is key allowed] [the specified e]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsKeyAllowed(KeyPressEventArgs e)
        {
            // (char)Keys.Back is the backspace character, 8, so deleting stays possible.
            return Char.IsDigit(e.KeyChar) || (e.KeyChar == (char)Keys.Back);
        }

        /// <summary>
        /// Determines whether the specified DataTables are equal.
        /// </summary>
        /// <param name="dt1">The first <see cref="DataTable"/>.</param>
        /// <param name="dt2">The second <see cref="DataTable"/>.</param>
        /// <returns>Returns true if equal; otherwise false.</returns>
        private bool DataTablesEqual(DataTable dt1, DataTable dt2)
        {
            // The comparison requires both tables to have two columns and the same number of rows.
            // Row i of one table is compared with row i of the other, string label first and then
            // int value. Any difference in shape returns false, which makes the Values setter
            // refresh.
            if (dt1.Columns.Count != dt2.Columns.Count)
            {
                return false;
            }

            if (dt1.Rows.Count != dt2.Rows.Count)
            {
                return false;
            }

            if (dt1.Columns.Count != 2 || dt2.Columns.Count != 2)
            {
                return false;
            }

            if (dt1.Columns[0].GetType() != typeof(string) ||
                dt1.Columns[1].GetType() != typeof(int))
            {
                return false;
            }

            if (dt2.Columns[0].GetType() != typeof(string) ||
                dt2.Columns[1].GetType() != typeof(int))
            {
                return false;
            }

            int count = 0;
            // Each row is cast to string and int. A DBNull cell would throw here rather than
            // compare unequal.
            foreach (DataRow row1 in dt1.Rows)
            {
                DataRow row2 = dt2.Rows[count];
                // Labels are compared by their text, ordinally and case-sensitively.
                if ((string)row1[0] != (string)row2[0])
                {
                    return false;
                }

                if ((int)row1[1] != (int)row2[1])
                {
                    return false;
                }

                count++;
            }

            return true;
        }

        #endregion

        #region InvokInteractionChanged

        /// <summary>
        /// Invokes the event feature enabled changed.
        /// </summary>
        private void InvokeFeatureEnabledChanged()
        {
            this.FeatureEnabledChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Invokes the event selected resistance changed.
        /// </summary>
        private void InvokeSelectedResistanceChanged()
        {
            this.SelectedResistanceChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Invokes the event values changed.
        /// </summary>
        private void InvokeValuesChanged()
        {
            this.ValuesChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Invokes the event resistance characteristics changed.
        /// </summary>
        private void InvokeResistanceCharsChanged()
        {
            this.ResistanceCharsChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region Events

        /// <summary>
        /// Fires the FeatureEnabledChanged event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void EnabledCheckBoxCheckChangedEvent(object sender, EventArgs e)
        {
            this.InvokeFeatureEnabledChanged();
        }

        /// <summary>
        /// Fires the SelectedResistanceChanged event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void NtcComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires for every index change, including those caused by the SelectedResistanceValue
            // setter and by rebinding the items.
            this.InvokeSelectedResistanceChanged();
        }

        /// <summary>
        /// This event is invoked on validation of a data gridview cell.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellValidatingEventArgs" /> instance containing the event data.</param>
        private void ValuesDataGridViewCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                return;
            }

            int number;
            if (!Int32.TryParse(Convert.ToString(e.FormattedValue), out number))
            {
                // An entry that is not an integer does not cancel the edit. Instead the editor
                // text goes back to the cell's last committed value, so the edit ends with the old
                // number and CellEndEdit can still parse every row.
                this.valuesDataGridView.EditingControl.Text = this.valuesDataGridView[e.ColumnIndex, e.RowIndex].Value.ToString();
            }
        }

        /// <summary>
        /// This event is invoked on validation of the beta textbox.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void BetaTextBoxValidating(object sender, CancelEventArgs e)
        {
            int number;
            if (!Int32.TryParse(this.betaTextBox.Text, out number))
            {
                // Cancelling keeps focus in the box until its text is an integer. Empty text fails
                // too.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// This event is invoked on validation of the resistance textbox.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void ResistanceTextBoxValidating(object sender, CancelEventArgs e)
        {
            int number;
            if (!Int32.TryParse(this.resistanceTextBox.Text, out number))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// This event is invoked on validation of the resistance textbox..
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ResistanceTextBoxValidated(object sender, EventArgs e)
        {
            // This runs only after Validating accepted the text, so int.Parse does not throw here.
            // MaxLength 5 keeps the value within int range, for example "15000" becomes 15000.
            this._resistanceValue = int.Parse(this.resistanceTextBox.Text);
            this.InvokeResistanceCharsChanged();
        }

        /// <summary>
        /// This event is invoked on validation of the beta textbox..
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void BetaTextBoxValidated(object sender, EventArgs e)
        {
            // The same rule applies to beta, for example "3700" becomes 3700. Beta and resistance
            // share one change event.
            this._betaValue = int.Parse(this.betaTextBox.Text);
            this.InvokeResistanceCharsChanged();
        }

        /// <summary>
        /// This event is invoked on pressing a key on the numeric textbox.
        /// </summary>
        /// <param name="sender">The numeric textbox.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs" /> instance containing the event data.</param>
        private void BetaTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                ((TextBox)sender).CausesValidation = true;
                // Return makes the control validate the focused text box now, so Validating and
                // then Validated run without leaving the field.
                Validate();
            }

            // Only digits and backspace reach the text box. Return is filtered out too, after it
            // has triggered validation.
            e.Handled = !this.IsKeyAllowed(e);
        }

        /// <summary>
        /// This event is invoked on pressing a key on the numeric textbox.
        /// </summary>
        /// <param name="sender">The numeric textbox.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs" /> instance containing the event data.</param>
        private void ResistanceTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                ((TextBox)sender).CausesValidation = true;
                Validate();
            }

            e.Handled = !this.IsKeyAllowed(e);
        }

        /// <summary>
        /// This event is invoked on validation of the resistance characteristics data grid.
        /// Put the datagrid in the member variable.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs" /> instance containing the event data.</param>
        private void ValuesDataGridViewCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int count = 0;
            foreach (DataRow row in ((DataTable)this.valuesDataGridView.DataSource).Rows)
            {
                // The grid is bound to a copy, so edits reach _valuesTable only through this
                // write-back. Rows are matched by position, which holds only while both tables
                // have the same row count. Only column 1 is copied; labels are never changed here.
                this._valuesTable.Rows[count][1] = int.Parse(Convert.ToString(row[1]));
                count++;
            }

            // Raised after every finished cell edit, even when the value did not change.
            this.InvokeValuesChanged();
        }

        /// <summary>
        /// This event is invoked on pressing a key on the numeric textbox.
        /// </summary>
        /// <param name="sender">The numeric textbox.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs" /> instance containing the event data.</param>
        private void ValuesDataGridKeyPress(object sender, KeyPressEventArgs e)
        {
            // Return only sets CausesValidation here; the grid itself ends and validates the edit.
            if (e.KeyChar == (char)Keys.Return)
            {
                ((Control)sender).CausesValidation = true;
            }

            // The same digit-and-backspace filter applies inside grid cells.
            e.Handled = !this.IsKeyAllowed(e);
        }

        /// <summary>
        /// Handles the <see cref="E:EditingControlShowing" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewEditingControlShowingEventArgs"/> instance containing the event data.</param>
        private void valuesDataGridViewEditingControlShowing(
            object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one editing control across edits, so the handler is removed before
            // it is added. That keeps exactly one subscription, however many times editing starts.
            e.Control.KeyPress -= this.ValuesDataGridKeyPress;
            e.Control.KeyPress += this.ValuesDataGridKeyPress;
        }

        #endregion
    }
}
