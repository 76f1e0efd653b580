namespace MultiOne.Forms.Summary.Views
{
    partial class OemTraceabilitySummary
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpBoxDeviceInfo = new LordeMex.ZentevikGroupBox();
            this.tlpOemTraceability = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFixedItems = new System.Windows.Forms.TableLayoutPanel();
            this.lblIdentificationNumberText = new LordeMex.ZentevikLabel();
            this.lblContentFormatIdText = new LordeMex.ZentevikLabel();
            this.lblGtinText = new LordeMex.ZentevikLabel();
            this.lblIdentificationNumber = new LordeMex.ZentevikLabel();
            this.lblContentFormatId = new LordeMex.ZentevikLabel();
            this.lblGtin = new LordeMex.ZentevikLabel();
            this.tlpDynamicItems = new System.Windows.Forms.TableLayoutPanel();
            this.grpBoxDeviceInfo.SuspendLayout();
            this.tlpOemTraceability.SuspendLayout();
            this.tlpFixedItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxDeviceInfo
            // 
            this.grpBoxDeviceInfo.AutoSize = true;
            this.grpBoxDeviceInfo.Controls.Add(this.tlpOemTraceability);
            this.grpBoxDeviceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxDeviceInfo.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpBoxDeviceInfo.Location = new System.Drawing.Point(0, 0);
            this.grpBoxDeviceInfo.Name = "grpBoxDeviceInfo";
            this.grpBoxDeviceInfo.Size = new System.Drawing.Size(595, 100);
            this.grpBoxDeviceInfo.TabIndex = 0;
            this.grpBoxDeviceInfo.TabStop = false;
            this.grpBoxDeviceInfo.Text = "Luminaire Info";
            this.grpBoxDeviceInfo.WidgetStatus = LordeMex.BorderStatus.Selected;
            // 
            // tlpOemTraceability
            // 
            this.tlpOemTraceability.ColumnCount = 1;
            this.tlpOemTraceability.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOemTraceability.Controls.Add(this.tlpFixedItems, 0, 0);
            this.tlpOemTraceability.Controls.Add(this.tlpDynamicItems, 0, 1);
            this.tlpOemTraceability.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOemTraceability.Location = new System.Drawing.Point(3, 16);
            this.tlpOemTraceability.Name = "tlpOemTraceability";
            this.tlpOemTraceability.RowCount = 3;
            this.tlpOemTraceability.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOemTraceability.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOemTraceability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOemTraceability.Size = new System.Drawing.Size(589, 81);
            this.tlpOemTraceability.TabIndex = 0;
            // 
            // tlpFixedItems
            // 
            this.tlpFixedItems.AutoSize = true;
            this.tlpFixedItems.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpFixedItems.ColumnCount = 2;
            this.tlpFixedItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, OemTraceabilitySummary.DYNAMIC_ITEMS_FIRST_COLUMN_WIDTH_FORMAT_0));
            this.tlpFixedItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFixedItems.Controls.Add(this.lblIdentificationNumberText, 1, 2);
            this.tlpFixedItems.Controls.Add(this.lblContentFormatIdText, 1, 0);
            this.tlpFixedItems.Controls.Add(this.lblGtinText, 1, 1);
            this.tlpFixedItems.Controls.Add(this.lblIdentificationNumber, 0, 2);
            this.tlpFixedItems.Controls.Add(this.lblContentFormatId, 0, 0);
            this.tlpFixedItems.Controls.Add(this.lblGtin, 0, 1);
            this.tlpFixedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFixedItems.Location = new System.Drawing.Point(3, 0);
            this.tlpFixedItems.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlpFixedItems.Name = "tlpFixedItems";
            this.tlpFixedItems.RowCount = 3;
            this.tlpFixedItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, OemTraceabilitySummary.SUMMARY_ITEM_ROW_HEIGHT));
            this.tlpFixedItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, OemTraceabilitySummary.SUMMARY_ITEM_ROW_HEIGHT));
            this.tlpFixedItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, OemTraceabilitySummary.SUMMARY_ITEM_ROW_HEIGHT));
            this.tlpFixedItems.Size = new System.Drawing.Size(583, 60);
            this.tlpFixedItems.TabIndex = 4;
            // 
            // lblIdentificationNumberText
            // 
            this.lblIdentificationNumberText.AutoSize = true;
            this.lblIdentificationNumberText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblIdentificationNumberText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIdentificationNumberText.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblIdentificationNumberText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblIdentificationNumberText.Location = new System.Drawing.Point(163, 40);
            this.lblIdentificationNumberText.Name = "lblIdentificationNumberText";
            this.lblIdentificationNumberText.Size = new System.Drawing.Size(417, 20);
            this.lblIdentificationNumberText.TabIndex = 3;
            this.lblIdentificationNumberText.Text = "Placeholder";
            this.lblIdentificationNumberText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblContentFormatIdText
            // 
            this.lblContentFormatIdText.AutoSize = true;
            this.lblContentFormatIdText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblContentFormatIdText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblContentFormatIdText.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblContentFormatIdText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblContentFormatIdText.Location = new System.Drawing.Point(163, 0);
            this.lblContentFormatIdText.Name = "lblContentFormatIdText";
            this.lblContentFormatIdText.Size = new System.Drawing.Size(417, 20);
            this.lblContentFormatIdText.TabIndex = 7;
            this.lblContentFormatIdText.Text = "Placeholder";
            this.lblContentFormatIdText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGtinText
            // 
            this.lblGtinText.AutoSize = true;
            this.lblGtinText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblGtinText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGtinText.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblGtinText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblGtinText.Location = new System.Drawing.Point(163, 20);
            this.lblGtinText.Name = "lblGtinText";
            this.lblGtinText.Size = new System.Drawing.Size(417, 20);
            this.lblGtinText.TabIndex = 1;
            this.lblGtinText.Text = "Placeholder";
            this.lblGtinText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIdentificationNumber
            // 
            this.lblIdentificationNumber.AutoSize = true;
            this.lblIdentificationNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblIdentificationNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIdentificationNumber.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblIdentificationNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblIdentificationNumber.Location = new System.Drawing.Point(3, 40);
            this.lblIdentificationNumber.Name = "lblIdentificationNumber";
            this.lblIdentificationNumber.Size = new System.Drawing.Size(154, 20);
            this.lblIdentificationNumber.TabIndex = 2;
            this.lblIdentificationNumber.Text = "Placeholder";
            this.lblIdentificationNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblContentFormatId
            // 
            this.lblContentFormatId.AutoSize = true;
            this.lblContentFormatId.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblContentFormatId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblContentFormatId.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblContentFormatId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblContentFormatId.Location = new System.Drawing.Point(3, 0);
            this.lblContentFormatId.Name = "lblContentFormatId";
            this.lblContentFormatId.Size = new System.Drawing.Size(154, 20);
            this.lblContentFormatId.TabIndex = 6;
            this.lblContentFormatId.Text = "Placeholder";
            this.lblContentFormatId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGtin
            // 
            this.lblGtin.AutoSize = true;
            this.lblGtin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblGtin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGtin.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblGtin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblGtin.Location = new System.Drawing.Point(3, 20);
            this.lblGtin.Name = "lblGtin";
            this.lblGtin.Size = new System.Drawing.Size(154, 20);
            this.lblGtin.TabIndex = 0;
            this.lblGtin.Text = "Placeholder";
            this.lblGtin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpDynamicItems
            // 
            this.tlpDynamicItems.AutoSize = true;
            this.tlpDynamicItems.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpDynamicItems.ColumnCount = 2;
            this.tlpDynamicItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, OemTraceabilitySummary.DYNAMIC_ITEMS_FIRST_COLUMN_WIDTH_OTHER_FORMATS));
            this.tlpDynamicItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 439F));
            this.tlpDynamicItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDynamicItems.Location = new System.Drawing.Point(3, 60);
            this.tlpDynamicItems.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlpDynamicItems.Name = "tlpDynamicItems";
            this.tlpDynamicItems.RowCount = 1;
            this.tlpDynamicItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDynamicItems.Size = new System.Drawing.Size(583, 1);
            this.tlpDynamicItems.TabIndex = 5;
            // 
            // OemTraceabilitySummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxDeviceInfo);
            this.Name = "OemTraceabilitySummary";
            this.Size = new System.Drawing.Size(595, 100);
            this.grpBoxDeviceInfo.ResumeLayout(false);
            this.tlpOemTraceability.ResumeLayout(false);
            this.tlpOemTraceability.PerformLayout();
            this.tlpFixedItems.ResumeLayout(false);
            this.tlpFixedItems.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private LordeMex.ZentevikGroupBox grpBoxDeviceInfo;
        private System.Windows.Forms.TableLayoutPanel tlpOemTraceability;
        private LordeMex.ZentevikLabel lblGtinText;
        private LordeMex.ZentevikLabel lblIdentificationNumberText;
        private LordeMex.ZentevikLabel lblGtin;
        private LordeMex.ZentevikLabel lblIdentificationNumber;
        private System.Windows.Forms.TableLayoutPanel tlpFixedItems;
        private LordeMex.ZentevikLabel lblContentFormatIdText;
        private LordeMex.ZentevikLabel lblContentFormatId;
        public System.Windows.Forms.TableLayoutPanel tlpDynamicItems;
    }
}
