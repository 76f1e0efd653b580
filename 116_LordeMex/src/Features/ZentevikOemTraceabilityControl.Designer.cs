namespace LordeMex.Features
{
    partial class ZentevikOemTraceabilityControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpOemTraceability = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFixedItems = new System.Windows.Forms.TableLayoutPanel();
            this.enabledDeviceUid = new LordeMex.ZentevikCheckBox();
            this.txtIdentificationNumber = new LordeMex.ZentevikTextBox();
            this.txtGtin = new LordeMex.ZentevikTextBox();
            this.cboContentFormatId = new LordeMex.ZentevikComboBox();
            this.tlpDynamicItems = new System.Windows.Forms.TableLayoutPanel();
            LordeMex.ZentevikLabel lblContentFormatId = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblIdentificationNumber = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblGtin = new LordeMex.ZentevikLabel();
            this.tlpOemTraceability.SuspendLayout();
            this.tlpFixedItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblContentFormatId
            // 
            lblContentFormatId.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblContentFormatId.Dock = System.Windows.Forms.DockStyle.Fill;
            lblContentFormatId.Font = new System.Drawing.Font("Verdana", 8F);
            lblContentFormatId.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblContentFormatId.Location = new System.Drawing.Point(3, 3);
            lblContentFormatId.Margin = new System.Windows.Forms.Padding(3);
            lblContentFormatId.Name = "lblContentFormatId";
            lblContentFormatId.Size = new System.Drawing.Size(284, 21);
            lblContentFormatId.TabIndex = 3;
            lblContentFormatId.Text = "Content format ID:";
            lblContentFormatId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIdentificationNumber
            // 
            lblIdentificationNumber.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblIdentificationNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            lblIdentificationNumber.Font = new System.Drawing.Font("Verdana", 8F);
            lblIdentificationNumber.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblIdentificationNumber.Location = new System.Drawing.Point(3, 57);
            lblIdentificationNumber.Margin = new System.Windows.Forms.Padding(3);
            lblIdentificationNumber.Name = "lblIdentificationNumber";
            lblIdentificationNumber.Size = new System.Drawing.Size(284, 21);
            lblIdentificationNumber.TabIndex = 0;
            lblIdentificationNumber.Text = "Identification number:";
            lblIdentificationNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGtin
            // 
            lblGtin.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblGtin.Dock = System.Windows.Forms.DockStyle.Fill;
            lblGtin.Font = new System.Drawing.Font("Verdana", 8F);
            lblGtin.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblGtin.Location = new System.Drawing.Point(3, 30);
            lblGtin.Margin = new System.Windows.Forms.Padding(3);
            lblGtin.Name = "lblGtin";
            lblGtin.Size = new System.Drawing.Size(284, 21);
            lblGtin.TabIndex = 0;
            lblGtin.Text = "Luminaire manufacturer GTIN (EAN13):";
            lblGtin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpOemTraceability
            // 
            this.tlpOemTraceability.ColumnCount = 1;
            this.tlpOemTraceability.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOemTraceability.Controls.Add(this.tlpFixedItems, 0, 1);
            this.tlpOemTraceability.Controls.Add(this.tlpDynamicItems, 0, 2);
            this.tlpOemTraceability.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOemTraceability.Location = new System.Drawing.Point(0, 0);
            this.tlpOemTraceability.Name = "tlpOemTraceability";
            this.tlpOemTraceability.RowCount = 4;
            this.tlpOemTraceability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tlpOemTraceability.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOemTraceability.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOemTraceability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOemTraceability.Size = new System.Drawing.Size(681, 163);
            this.tlpOemTraceability.TabIndex = 0;
            // 
            // tlpFixedItems
            // 
            this.tlpFixedItems.AutoSize = true;
            this.tlpFixedItems.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpFixedItems.ColumnCount = 4;
            this.tlpFixedItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 290F));
            this.tlpFixedItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 275F));
            this.tlpFixedItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 275F));
            this.tlpFixedItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFixedItems.Controls.Add(this.enabledDeviceUid, 2, 2);
            this.tlpFixedItems.Controls.Add(this.txtIdentificationNumber, 1, 2);
            this.tlpFixedItems.Controls.Add(this.txtGtin, 1, 1);
            this.tlpFixedItems.Controls.Add(this.cboContentFormatId, 1, 0);
            this.tlpFixedItems.Controls.Add(lblContentFormatId, 0, 0);
            this.tlpFixedItems.Controls.Add(lblIdentificationNumber, 0, 2);
            this.tlpFixedItems.Controls.Add(lblGtin, 0, 1);
            this.tlpFixedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFixedItems.Location = new System.Drawing.Point(3, 20);
            this.tlpFixedItems.Name = "tlpFixedItems";
            this.tlpFixedItems.RowCount = 4;
            this.tlpFixedItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpFixedItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpFixedItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpFixedItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFixedItems.Size = new System.Drawing.Size(675, 81);
            this.tlpFixedItems.TabIndex = 4;
            // 
            // enabledDeviceUid
            // 
            this.enabledDeviceUid.Checked = true;
            this.enabledDeviceUid.ChildTag = null;
            this.enabledDeviceUid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enabledDeviceUid.Font = new System.Drawing.Font("Verdana", 8F);
            this.enabledDeviceUid.LabelText = "Use device UID";
            this.enabledDeviceUid.Location = new System.Drawing.Point(568, 57);
            this.enabledDeviceUid.Name = "enabledDeviceUid";
            this.enabledDeviceUid.ParentTag = null;
            this.enabledDeviceUid.Size = new System.Drawing.Size(269, 21);
            this.enabledDeviceUid.TabIndex = 4;
            this.enabledDeviceUid.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.enabledDeviceUid.CheckChangedEvent += new System.EventHandler(this.UseDeviceUidCheckBoxCheckChangedEvent);
            // 
            // txtIdentificationNumber
            // 
            this.txtIdentificationNumber.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtIdentificationNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIdentificationNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIdentificationNumber.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtIdentificationNumber.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.txtIdentificationNumber.Location = new System.Drawing.Point(293, 57);
            this.txtIdentificationNumber.Name = "txtIdentificationNumber";
            this.txtIdentificationNumber.Size = new System.Drawing.Size(269, 21);
            this.txtIdentificationNumber.TabIndex = 2;
            this.txtIdentificationNumber.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtIdentificationNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumbersOnly);
            this.txtIdentificationNumber.Validating += new System.ComponentModel.CancelEventHandler(this.IdentificationNumberValidating);
            // 
            // txtGtin
            // 
            this.txtGtin.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtGtin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGtin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGtin.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtGtin.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.txtGtin.Location = new System.Drawing.Point(293, 30);
            this.txtGtin.Name = "txtGtin";
            this.txtGtin.Size = new System.Drawing.Size(269, 21);
            this.txtGtin.TabIndex = 1;
            this.txtGtin.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtGtin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumbersOnly);
            this.txtGtin.Validating += new System.ComponentModel.CancelEventHandler(this.GtinValidating);
            // 
            // cboContentFormatId
            // 
            this.cboContentFormatId.BackColor = System.Drawing.Color.White;
            this.cboContentFormatId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboContentFormatId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboContentFormatId.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboContentFormatId.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.cboContentFormatId.FormattingEnabled = true;
            this.cboContentFormatId.Location = new System.Drawing.Point(293, 3);
            this.cboContentFormatId.Name = "cboContentFormatId";
            this.cboContentFormatId.Size = new System.Drawing.Size(269, 21);
            this.cboContentFormatId.TabIndex = 0;
            this.cboContentFormatId.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboContentFormatId.SelectedIndexChanged += new System.EventHandler(this.ContentFormatIdValueChanged);
            // 
            // tlpDynamicItems
            // 
            this.tlpDynamicItems.AutoSize = true;
            this.tlpDynamicItems.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpDynamicItems.ColumnCount = 3;
            this.tlpDynamicItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 290F));
            this.tlpDynamicItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 275F));
            this.tlpDynamicItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDynamicItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDynamicItems.Location = new System.Drawing.Point(3, 107);
            this.tlpDynamicItems.Name = "tlpDynamicItems";
            this.tlpDynamicItems.RowCount = 1;
            this.tlpDynamicItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDynamicItems.Size = new System.Drawing.Size(675, 1);
            this.tlpDynamicItems.TabIndex = 5;
            // 
            // ZentevikOemTraceabilityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tlpOemTraceability);
            this.Name = "ZentevikOemTraceabilityControl";
            this.Size = new System.Drawing.Size(681, 163);
            this.tlpOemTraceability.ResumeLayout(false);
            this.tlpOemTraceability.PerformLayout();
            this.tlpFixedItems.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpOemTraceability;
        private System.Windows.Forms.TableLayoutPanel tlpFixedItems;
        private ZentevikTextBox txtIdentificationNumber;
        private ZentevikTextBox txtGtin;
        private ZentevikComboBox cboContentFormatId;
        public System.Windows.Forms.TableLayoutPanel tlpDynamicItems;
        private ZentevikCheckBox enabledDeviceUid;
    }
}
