using LordeMex;
namespace MultiOne.Forms.Summary.Views
{
    partial class Dali202Summary
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDali202 = new ZentevikGroupBox();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblEmergencyLevel = new ZentevikLabel();
            this.lblProlongTime = new ZentevikLabel();
            this.lblFunctionTestInterval = new ZentevikLabel();
            this.lblDurationTestInverval = new ZentevikLabel();
            this.lblEmergencyLevelValue = new ZentevikLabel();
            this.lblTestExecutionTimeout = new ZentevikLabel();
            this.lblLampEmergencyTime = new ZentevikLabel();
            this.lblLampTotalOperationTime = new ZentevikLabel();
            this.lblProlongTimeValue = new ZentevikLabel();
            this.lblFunctionTestIntervalValue = new ZentevikLabel();
            this.lblDurationTestIntervalValue = new ZentevikLabel();
            this.lblTestExecutionTimeoutValue = new ZentevikLabel();
            this.lblLampEmergencyTimeValue = new ZentevikLabel();
            this.lblLampTotalOperationTimeValue = new ZentevikLabel();
            this.grpDali202.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDali202
            // 
            this.grpDali202.Controls.Add(this.tlpMain);
            this.grpDali202.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDali202.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpDali202.Location = new System.Drawing.Point(0, 0);
            this.grpDali202.Name = "grpDali202";
            this.grpDali202.Size = new System.Drawing.Size(300, 166);
            this.grpDali202.TabIndex = 0;
            this.grpDali202.TabStop = false;
            this.grpDali202.Text = "Dali 202";
            this.grpDali202.WidgetStatus = LordeMex.BorderStatus.Enabled;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170f));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.Controls.Add(this.lblEmergencyLevel, 0, 1);
            this.tlpMain.Controls.Add(this.lblProlongTime, 0, 2);
            this.tlpMain.Controls.Add(this.lblFunctionTestInterval, 0, 3);
            this.tlpMain.Controls.Add(this.lblDurationTestInverval, 0, 4);
            this.tlpMain.Controls.Add(this.lblEmergencyLevelValue, 1, 1);
            this.tlpMain.Controls.Add(this.lblTestExecutionTimeout, 0, 5);
            this.tlpMain.Controls.Add(this.lblLampEmergencyTime, 0, 6);
            this.tlpMain.Controls.Add(this.lblLampTotalOperationTime, 0, 7);
            this.tlpMain.Controls.Add(this.lblProlongTimeValue, 1, 2);
            this.tlpMain.Controls.Add(this.lblFunctionTestIntervalValue, 1, 3);
            this.tlpMain.Controls.Add(this.lblDurationTestIntervalValue, 1, 4);
            this.tlpMain.Controls.Add(this.lblTestExecutionTimeoutValue, 1, 5);
            this.tlpMain.Controls.Add(this.lblLampEmergencyTimeValue, 1, 6);
            this.tlpMain.Controls.Add(this.lblLampTotalOperationTimeValue, 1, 7);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(3, 16);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 8;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.tlpMain.Size = new System.Drawing.Size(294, 147);
            this.tlpMain.TabIndex = 0;
            // 
            // lblEmergencyLevel
            // 
            this.lblEmergencyLevel.AutoSize = true;
            this.lblEmergencyLevel.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblEmergencyLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmergencyLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEmergencyLevel.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblEmergencyLevel.Location = new System.Drawing.Point(3, 8);
            this.lblEmergencyLevel.Name = "lblEmergencyLevel";
            this.lblEmergencyLevel.Size = new System.Drawing.Size(164, 20);
            this.lblEmergencyLevel.TabIndex = 0;
            this.lblEmergencyLevel.Text = "Emergency level:";
            this.lblEmergencyLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProlongTime
            // 
            this.lblProlongTime.AutoSize = true;
            this.lblProlongTime.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblProlongTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProlongTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblProlongTime.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblProlongTime.Location = new System.Drawing.Point(3, 28);
            this.lblProlongTime.Name = "lblProlongTime";
            this.lblProlongTime.Size = new System.Drawing.Size(164, 20);
            this.lblProlongTime.TabIndex = 1;
            this.lblProlongTime.Text = "Prolong time:";
            this.lblProlongTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFunctionTestInterval
            // 
            this.lblFunctionTestInterval.AutoSize = true;
            this.lblFunctionTestInterval.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblFunctionTestInterval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFunctionTestInterval.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblFunctionTestInterval.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblFunctionTestInterval.Location = new System.Drawing.Point(3, 48);
            this.lblFunctionTestInterval.Name = "lblFunctionTestInterval";
            this.lblFunctionTestInterval.Size = new System.Drawing.Size(164, 20);
            this.lblFunctionTestInterval.TabIndex = 2;
            this.lblFunctionTestInterval.Text = "Function test interval:";
            this.lblFunctionTestInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDurationTestInverval
            // 
            this.lblDurationTestInverval.AutoSize = true;
            this.lblDurationTestInverval.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblDurationTestInverval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDurationTestInverval.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDurationTestInverval.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblDurationTestInverval.Location = new System.Drawing.Point(3, 68);
            this.lblDurationTestInverval.Name = "lblDurationTestInverval";
            this.lblDurationTestInverval.Size = new System.Drawing.Size(164, 20);
            this.lblDurationTestInverval.TabIndex = 4;
            this.lblDurationTestInverval.Text = "Duration test interval:";
            this.lblDurationTestInverval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEmergencyLevelValue
            // 
            this.lblEmergencyLevelValue.AutoSize = true;
            this.lblEmergencyLevelValue.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblEmergencyLevelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmergencyLevelValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEmergencyLevelValue.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblEmergencyLevelValue.Location = new System.Drawing.Point(173, 8);
            this.lblEmergencyLevelValue.Name = "lblEmergencyLevelValue";
            this.lblEmergencyLevelValue.Size = new System.Drawing.Size(118, 20);
            this.lblEmergencyLevelValue.TabIndex = 6;
            this.lblEmergencyLevelValue.Text = "placeholder";
            this.lblEmergencyLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTestExecutionTimeout
            // 
            this.lblTestExecutionTimeout.AutoSize = true;
            this.lblTestExecutionTimeout.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblTestExecutionTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTestExecutionTimeout.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTestExecutionTimeout.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblTestExecutionTimeout.Location = new System.Drawing.Point(3, 88);
            this.lblTestExecutionTimeout.Name = "lblTestExecutionTimeout";
            this.lblTestExecutionTimeout.Size = new System.Drawing.Size(164, 20);
            this.lblTestExecutionTimeout.TabIndex = 7;
            this.lblTestExecutionTimeout.Text = "Test execution timeout:";
            this.lblTestExecutionTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLampEmergencyTime
            // 
            this.lblLampEmergencyTime.AutoSize = true;
            this.lblLampEmergencyTime.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblLampEmergencyTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLampEmergencyTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLampEmergencyTime.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblLampEmergencyTime.Location = new System.Drawing.Point(3, 108);
            this.lblLampEmergencyTime.Name = "lblLampEmergencyTime";
            this.lblLampEmergencyTime.Size = new System.Drawing.Size(164, 20);
            this.lblLampEmergencyTime.TabIndex = 8;
            this.lblLampEmergencyTime.Text = "Lamp emergency time:";
            this.lblLampEmergencyTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLampTotalOperationTime
            // 
            this.lblLampTotalOperationTime.AutoSize = true;
            this.lblLampTotalOperationTime.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblLampTotalOperationTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLampTotalOperationTime.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLampTotalOperationTime.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblLampTotalOperationTime.Location = new System.Drawing.Point(3, 128);
            this.lblLampTotalOperationTime.Name = "lblLampTotalOperationTime";
            this.lblLampTotalOperationTime.Size = new System.Drawing.Size(164, 20);
            this.lblLampTotalOperationTime.TabIndex = 9;
            this.lblLampTotalOperationTime.Text = "Lamp total operation time:";
            this.lblLampTotalOperationTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProlongTimeValue
            // 
            this.lblProlongTimeValue.AutoSize = true;
            this.lblProlongTimeValue.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblProlongTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProlongTimeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblProlongTimeValue.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblProlongTimeValue.Location = new System.Drawing.Point(173, 28);
            this.lblProlongTimeValue.Name = "lblProlongTimeValue";
            this.lblProlongTimeValue.Size = new System.Drawing.Size(118, 20);
            this.lblProlongTimeValue.TabIndex = 10;
            this.lblProlongTimeValue.Text = "placeholder";
            this.lblProlongTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFunctionTestIntervalValue
            // 
            this.lblFunctionTestIntervalValue.AutoSize = true;
            this.lblFunctionTestIntervalValue.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblFunctionTestIntervalValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFunctionTestIntervalValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblFunctionTestIntervalValue.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblFunctionTestIntervalValue.Location = new System.Drawing.Point(173, 48);
            this.lblFunctionTestIntervalValue.Name = "lblFunctionTestIntervalValue";
            this.lblFunctionTestIntervalValue.Size = new System.Drawing.Size(118, 20);
            this.lblFunctionTestIntervalValue.TabIndex = 11;
            this.lblFunctionTestIntervalValue.Text = "placeholder";
            this.lblFunctionTestIntervalValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDurationTestIntervalValue
            // 
            this.lblDurationTestIntervalValue.AutoSize = true;
            this.lblDurationTestIntervalValue.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblDurationTestIntervalValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDurationTestIntervalValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDurationTestIntervalValue.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblDurationTestIntervalValue.Location = new System.Drawing.Point(173, 68);
            this.lblDurationTestIntervalValue.Name = "lblDurationTestIntervalValue";
            this.lblDurationTestIntervalValue.Size = new System.Drawing.Size(118, 20);
            this.lblDurationTestIntervalValue.TabIndex = 13;
            this.lblDurationTestIntervalValue.Text = "placeholder";
            this.lblDurationTestIntervalValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTestExecutionTimeoutValue
            // 
            this.lblTestExecutionTimeoutValue.AutoSize = true;
            this.lblTestExecutionTimeoutValue.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblTestExecutionTimeoutValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTestExecutionTimeoutValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTestExecutionTimeoutValue.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblTestExecutionTimeoutValue.Location = new System.Drawing.Point(173, 88);
            this.lblTestExecutionTimeoutValue.Name = "lblTestExecutionTimeoutValue";
            this.lblTestExecutionTimeoutValue.Size = new System.Drawing.Size(118, 20);
            this.lblTestExecutionTimeoutValue.TabIndex = 15;
            this.lblTestExecutionTimeoutValue.Text = "placeholder";
            this.lblTestExecutionTimeoutValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLampEmergencyTimeValue
            // 
            this.lblLampEmergencyTimeValue.AutoSize = true;
            this.lblLampEmergencyTimeValue.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblLampEmergencyTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLampEmergencyTimeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLampEmergencyTimeValue.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblLampEmergencyTimeValue.Location = new System.Drawing.Point(173, 108);
            this.lblLampEmergencyTimeValue.Name = "lblLampEmergencyTimeValue";
            this.lblLampEmergencyTimeValue.Size = new System.Drawing.Size(118, 20);
            this.lblLampEmergencyTimeValue.TabIndex = 16;
            this.lblLampEmergencyTimeValue.Text = "placeholder";
            this.lblLampEmergencyTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLampTotalOperationTimeValue
            // 
            this.lblLampTotalOperationTimeValue.AutoSize = true;
            this.lblLampTotalOperationTimeValue.BackColor = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            this.lblLampTotalOperationTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLampTotalOperationTimeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLampTotalOperationTimeValue.ForeColor = System.Drawing.Color.FromArgb(0x4B, 0x4B, 0x4B);
            this.lblLampTotalOperationTimeValue.Location = new System.Drawing.Point(173, 128);
            this.lblLampTotalOperationTimeValue.Name = "lblLampTotalOperationTimeValue";
            this.lblLampTotalOperationTimeValue.Size = new System.Drawing.Size(118, 20);
            this.lblLampTotalOperationTimeValue.TabIndex = 17;
            this.lblLampTotalOperationTimeValue.Text = "placeholder";
            this.lblLampTotalOperationTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Dali202Summary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDali202);
            this.Name = "Dali202Summary";
            this.Size = new System.Drawing.Size(300, 166);
            this.grpDali202.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZentevikGroupBox grpDali202;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private ZentevikLabel lblEmergencyLevel;
        private ZentevikLabel lblProlongTime;
        private ZentevikLabel lblFunctionTestInterval;
        private ZentevikLabel lblDurationTestInverval;
        private ZentevikLabel lblEmergencyLevelValue;
        private ZentevikLabel lblTestExecutionTimeout;
        private ZentevikLabel lblLampEmergencyTime;
        private ZentevikLabel lblLampTotalOperationTime;
        private ZentevikLabel lblProlongTimeValue;
        private ZentevikLabel lblFunctionTestIntervalValue;
        private ZentevikLabel lblDurationTestIntervalValue;
        private ZentevikLabel lblTestExecutionTimeoutValue;
        private ZentevikLabel lblLampEmergencyTimeValue;
        private ZentevikLabel lblLampTotalOperationTimeValue;
    }
}
