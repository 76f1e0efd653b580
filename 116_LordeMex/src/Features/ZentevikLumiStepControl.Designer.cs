namespace LordeMex.Features
{
    partial class ZentevikLumiStepControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpLumiStep = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnabled = new ZentevikCheckBox();
            this.cboLumiStepChoices = new ZentevikComboBox();
            this.lblLumiStepDescription = new ZentevikLabel();
            this.lblDimLevel = new ZentevikLabel();
            this.sliderDimLevel = new ZentevikSlider();
            this.lblUnit = new ZentevikLabel();
            this.tlpLumiStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpLumiStep
            // 
            this.tlpLumiStep.BackColor = System.Drawing.Color.White;
            this.tlpLumiStep.ColumnCount = 4;
            this.tlpLumiStep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpLumiStep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpLumiStep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpLumiStep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLumiStep.Controls.Add(this.chkEnabled, 0, 0);
            this.tlpLumiStep.Controls.Add(this.cboLumiStepChoices, 1, 1);
            this.tlpLumiStep.Controls.Add(this.lblLumiStepDescription, 0, 1);
            this.tlpLumiStep.Controls.Add(this.lblDimLevel, 0, 2);
            this.tlpLumiStep.Controls.Add(this.sliderDimLevel, 1, 2);
            this.tlpLumiStep.Controls.Add(this.lblUnit, 2, 1);
            this.tlpLumiStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLumiStep.Location = new System.Drawing.Point(0, 0);
            this.tlpLumiStep.Name = "tlpLumiStep";
            this.tlpLumiStep.RowCount = 4;
            this.tlpLumiStep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpLumiStep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpLumiStep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpLumiStep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLumiStep.Size = new System.Drawing.Size(633, 162);
            this.tlpLumiStep.TabIndex = 0;
            // 
            // chkEnabled
            // 
            this.chkEnabled.Checked = false;
            this.chkEnabled.ChildTag = null;
            this.chkEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkEnabled.LabelText = "Enable";
            this.chkEnabled.Location = new System.Drawing.Point(3, 3);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.ParentTag = null;
            this.chkEnabled.Size = new System.Drawing.Size(94, 29);
            this.chkEnabled.TabIndex = 0;
            this.chkEnabled.WidgetStatus = BorderStatus.Valid;
            this.chkEnabled.CheckChangedEvent += new System.EventHandler(this.EnabledCheckBoxOnCheckChangedEvent);
            // 
            // cboLumiStepChoices
            // 
            this.cboLumiStepChoices.BackColor = System.Drawing.Color.White;
            this.cboLumiStepChoices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboLumiStepChoices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLumiStepChoices.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboLumiStepChoices.ForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.cboLumiStepChoices.FormattingEnabled = true;
            this.cboLumiStepChoices.Location = new System.Drawing.Point(111, 38);
            this.cboLumiStepChoices.Margin = new System.Windows.Forms.Padding(11, 3, 3, 3);
            this.cboLumiStepChoices.Name = "cboLumiStepChoices";
            this.cboLumiStepChoices.Size = new System.Drawing.Size(86, 21);
            this.cboLumiStepChoices.TabIndex = 1;
            this.cboLumiStepChoices.WidgetStatus = BorderStatus.Valid;
            this.cboLumiStepChoices.SelectedIndexChanged += new System.EventHandler(this.CbDimPeriodSelectedIndexChanged);
            // 
            // lblLumiStepDescription
            // 
            this.lblLumiStepDescription.AutoSize = true;
            this.lblLumiStepDescription.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblLumiStepDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLumiStepDescription.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLumiStepDescription.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblLumiStepDescription.Location = new System.Drawing.Point(3, 35);
            this.lblLumiStepDescription.Name = "lblLumiStepDescription";
            this.lblLumiStepDescription.Size = new System.Drawing.Size(94, 26);
            this.lblLumiStepDescription.TabIndex = 2;
            this.lblLumiStepDescription.Text = "Dim period:";
            this.lblLumiStepDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDimLevel
            // 
            this.lblDimLevel.AutoSize = true;
            this.lblDimLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblDimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDimLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDimLevel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblDimLevel.Location = new System.Drawing.Point(3, 61);
            this.lblDimLevel.Name = "lblDimLevel";
            this.lblDimLevel.Size = new System.Drawing.Size(94, 40);
            this.lblDimLevel.TabIndex = 3;
            this.lblDimLevel.Text = "Dim level:";
            this.lblDimLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sliderDimLevel
            // 
            this.sliderDimLevel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tlpLumiStep.SetColumnSpan(this.sliderDimLevel, 3);
            this.sliderDimLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sliderDimLevel.Location = new System.Drawing.Point(103, 64);
            this.sliderDimLevel.Name = "sliderDimLevel";
            this.sliderDimLevel.Size = new System.Drawing.Size(527, 34);
            this.sliderDimLevel.TabIndex = 5;
            this.sliderDimLevel.Unit = "%";
            this.sliderDimLevel.WidgetStatus = BorderStatus.Valid;
            this.sliderDimLevel.ValueChangedEvent += new System.EventHandler(this.ZentevikSliderDimLevelValueChangedEvent);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUnit.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblUnit.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblUnit.Location = new System.Drawing.Point(203, 35);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(44, 26);
            this.lblUnit.TabIndex = 6;
            this.lblUnit.Text = "h";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ZentevikLumiStepControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpLumiStep);
            this.Name = "ZentevikLumiStepControl";
            this.Size = new System.Drawing.Size(633, 162);
            this.tlpLumiStep.ResumeLayout(false);
            this.tlpLumiStep.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpLumiStep;
        private ZentevikCheckBox chkEnabled;
        private ZentevikComboBox cboLumiStepChoices;
        private ZentevikLabel lblLumiStepDescription;
        private ZentevikLabel lblDimLevel;
        private ZentevikSlider sliderDimLevel;
        private ZentevikLabel lblUnit;
    }
}
