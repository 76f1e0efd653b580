namespace LordeMex.Features
{
    partial class ZentevikResetModulesValuesCommandControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZentevikSlider zentevikSliderLampOntime;
        private ZentevikCheckBox resetEnabledCheckBox;
        private ZentevikLabel lblLampUptime;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblLampUptime = new LordeMex.ZentevikLabel();
            this.resetEnabledCheckBox = new LordeMex.ZentevikCheckBox();
            this.zentevikSliderLampOntime = new LordeMex.ZentevikSlider();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblLampUptime, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.resetEnabledCheckBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.zentevikSliderLampOntime, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(811, 91);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblLampUptime
            // 
            this.lblLampUptime.AutoSize = true;
            this.lblLampUptime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLampUptime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLampUptime.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLampUptime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblLampUptime.Location = new System.Drawing.Point(4, 4);
            this.lblLampUptime.Margin = new System.Windows.Forms.Padding(4);
            this.lblLampUptime.Name = "lblLampUptime";
            this.lblLampUptime.Size = new System.Drawing.Size(162, 32);
            this.lblLampUptime.TabIndex = 3;
            this.lblLampUptime.Text = "Lamp on time";
            this.lblLampUptime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // resetEnabledCheckBox
            // 
            this.resetEnabledCheckBox.Checked = true;
            this.resetEnabledCheckBox.ChildTag = null;
            this.resetEnabledCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resetEnabledCheckBox.Font = new System.Drawing.Font("Verdana", 8F);
            this.resetEnabledCheckBox.LabelText = "Reset module diagnostics";
            this.resetEnabledCheckBox.Location = new System.Drawing.Point(3, 43);
            this.resetEnabledCheckBox.Name = "resetEnabledCheckBox";
            this.resetEnabledCheckBox.ParentTag = null;
            this.resetEnabledCheckBox.Size = new System.Drawing.Size(164, 34);
            this.resetEnabledCheckBox.TabIndex = 2;
            this.resetEnabledCheckBox.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.resetEnabledCheckBox.CheckChangedEvent += new System.EventHandler(this.ResetEnabledCheckBoxCheckChangedEvent);
            // 
            // zentevikSliderLampOntime
            // 
            this.zentevikSliderLampOntime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zentevikSliderLampOntime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikSliderLampOntime.Location = new System.Drawing.Point(173, 3);
            this.zentevikSliderLampOntime.Name = "zentevikSliderLampOntime";
            this.zentevikSliderLampOntime.Size = new System.Drawing.Size(635, 34);
            this.zentevikSliderLampOntime.TabIndex = 1;
            this.zentevikSliderLampOntime.Unit = "h";
            this.zentevikSliderLampOntime.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.zentevikSliderLampOntime.ValueChangedEvent += new System.EventHandler(this.ZentevikSliderLampUptimeValueChangedEvent);
            // 
            // ZentevikResetModulesValuesCommandControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikResetModulesValuesCommandControl";
            this.Size = new System.Drawing.Size(811, 91);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
