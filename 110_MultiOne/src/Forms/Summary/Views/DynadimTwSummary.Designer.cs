namespace MultiOne.Forms.Summary.Views
{
    partial class DynadimTwSummary
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.zentevikGroupBox1 = new LordeMex.ZentevikGroupBox();
            this.Maintpl = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblMidPointShiftValue = new LordeMex.ZentevikLabel();
            this.lblMidPointShift = new LordeMex.ZentevikLabel();
            this.lblTimeBasedValue = new LordeMex.ZentevikLabel();
            this.lblOverrideValue = new LordeMex.ZentevikLabel();
            this.lblOverride = new LordeMex.ZentevikLabel();
            this.lblEnabledValue = new LordeMex.ZentevikLabel();
            this.lblEnabled = new LordeMex.ZentevikLabel();
            this.lblTimeBased = new LordeMex.ZentevikLabel();
            this.zentevikDataGridView1 = new LordeMex.ZentevikDataGridView();
            this.zentevikGroupBox1.SuspendLayout();
            this.Maintpl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zentevikDataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // zentevikGroupBox1
            // 
            this.zentevikGroupBox1.Controls.Add(this.Maintpl);
            this.zentevikGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikGroupBox1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zentevikGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.zentevikGroupBox1.Name = "zentevikGroupBox1";
            this.zentevikGroupBox1.Size = new System.Drawing.Size(743, 220);
            this.zentevikGroupBox1.TabIndex = 0;
            this.zentevikGroupBox1.TabStop = false;
            this.zentevikGroupBox1.Text = "zentevikGroupBox1";
            this.zentevikGroupBox1.WidgetStatus = LordeMex.BorderStatus.Normal;
            // 
            // Maintpl
            // 
            this.Maintpl.ColumnCount = 1;
            this.Maintpl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Maintpl.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.Maintpl.Controls.Add(this.zentevikDataGridView1, 0, 1);
            this.Maintpl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Maintpl.Location = new System.Drawing.Point(3, 16);
            this.Maintpl.Name = "Maintpl";
            this.Maintpl.RowCount = 3;
            this.Maintpl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.27861F));
            this.Maintpl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.23881F));
            this.Maintpl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.980099F));
            this.Maintpl.Size = new System.Drawing.Size(737, 201);
            this.Maintpl.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.18557F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.81443F));
            this.tableLayoutPanel1.Controls.Add(this.lblMidPointShiftValue, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblMidPointShift, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblTimeBasedValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblOverrideValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblOverride, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblEnabledValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblEnabled, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTimeBased, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 43.47826F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 56.52174F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(182, 82);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblMidPointShiftValue
            // 
            this.lblMidPointShiftValue.AutoSize = true;
            this.lblMidPointShiftValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblMidPointShiftValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMidPointShiftValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblMidPointShiftValue.Location = new System.Drawing.Point(105, 62);
            this.lblMidPointShiftValue.Name = "lblMidPointShiftValue";
            this.lblMidPointShiftValue.Size = new System.Drawing.Size(39, 13);
            this.lblMidPointShiftValue.TabIndex = 7;
            this.lblMidPointShiftValue.Text = "0 min";
            this.lblMidPointShiftValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMidPointShift
            // 
            this.lblMidPointShift.AutoSize = true;
            this.lblMidPointShift.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblMidPointShift.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMidPointShift.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblMidPointShift.Location = new System.Drawing.Point(3, 62);
            this.lblMidPointShift.Name = "lblMidPointShift";
            this.lblMidPointShift.Size = new System.Drawing.Size(91, 13);
            this.lblMidPointShift.TabIndex = 6;
            this.lblMidPointShift.Text = "Mid point shift:";
            this.lblMidPointShift.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTimeBasedValue
            // 
            this.lblTimeBasedValue.AutoSize = true;
            this.lblTimeBasedValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblTimeBasedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTimeBasedValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblTimeBasedValue.Location = new System.Drawing.Point(105, 40);
            this.lblTimeBasedValue.Name = "lblTimeBasedValue";
            this.lblTimeBasedValue.Size = new System.Drawing.Size(22, 13);
            this.lblTimeBasedValue.TabIndex = 5;
            this.lblTimeBasedValue.Text = "No";
            this.lblTimeBasedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOverrideValue
            // 
            this.lblOverrideValue.AutoSize = true;
            this.lblOverrideValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblOverrideValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOverrideValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblOverrideValue.Location = new System.Drawing.Point(105, 17);
            this.lblOverrideValue.Name = "lblOverrideValue";
            this.lblOverrideValue.Size = new System.Drawing.Size(22, 13);
            this.lblOverrideValue.TabIndex = 3;
            this.lblOverrideValue.Text = "No";
            this.lblOverrideValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOverride
            // 
            this.lblOverride.AutoSize = true;
            this.lblOverride.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblOverride.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOverride.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblOverride.Location = new System.Drawing.Point(3, 17);
            this.lblOverride.Name = "lblOverride";
            this.lblOverride.Size = new System.Drawing.Size(62, 13);
            this.lblOverride.TabIndex = 2;
            this.lblOverride.Text = "Override:";
            this.lblOverride.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnabledValue
            // 
            this.lblEnabledValue.AutoSize = true;
            this.lblEnabledValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblEnabledValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnabledValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblEnabledValue.Location = new System.Drawing.Point(105, 0);
            this.lblEnabledValue.Name = "lblEnabledValue";
            this.lblEnabledValue.Size = new System.Drawing.Size(22, 13);
            this.lblEnabledValue.TabIndex = 1;
            this.lblEnabledValue.Text = "No";
            this.lblEnabledValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnabled
            // 
            this.lblEnabled.AutoSize = true;
            this.lblEnabled.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnabled.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblEnabled.Location = new System.Drawing.Point(3, 0);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new System.Drawing.Size(52, 13);
            this.lblEnabled.TabIndex = 0;
            this.lblEnabled.Text = "Enabled";
            this.lblEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTimeBased
            // 
            this.lblTimeBased.AutoSize = true;
            this.lblTimeBased.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblTimeBased.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTimeBased.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblTimeBased.Location = new System.Drawing.Point(3, 40);
            this.lblTimeBased.Name = "lblTimeBased";
            this.lblTimeBased.Size = new System.Drawing.Size(78, 13);
            this.lblTimeBased.TabIndex = 9;
            this.lblTimeBased.Text = "Time based:";
            this.lblTimeBased.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zentevikDataGridView1
            // 
            this.zentevikDataGridView1.AllowUserToAddRows = false;
            this.zentevikDataGridView1.AllowUserToDeleteRows = false;
            this.zentevikDataGridView1.AllowUserToResizeRows = false;
            this.zentevikDataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.zentevikDataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.zentevikDataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.zentevikDataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.zentevikDataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.zentevikDataGridView1.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.zentevikDataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.zentevikDataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikDataGridView1.GridColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.zentevikDataGridView1.Location = new System.Drawing.Point(3, 91);
            this.zentevikDataGridView1.Name = "zentevikDataGridView1";
            this.zentevikDataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.zentevikDataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.zentevikDataGridView1.RowHeadersVisible = false;
            this.zentevikDataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.zentevikDataGridView1.RowTemplate.Height = 24;
            this.zentevikDataGridView1.Size = new System.Drawing.Size(731, 98);
            this.zentevikDataGridView1.TabIndex = 1;
            this.zentevikDataGridView1.WidgetStatus = LordeMex.BorderStatus.Normal;
            // 
            // DynadimTwSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zentevikGroupBox1);
            this.Name = "DynadimTwSummary";
            this.Size = new System.Drawing.Size(743, 220);
            this.zentevikGroupBox1.ResumeLayout(false);
            this.Maintpl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zentevikDataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private LordeMex.ZentevikGroupBox zentevikGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LordeMex.ZentevikLabel lblTimeBasedValue;
        private LordeMex.ZentevikLabel lblOverrideValue;
        private LordeMex.ZentevikLabel lblOverride;
        private LordeMex.ZentevikLabel lblEnabledValue;
        private LordeMex.ZentevikLabel lblEnabled;
        private LordeMex.ZentevikLabel lblMidPointShiftValue;
        private LordeMex.ZentevikLabel lblMidPointShift;
        private LordeMex.ZentevikLabel lblTimeBased;
        private LordeMex.ZentevikDataGridView zentevikDataGridView1;
        private System.Windows.Forms.TableLayoutPanel Maintpl;
    }
}
