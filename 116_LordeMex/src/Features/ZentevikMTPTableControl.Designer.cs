namespace LordeMex.Features
{
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Utility;

    public partial class ZentevikMTPTableControl
    {
        private readonly ZentevikStatusDecorator _tableDecorator;
        private readonly ZentevikStatusDecorator _betaDecorator;
        private readonly ZentevikStatusDecorator _resistanceDecorator;
        private readonly ZentevikStatusDecorator _ntcDecorator;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this._tableDecorator.Dispose();
            this._betaDecorator.Dispose();
            this._resistanceDecorator.Dispose();
            this._ntcDecorator.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 =
                new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.scheduleGroupBox = new ZentevikGroupBox();
            this.valuesDataGridView = new ZentevikDataGridView();
            this.enabledCheckBox = new ZentevikCheckBox();
            this.ntcComboBox = new ZentevikComboBox();
            this.ntcValuesGroupBox = new ZentevikGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblBeta = new ZentevikLabel();
            this.lblR = new ZentevikLabel();
            this.betaTextBox = new ZentevikTextBox();
            this.resistanceTextBox = new ZentevikTextBox();
            this.lblR25Unit = new ZentevikLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.scheduleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valuesDataGridView)).BeginInit();
            this.ntcValuesGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.scheduleGroupBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.enabledCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ntcComboBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ntcValuesGroupBox, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(203, 465);
            this.tableLayoutPanel1.TabIndex = 0;
            //
            // scheduleGroupBox
            //
            this.scheduleGroupBox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.scheduleGroupBox.Controls.Add(this.valuesDataGridView);
            this.scheduleGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scheduleGroupBox.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.scheduleGroupBox.Location = new System.Drawing.Point(3, 150);
            this.scheduleGroupBox.Name = "scheduleGroupBox";
            this.scheduleGroupBox.Size = new System.Drawing.Size(197, 312);
            this.scheduleGroupBox.TabIndex = 1;
            this.scheduleGroupBox.TabStop = false;
            this.scheduleGroupBox.Text        = "Schedule";
            this.scheduleGroupBox.WidgetStatus = BorderStatus.Valid;
            //
            // valuesDataGridView
            //
            this.valuesDataGridView.AllowUserToAddRows = false;
            this.valuesDataGridView.AllowUserToDeleteRows = false;
            this.valuesDataGridView.AllowUserToResizeColumns = false;
            this.valuesDataGridView.AllowUserToResizeRows = false;
            this.valuesDataGridView.AutoSizeColumnsMode =
                System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.valuesDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.valuesDataGridView.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.valuesDataGridView.ColumnHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.valuesDataGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.valuesDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valuesDataGridView.GridColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.valuesDataGridView.Location = new System.Drawing.Point(3, 16);
            this.valuesDataGridView.MultiSelect = false;
            this.valuesDataGridView.Name = "valuesDataGridView";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.valuesDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.valuesDataGridView.RowHeadersVisible = false;
            this.valuesDataGridView.RowHeadersWidthSizeMode =
                System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.valuesDataGridView.RowTemplate.Height = 24;
            this.valuesDataGridView.SelectionMode =
                System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.valuesDataGridView.Size = new System.Drawing.Size(191, 293);
            this.valuesDataGridView.TabIndex = 0;
            this.valuesDataGridView.WidgetStatus = BorderStatus.Valid;
            this.valuesDataGridView.CellEndEdit +=
                new System.Windows.Forms.DataGridViewCellEventHandler(this.ValuesDataGridViewCellEndEdit);
            this.valuesDataGridView.CellValidating +=
                new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.ValuesDataGridViewCellValidating);
            this.valuesDataGridView.EditingControlShowing +=
                new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(
                    this.valuesDataGridViewEditingControlShowing);
            //
            // enabledCheckBox
            //
            this.enabledCheckBox.Checked = false;
            this.enabledCheckBox.ChildTag = null;
            this.enabledCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enabledCheckBox.Font = new System.Drawing.Font("Verdana", 8F);
            this.enabledCheckBox.LabelText = "Enable";
            this.enabledCheckBox.Location = new System.Drawing.Point(3, 3);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.ParentTag = null;
            this.enabledCheckBox.Size = new System.Drawing.Size(197, 29);
            this.enabledCheckBox.TabIndex = 3;
            this.enabledCheckBox.WidgetStatus = BorderStatus.Valid;
            this.enabledCheckBox.CheckChangedEvent +=
                new System.EventHandler(this.EnabledCheckBoxCheckChangedEvent);
            //
            // ntcComboBox
            //
            this.ntcComboBox.BackColor = System.Drawing.Color.White;
            this.ntcComboBox.DisplayMember = "NTC1-10k";
            this.ntcComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntcComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ntcComboBox.Font = new System.Drawing.Font("Verdana", 8F);
            this.ntcComboBox.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.ntcComboBox.FormattingEnabled = true;
            this.ntcComboBox.Location = new System.Drawing.Point(3, 38);
            this.ntcComboBox.Name = "ntcComboBox";
            this.ntcComboBox.Size = new System.Drawing.Size(197, 21);
            this.ntcComboBox.TabIndex = 4;
            this.ntcComboBox.WidgetStatus = BorderStatus.Valid;
            this.ntcComboBox.SelectedIndexChanged +=
                new System.EventHandler(this.NtcComboBoxSelectedIndexChanged);
            //
            // ntcValuesGroupBox
            //
            this.ntcValuesGroupBox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ntcValuesGroupBox.Controls.Add(this.tableLayoutPanel2);
            this.ntcValuesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntcValuesGroupBox.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.ntcValuesGroupBox.Location = new System.Drawing.Point(3, 63);
            this.ntcValuesGroupBox.Name = "ntcValuesGroupBox";
            this.ntcValuesGroupBox.Size = new System.Drawing.Size(197, 81);
            this.ntcValuesGroupBox.TabIndex = 5;
            this.ntcValuesGroupBox.TabStop = false;
            this.ntcValuesGroupBox.Text = "NTC values";
            this.ntcValuesGroupBox.WidgetStatus = BorderStatus.Valid;
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58.02469F));
            this.tableLayoutPanel2.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.97531F));
            this.tableLayoutPanel2.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Controls.Add(this.lblBeta, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblR, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.betaTextBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.resistanceTextBox, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblR25Unit, 2, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(191, 62);
            this.tableLayoutPanel2.TabIndex = 1;
            //
            // lblBeta
            //
            this.lblBeta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBeta.AutoSize = true;
            this.lblBeta.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblBeta.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblBeta.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblBeta.Location = new System.Drawing.Point(3, 6);
            this.lblBeta.Name = "lblBeta";
            this.lblBeta.Size = new System.Drawing.Size(69, 13);
            this.lblBeta.TabIndex = 0;
            this.lblBeta.Text = "β (25°C/T)";
            this.lblBeta.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblR
            //
            this.lblR.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblR.AutoSize = true;
            this.lblR.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblR.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblR.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblR.Location = new System.Drawing.Point(3, 31);
            this.lblR.Name = "lblR";
            this.lblR.Size = new System.Drawing.Size(58, 13);
            this.lblR.TabIndex = 1;
            this.lblR.Text = "R (25°C)";
            this.lblR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // betaTextBox
            //
            this.betaTextBox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.betaTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.betaTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.betaTextBox.Font = new System.Drawing.Font("Verdana", 8F);
            this.betaTextBox.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.betaTextBox.Location = new System.Drawing.Point(96, 3);
            this.betaTextBox.MaxLength = 5;
            this.betaTextBox.Name = "betaTextBox";
            this.betaTextBox.Size = new System.Drawing.Size(61, 19);
            this.betaTextBox.TabIndex = 2;
            this.betaTextBox.WidgetStatus = BorderStatus.Valid;
            this.betaTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BetaTextBoxKeyPress);
            this.betaTextBox.Validating +=
                new System.ComponentModel.CancelEventHandler(this.BetaTextBoxValidating);
            this.betaTextBox.Validated += new System.EventHandler(this.BetaTextBoxValidated);
            //
            // resistanceTextBox
            //
            this.resistanceTextBox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.resistanceTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resistanceTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resistanceTextBox.Font = new System.Drawing.Font("Verdana", 8F);
            this.resistanceTextBox.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.resistanceTextBox.Location = new System.Drawing.Point(96, 28);
            this.resistanceTextBox.MaxLength = 5;
            this.resistanceTextBox.Name = "resistanceTextBox";
            this.resistanceTextBox.Size = new System.Drawing.Size(61, 19);
            this.resistanceTextBox.TabIndex = 3;
            this.resistanceTextBox.WidgetStatus = BorderStatus.Valid;
            this.resistanceTextBox.KeyPress +=
                new System.Windows.Forms.KeyPressEventHandler(this.ResistanceTextBoxKeyPress);
            this.resistanceTextBox.Validating +=
                new System.ComponentModel.CancelEventHandler(this.ResistanceTextBoxValidating);
            this.resistanceTextBox.Validated += new System.EventHandler(this.ResistanceTextBoxValidated);
            //
            // lblR25Unit
            //
            this.lblR25Unit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblR25Unit.AutoSize = true;
            this.lblR25Unit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblR25Unit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblR25Unit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblR25Unit.Location = new System.Drawing.Point(163, 31);
            this.lblR25Unit.Name = "lblR25Unit";
            this.lblR25Unit.Size = new System.Drawing.Size(16, 13);
            this.lblR25Unit.TabIndex = 4;
            this.lblR25Unit.Text = "Ω";
            this.lblR25Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ZentevikMTPTableControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikMTPTableControl";
            this.Size = new System.Drawing.Size(203, 465);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.scheduleGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.valuesDataGridView)).EndInit();
            this.ntcValuesGroupBox.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Private fields

        private bool _enablingAllowed = true;

        private bool _configuringAllowed = true;

        private bool _showEnabled;
        private bool _showResistanceChars;
        private bool _showNtcCombobox;

        private bool _dimPointsReadOnly;
        private bool _dimLevelReadOnly;

        private int _betaValue = 3700;

        private int _resistanceValue = 15000;

        private DataTable _valuesTable = new DataTable();

        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikCheckBox enabledCheckBox;
        private ZentevikComboBox ntcComboBox;
        private ZentevikGroupBox ntcValuesGroupBox;
        private TableLayoutPanel tableLayoutPanel2;
        private ZentevikLabel lblBeta;
        private ZentevikLabel lblR;
        private ZentevikTextBox betaTextBox;
        private ZentevikTextBox resistanceTextBox;
        private ZentevikGroupBox scheduleGroupBox;
        private ZentevikDataGridView valuesDataGridView;
        private ZentevikLabel lblR25Unit;

        #endregion
    }
}
