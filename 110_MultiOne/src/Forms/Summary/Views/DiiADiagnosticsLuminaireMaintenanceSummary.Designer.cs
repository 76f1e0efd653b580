namespace MultiOne.Forms.Summary.Views
{
    partial class DiiADiagnosticsLuminaireMaintenanceSummary
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDiiADiagnosticsLuminaireMaintenance = new LordeMex.ZentevikGroupBox();
            this.tlpDiiADiagnosticsLuminaireMaintance = new System.Windows.Forms.TableLayoutPanel();
            this.lblRatedMedianUsefulLifeOfLuminaire = new LordeMex.ZentevikLabel();
            this.lblInternalControlGearReferenceTemperature = new LordeMex.ZentevikLabel();
            this.lblRatedMedianUsefulLightSourceStarts = new LordeMex.ZentevikLabel();
            this.lblRatedMedianUsefulLifeOfLuminaireValue = new LordeMex.ZentevikLabel();
            this.lblInternalControlGearReferenceTemperatureValue = new LordeMex.ZentevikLabel();
            this.lblRatedMedianUsefulLightSourceStartsValue = new LordeMex.ZentevikLabel();
            this.grpDiiADiagnosticsLuminaireMaintenance.SuspendLayout();
            this.tlpDiiADiagnosticsLuminaireMaintance.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDiiADiagnosticsLuminaireMaintenance
            // 
            this.grpDiiADiagnosticsLuminaireMaintenance.Controls.Add(this.tlpDiiADiagnosticsLuminaireMaintance);
            this.grpDiiADiagnosticsLuminaireMaintenance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDiiADiagnosticsLuminaireMaintenance.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpDiiADiagnosticsLuminaireMaintenance.Location = new System.Drawing.Point(0, 0);
            this.grpDiiADiagnosticsLuminaireMaintenance.Name = "grpDiiADiagnosticsLuminaireMaintenance";
            this.grpDiiADiagnosticsLuminaireMaintenance.Size = new System.Drawing.Size(475, 80);
            this.grpDiiADiagnosticsLuminaireMaintenance.TabIndex = 0;
            this.grpDiiADiagnosticsLuminaireMaintenance.TabStop = false;
            this.grpDiiADiagnosticsLuminaireMaintenance.Text = "DiiA Diagnostics Luminaire Maintenance";
            this.grpDiiADiagnosticsLuminaireMaintenance.WidgetStatus = LordeMex.BorderStatus.DisplayOnly;
            // 
            // tlpDiiADiagnosticsLuminaireMaintance
            // 
            this.tlpDiiADiagnosticsLuminaireMaintance.ColumnCount = 3;
            this.tlpDiiADiagnosticsLuminaireMaintance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 275F));
            this.tlpDiiADiagnosticsLuminaireMaintance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tlpDiiADiagnosticsLuminaireMaintance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpDiiADiagnosticsLuminaireMaintance.Controls.Add(this.lblRatedMedianUsefulLifeOfLuminaire, 0, 0);
            this.tlpDiiADiagnosticsLuminaireMaintance.Controls.Add(this.lblInternalControlGearReferenceTemperature, 0, 1);
            this.tlpDiiADiagnosticsLuminaireMaintance.Controls.Add(this.lblRatedMedianUsefulLightSourceStarts, 0, 2);
            this.tlpDiiADiagnosticsLuminaireMaintance.Controls.Add(this.lblRatedMedianUsefulLifeOfLuminaireValue, 1, 0);
            this.tlpDiiADiagnosticsLuminaireMaintance.Controls.Add(this.lblInternalControlGearReferenceTemperatureValue, 1, 1);
            this.tlpDiiADiagnosticsLuminaireMaintance.Controls.Add(this.lblRatedMedianUsefulLightSourceStartsValue, 1, 2);
            this.tlpDiiADiagnosticsLuminaireMaintance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDiiADiagnosticsLuminaireMaintance.Location = new System.Drawing.Point(3, 16);
            this.tlpDiiADiagnosticsLuminaireMaintance.Name = "tlpDiiADiagnosticsLuminaireMaintance";
            this.tlpDiiADiagnosticsLuminaireMaintance.RowCount = 4;
            this.tlpDiiADiagnosticsLuminaireMaintance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDiiADiagnosticsLuminaireMaintance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDiiADiagnosticsLuminaireMaintance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDiiADiagnosticsLuminaireMaintance.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDiiADiagnosticsLuminaireMaintance.Size = new System.Drawing.Size(469, 61);
            this.tlpDiiADiagnosticsLuminaireMaintance.TabIndex = 0;
            // 
            // lblRatedMedianUsefulLifeOfLuminaire
            // 
            this.lblRatedMedianUsefulLifeOfLuminaire.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblRatedMedianUsefulLifeOfLuminaire.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRatedMedianUsefulLifeOfLuminaire.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblRatedMedianUsefulLifeOfLuminaire.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblRatedMedianUsefulLifeOfLuminaire.Location = new System.Drawing.Point(3, 0);
            this.lblRatedMedianUsefulLifeOfLuminaire.Name = "lblRatedMedianUsefulLifeOfLuminaire";
            this.lblRatedMedianUsefulLifeOfLuminaire.Size = new System.Drawing.Size(269, 20);
            this.lblRatedMedianUsefulLifeOfLuminaire.TabIndex = 0;
            this.lblRatedMedianUsefulLifeOfLuminaire.Text = "Rated median useful life of luminaire:";
            this.lblRatedMedianUsefulLifeOfLuminaire.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInternalControlGearReferenceTemperature
            // 
            this.lblInternalControlGearReferenceTemperature.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblInternalControlGearReferenceTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInternalControlGearReferenceTemperature.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInternalControlGearReferenceTemperature.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblInternalControlGearReferenceTemperature.Location = new System.Drawing.Point(3, 20);
            this.lblInternalControlGearReferenceTemperature.Name = "lblInternalControlGearReferenceTemperature";
            this.lblInternalControlGearReferenceTemperature.Size = new System.Drawing.Size(269, 20);
            this.lblInternalControlGearReferenceTemperature.TabIndex = 1;
            this.lblInternalControlGearReferenceTemperature.Text = "Internal control gear reference temperature:";
            this.lblInternalControlGearReferenceTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRatedMedianUsefulLightSourceStarts
            // 
            this.lblRatedMedianUsefulLightSourceStarts.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblRatedMedianUsefulLightSourceStarts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRatedMedianUsefulLightSourceStarts.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblRatedMedianUsefulLightSourceStarts.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblRatedMedianUsefulLightSourceStarts.Location = new System.Drawing.Point(3, 40);
            this.lblRatedMedianUsefulLightSourceStarts.Name = "lblRatedMedianUsefulLightSourceStarts";
            this.lblRatedMedianUsefulLightSourceStarts.Size = new System.Drawing.Size(269, 20);
            this.lblRatedMedianUsefulLightSourceStarts.TabIndex = 2;
            this.lblRatedMedianUsefulLightSourceStarts.Text = "Rated median useful light source starts:";
            this.lblRatedMedianUsefulLightSourceStarts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRatedMedianUsefulLifeOfLuminaireValue
            // 
            this.lblRatedMedianUsefulLifeOfLuminaireValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblRatedMedianUsefulLifeOfLuminaireValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRatedMedianUsefulLifeOfLuminaireValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblRatedMedianUsefulLifeOfLuminaireValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblRatedMedianUsefulLifeOfLuminaireValue.Location = new System.Drawing.Point(278, 0);
            this.lblRatedMedianUsefulLifeOfLuminaireValue.Name = "lblRatedMedianUsefulLifeOfLuminaireValue";
            this.lblRatedMedianUsefulLifeOfLuminaireValue.Size = new System.Drawing.Size(169, 20);
            this.lblRatedMedianUsefulLifeOfLuminaireValue.TabIndex = 3;
            this.lblRatedMedianUsefulLifeOfLuminaireValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInternalControlGearReferenceTemperatureValue
            // 
            this.lblInternalControlGearReferenceTemperatureValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblInternalControlGearReferenceTemperatureValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInternalControlGearReferenceTemperatureValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblInternalControlGearReferenceTemperatureValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblInternalControlGearReferenceTemperatureValue.Location = new System.Drawing.Point(278, 20);
            this.lblInternalControlGearReferenceTemperatureValue.Name = "lblInternalControlGearReferenceTemperatureValue";
            this.lblInternalControlGearReferenceTemperatureValue.Size = new System.Drawing.Size(169, 20);
            this.lblInternalControlGearReferenceTemperatureValue.TabIndex = 4;
            this.lblInternalControlGearReferenceTemperatureValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRatedMedianUsefulLightSourceStartsValue
            // 
            this.lblRatedMedianUsefulLightSourceStartsValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblRatedMedianUsefulLightSourceStartsValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRatedMedianUsefulLightSourceStartsValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblRatedMedianUsefulLightSourceStartsValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblRatedMedianUsefulLightSourceStartsValue.Location = new System.Drawing.Point(278, 40);
            this.lblRatedMedianUsefulLightSourceStartsValue.Name = "lblRatedMedianUsefulLightSourceStartsValue";
            this.lblRatedMedianUsefulLightSourceStartsValue.Size = new System.Drawing.Size(169, 20);
            this.lblRatedMedianUsefulLightSourceStartsValue.TabIndex = 5;
            this.lblRatedMedianUsefulLightSourceStartsValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DiiADiagnosticsLuminaireMaintenanceSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDiiADiagnosticsLuminaireMaintenance);
            this.Name = "DiiADiagnosticsLuminaireMaintenanceSummary";
            this.Size = new System.Drawing.Size(475, 80);
            this.grpDiiADiagnosticsLuminaireMaintenance.ResumeLayout(false);
            this.tlpDiiADiagnosticsLuminaireMaintance.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LordeMex.ZentevikGroupBox grpDiiADiagnosticsLuminaireMaintenance;
        private System.Windows.Forms.TableLayoutPanel tlpDiiADiagnosticsLuminaireMaintance;
        private LordeMex.ZentevikLabel lblRatedMedianUsefulLifeOfLuminaire;
        private LordeMex.ZentevikLabel lblInternalControlGearReferenceTemperature;
        private LordeMex.ZentevikLabel lblRatedMedianUsefulLightSourceStarts;
        private LordeMex.ZentevikLabel lblRatedMedianUsefulLifeOfLuminaireValue;
        private LordeMex.ZentevikLabel lblInternalControlGearReferenceTemperatureValue;
        private LordeMex.ZentevikLabel lblRatedMedianUsefulLightSourceStartsValue;
    }
}
