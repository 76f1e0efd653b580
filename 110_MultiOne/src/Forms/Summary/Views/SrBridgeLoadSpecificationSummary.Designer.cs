namespace MultiOne.Forms.Summary.Views
{
    partial class SrBridgeLoadSpecificationSummary
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSrBridgeLoadSpec = new LordeMex.ZentevikGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblMinimumLampDetectionDimLevelValue = new System.Windows.Forms.Label();
            this.lblPowerLimitValue = new System.Windows.Forms.Label();
            this.lblPowerLimit = new System.Windows.Forms.Label();
            this.lblMinimumLampDetectionDimLevel = new System.Windows.Forms.Label();
            this.groupBoxSrBridgeLoadSpec.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSrBridgeLoadSpec
            // 
            this.groupBoxSrBridgeLoadSpec.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxSrBridgeLoadSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSrBridgeLoadSpec.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.groupBoxSrBridgeLoadSpec.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSrBridgeLoadSpec.Name = "groupBoxSrBridgeLoadSpec";
            this.groupBoxSrBridgeLoadSpec.Size = new System.Drawing.Size(380, 65);
            this.groupBoxSrBridgeLoadSpec.TabIndex = 0;
            this.groupBoxSrBridgeLoadSpec.TabStop = false;
            this.groupBoxSrBridgeLoadSpec.Text = "SRB LFIT";
            this.groupBoxSrBridgeLoadSpec.WidgetStatus = LordeMex.BorderStatus.Normal;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblMinimumLampDetectionDimLevelValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerLimitValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPowerLimit, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMinimumLampDetectionDimLevel, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(374, 46);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblMinimumLampDetectionDimLevelValue
            // 
            this.lblMinimumLampDetectionDimLevelValue.AutoSize = true;
            this.lblMinimumLampDetectionDimLevelValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinimumLampDetectionDimLevelValue.Location = new System.Drawing.Point(175, 28);
            this.lblMinimumLampDetectionDimLevelValue.Name = "lblMinimumLampDetectionDimLevelValue";
            this.lblMinimumLampDetectionDimLevelValue.Size = new System.Drawing.Size(0, 13);
            this.lblMinimumLampDetectionDimLevelValue.TabIndex = 5;
            // 
            // lblPowerLimitValue
            // 
            this.lblPowerLimitValue.AutoSize = true;
            this.lblPowerLimitValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblPowerLimitValue.Location = new System.Drawing.Point(175, 8);
            this.lblPowerLimitValue.Name = "lblPowerLimitValue";
            this.lblPowerLimitValue.Size = new System.Drawing.Size(0, 13);
            this.lblPowerLimitValue.TabIndex = 3;
            // 
            // lblPowerLimit
            // 
            this.lblPowerLimit.AutoSize = true;
            this.lblPowerLimit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblPowerLimit.Location = new System.Drawing.Point(3, 8);
            this.lblPowerLimit.Name = "lblPowerLimit";
            this.lblPowerLimit.Size = new System.Drawing.Size(166, 13);
            this.lblPowerLimit.TabIndex = 1;
            this.lblPowerLimit.Text = "Lamp failure power level:";
            // 
            // lblMinimumLampDetectionDimLevel
            // 
            this.lblMinimumLampDetectionDimLevel.AutoSize = true;
            this.lblMinimumLampDetectionDimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinimumLampDetectionDimLevel.Location = new System.Drawing.Point(3, 28);
            this.lblMinimumLampDetectionDimLevel.Name = "lblMinimumLampDetectionDimLevel";
            this.lblMinimumLampDetectionDimLevel.Size = new System.Drawing.Size(164, 13);
            this.lblMinimumLampDetectionDimLevel.TabIndex = 2;
            this.lblMinimumLampDetectionDimLevel.Text = "Minimum Driver Dim Level:";
            // 
            // SrBridgeLoadSpecificationSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSrBridgeLoadSpec);
            this.Name = "SrBridgeLoadSpecificationSummary";
            this.Size = new System.Drawing.Size(380, 65);
            this.groupBoxSrBridgeLoadSpec.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LordeMex.ZentevikGroupBox groupBoxSrBridgeLoadSpec;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblPowerLimit;
        private System.Windows.Forms.Label lblMinimumLampDetectionDimLevel;
        private System.Windows.Forms.Label lblMinimumLampDetectionDimLevelValue;
        private System.Windows.Forms.Label lblPowerLimitValue;
    }
}
