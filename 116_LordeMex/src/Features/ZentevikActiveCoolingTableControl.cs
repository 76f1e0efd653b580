/*
 * Shows a two-column grid of read-only labels and editable integer values, and raises
 * ValuesChanged after each finished edit. A caller hands in a DataTable through Values, and
 * PutValuesInGrid binds a copy of it to the grid. Cell edits are checked and clamped in the
 * validating handler, then DgvValuesCellEndEdit writes column 1 of every grid row back into the
 * held table by position. Keystrokes in the editor are limited to digits and backspace, and
 * ConfiguringAllowed enables or disables the whole block.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// Feature-specific user control representing a grid with labelled values that can be edited by the user.
    /// </summary>
    public class ZentevikActiveCoolingTableControl : UserControl
    {
        /// <summary>
        /// Shows the status message for the group box; it is disposed together with this control in
        /// Dispose.
        /// </summary>
        private readonly ZentevikStatusDecorator _valuesDecorator;

        private ZentevikGroupBox grpValues;
        private ZentevikDataGridView dgvValues;
        /// <summary>
        /// The table handed out by Values and updated after each edit. It starts with no columns or
        /// rows, and the grid is never bound to it directly, only to a copy made in
        /// PutValuesInGrid, so row positions in both tables match.
        /// </summary>
        private DataTable _tableValues = new DataTable();
        private bool _configuringAllowed = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZentevikActiveCoolingTableControl"/> class.
        /// </summary>
        public ZentevikActiveCoolingTableControl()
        {
            InitializeComponent();

            _valuesDecorator = new ZentevikStatusDecorator(grpValues);

            // A placeholder table with a string label column and an int value column is bound
            // first, so Columns[0] and Columns[1] exist for the settings below before any Values
            // are set.
            var dt = new DataTable();
            dt.Columns.Add("Labels", typeof(string));
            dt.Columns.Add("Values", typeof(int));
            dgvValues.DataSource = dt;

            dgvValues.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvValues.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvValues.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvValues.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Only the value column can be edited, and the validating handler also skips the label
            // column.
            dgvValues.Columns[0].ReadOnly = true;
        }

        /// <summary>
        /// Represents the event to be invoked when the value changes.
        /// </summary>
        public event EventHandler ValuesChanged;

        /// <summary>
        /// Gets or sets the table of values that is displayed in the grid.
        /// </summary>
        public DataTable Values
        {
            get
            {
                CheckDisposedStatus();
                // Returns the held table itself, not the grid's copy, so changes made through this
                // reference do not appear in the grid.
                return _tableValues;
            }

            set
            {
                CheckDisposedStatus();

                // A null table is ignored, and a table that Validation.DataTablesEqual reports as
                // equal to the held one leaves the grid untouched.
                if (value != null && !Validation.DataTablesEqual(_tableValues, value))
                {
                    // The table is replaced and the grid rebuilt on the grid's thread, so the new
                    // table may not yet be displayed or returned when the setter returns.
                    Threading.ExecuteActionAsync(() =>
                    {
                        _tableValues = value;
                        PutValuesInGrid();
                    }, dgvValues);
                }
            }
        }

        /// <summary>
        /// Gets or sets the status for the values block.
        /// </summary>
        public BorderStatus ValuesStatus
        {
            get
            {
                CheckDisposedStatus();
                return grpValues.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => grpValues.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the status message for the values block.
        /// </summary>
        public string ValuesStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _valuesDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _valuesDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Gets or sets if the values can be configured by the user.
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
                // The view is updated only when the flag actually changes.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Frees resources.
        /// </summary>
        /// <param name="disposing"><b>True</b> if managed resources should be disposed; otherwise, <b>false</b>.</param>
        protected override void Dispose(bool disposing)
        {
            // The decorator is disposed on every call, whether or not disposing is true.
            _valuesDecorator.Dispose();
            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void UpdateViewState()
        {
            grpValues.Enabled = _configuringAllowed;
            dgvValues.Enabled = _configuringAllowed;
        }

        private void ValuesDataGridViewCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Labels in column 0 are read-only, so nothing is checked there.
            if (e.ColumnIndex == 0) //Column 0 will not be allowed to be modified
            {
                return; // omit any validation
            }
            else
            {
                int cellValueOnCell;
                // When the text is not an integer the editor text is reset to the stored cell
                // value and the ordering checks below are skipped.
                if (!int.TryParse(Convert.ToString(e.FormattedValue), out cellValueOnCell))
                {
                    dgvValues.EditingControl.Text = dgvValues[e.ColumnIndex, e.RowIndex].Value.ToString();
                    return;
                }
                // Row 0 must not be lower than row 1. For example, typing 10 while row 1 holds 15
                // rewrites the editor text to 15. The comparison uses the stored value of the row
                // below, not any text being edited there.
                if (e.RowIndex == 0)   //B Up  T setup point value can not be samller than T down
                {
                    if (cellValueOnCell< Convert.ToInt32(dgvValues[e.ColumnIndex, e.RowIndex + 1].Value))
                    {
                        dgvValues.EditingControl.Text = Convert.ToInt32(dgvValues[e.ColumnIndex, e.RowIndex + 1].Value).ToString(CultureInfo.InvariantCulture);
                    }
                }
                else if (e.RowIndex == 1)  //B Down  T setup point value can not be greater than T up
                {
                    // Row 1 must not exceed row 0. For example, typing 30 while row 0 holds 25
                    // rewrites the editor text to 25. Rows after the second only get the integer
                    // check above.
                    if (cellValueOnCell > Convert.ToInt32(dgvValues[e.ColumnIndex, e.RowIndex -1].Value))
                    {
                        dgvValues.EditingControl.Text = Convert.ToInt32(dgvValues[e.ColumnIndex, e.RowIndex - 1].Value).ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }
               
        private void DgvValuesCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var index = 0;
            // Walks the bound copy and writes each row's column 1 into the row at the same index
            // of the held table. This works because the copy was made from that table, so the row
            // count and order match.
            foreach (DataRow row in ((DataTable)dgvValues.DataSource).Rows)
            {
                _tableValues.Rows[index][1] = int.Parse(Convert.ToString(row[1]));
                index++;
            }

            // Raised after the held table has been updated, so handlers reading Values see the
            // edited numbers.
            InvokeValuesChanged();

        }

        private void DgvValuesKeyPress(object sender, KeyPressEventArgs e)
        {
            HandleReturn(sender, e.KeyChar);
            // Only digits and backspace reach the editor, so minus signs and decimal points cannot
            // be typed. Return is also marked handled, after HandleReturn has run.
            e.Handled = !IsKeyAllowed(e);
        }

        private bool IsKeyAllowed(KeyPressEventArgs e)
        {
            return IsKeyDigit(e) || IsKeyBackspace(e);
        }

        private bool IsKeyDigit(KeyPressEventArgs e)
        {
            return char.IsDigit(e.KeyChar);
        }

        private bool IsKeyBackspace(KeyPressEventArgs e)
        {
            return e.KeyChar == (char)Keys.Back;
        }

        private void HandleReturn(object sender, char c)
        {
            if (c == (char)Keys.Return)
            {
                ((Control)sender).CausesValidation = true;
            }
        }

        private void DgvValuesEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Removing the handler before adding it keeps exactly one subscription when the grid
            // shows an editing control it has shown before.
            e.Control.KeyPress -= DgvValuesKeyPress;
            e.Control.KeyPress += DgvValuesKeyPress;
        }

        private void InvokeValuesChanged()
        {
            // The delegate is copied before the null check, so a handler removed in between is not
            // called through a null reference.
            var handler = ValuesChanged;

            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void PutValuesInGrid()
        {
            // Ends any open edit first without DgvValuesCellEndEdit, so the old grid rows are not
            // copied into the new table.
            dgvValues.CellEndEdit -= DgvValuesCellEndEdit;
            dgvValues.EndEdit();
            dgvValues.CellEndEdit += DgvValuesCellEndEdit;
            var dt = (DataTable)dgvValues.DataSource;
            // Empties whichever table is bound now, either the constructor's placeholder or an
            // earlier copy, before the new copy replaces it.
            dt.Rows.Clear();

            dt = _tableValues.Copy();
            // Binding a fresh copy keeps grid edits out of the held table until
            // DgvValuesCellEndEdit copies them back.
            dgvValues.DataSource = dt;

            // The column settings are applied again after binding the new table, but only when it
            // has rows.
            if (dt.Rows.Count > 0)
            {
                dgvValues.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvValues.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvValues.Columns[0].ReadOnly = true;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        //lint -save -e720 Ignore boolean variable when calling methods; this is Designer generated code
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.grpValues = new ZentevikGroupBox();
            this.dgvValues = new ZentevikDataGridView();
            this.grpValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).BeginInit();
            this.SuspendLayout();
            // 
            // grpValues
            // 
            this.grpValues.Controls.Add(this.dgvValues);
            this.grpValues.Dock = DockStyle.Fill;
            this.grpValues.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grpValues.Location = new System.Drawing.Point(0, 0);
            this.grpValues.Name = "grpValues";
            this.grpValues.Size = new System.Drawing.Size(232, 390);
            this.grpValues.TabIndex = 0;
            this.grpValues.TabStop = false;
            this.grpValues.Text = "Values";
            this.grpValues.WidgetStatus = BorderStatus.Valid;
            // 
            // dgvValues
            // 
            this.dgvValues.AllowUserToAddRows = false;
            this.dgvValues.AllowUserToResizeRows = false;
            this.dgvValues.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            dataGridViewCellStyle1.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvValues.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvValues.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvValues.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle2.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvValues.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvValues.Dock = DockStyle.Fill;
            this.dgvValues.GridColor = Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.dgvValues.Location = new System.Drawing.Point(3, 16);
            this.dgvValues.Name = "dgvValues";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            dataGridViewCellStyle3.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvValues.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvValues.RowHeadersVisible = false;
            this.dgvValues.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvValues.RowTemplate.Height = 24;
            this.dgvValues.Size = new System.Drawing.Size(226, 371);
            this.dgvValues.TabIndex = 0;
            this.dgvValues.WidgetStatus = BorderStatus.Valid;
            this.dgvValues.CellValidating += ValuesDataGridViewCellValidating;
            this.dgvValues.CellEndEdit += DgvValuesCellEndEdit;
            this.dgvValues.EditingControlShowing += DgvValuesEditingControlShowing;
            this.dgvValues.KeyPress += DgvValuesKeyPress;
            // 
            // ZentevikActiveCoolingTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.grpValues);
            this.Name = "ZentevikActiveCoolingTableControl";
            this.Size = new System.Drawing.Size(232, 390);
            this.grpValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).EndInit();
            this.ResumeLayout(false);

        }
#pragma warning restore 162
        //lint -restore
        #endregion
    }
}
