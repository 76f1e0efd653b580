namespace LordeMex.Features
{
    using System.Windows.Forms;

    public partial class ZentevikDiiADiagnosticsLuminaireMaintenanceControl: UserControl
    {
        TableLayoutPanel tlpDiiADiagnosticsLuminaireMaintenance;
        private  ZentevikLabel lblRatedMedianUsefulLifeOfLuminaire;
        private  ZentevikLabel lblInternalControlGearReferenceTemperature;
        private  ZentevikLabel lblRatedMedianUsefulLightSourceStarts;
        private  ZentevikNumericWithSpecialCharacterTextbox RatedMedianzentevikNumericTextbox;
        private  ZentevikNumericWithSpecialCharacterTextbox InternalControlzentevikNumericTextbox;
        private  ZentevikNumericWithSpecialCharacterTextbox RatedMedianUsefulLightzentevikNumericTextbox;
        private  ZentevikLabel RatedMedianzentevikLabel;
        private  ZentevikLabel InternalControlzentevikLabel;

        private void InitializeComponent()
        {
            tlpDiiADiagnosticsLuminaireMaintenance = new System.Windows.Forms.TableLayoutPanel();
            lblRatedMedianUsefulLifeOfLuminaire = new ZentevikLabel();
            lblInternalControlGearReferenceTemperature = new ZentevikLabel();
            lblRatedMedianUsefulLightSourceStarts = new ZentevikLabel();
            RatedMedianzentevikNumericTextbox = new ZentevikNumericWithSpecialCharacterTextbox();
            InternalControlzentevikNumericTextbox = new ZentevikNumericWithSpecialCharacterTextbox();
            RatedMedianUsefulLightzentevikNumericTextbox = new ZentevikNumericWithSpecialCharacterTextbox();
            RatedMedianzentevikLabel = new ZentevikLabel();
            InternalControlzentevikLabel = new ZentevikLabel();
            tlpDiiADiagnosticsLuminaireMaintenance.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpDiiADiagnosticsLuminaireMaintenance
            // 
            tlpDiiADiagnosticsLuminaireMaintenance.ColumnCount = 3;
            tlpDiiADiagnosticsLuminaireMaintenance.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 278F));
            tlpDiiADiagnosticsLuminaireMaintenance.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99F));
            tlpDiiADiagnosticsLuminaireMaintenance.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 423F));
            tlpDiiADiagnosticsLuminaireMaintenance.Controls.Add(this.lblRatedMedianUsefulLifeOfLuminaire, 0, 0);
            tlpDiiADiagnosticsLuminaireMaintenance.Controls.Add(this.lblInternalControlGearReferenceTemperature, 0, 1);
            tlpDiiADiagnosticsLuminaireMaintenance.Controls.Add(this.lblRatedMedianUsefulLightSourceStarts, 0, 2);
            tlpDiiADiagnosticsLuminaireMaintenance.Controls.Add(this.RatedMedianzentevikNumericTextbox, 1, 0);
            tlpDiiADiagnosticsLuminaireMaintenance.Controls.Add(this.InternalControlzentevikNumericTextbox, 1, 1);
            tlpDiiADiagnosticsLuminaireMaintenance.Controls.Add(this.RatedMedianUsefulLightzentevikNumericTextbox, 1, 2);
            tlpDiiADiagnosticsLuminaireMaintenance.Controls.Add(this.RatedMedianzentevikLabel, 2, 0);
            tlpDiiADiagnosticsLuminaireMaintenance.Controls.Add(this.InternalControlzentevikLabel, 2, 1);
            tlpDiiADiagnosticsLuminaireMaintenance.Dock = DockStyle.Fill;
            tlpDiiADiagnosticsLuminaireMaintenance.Location = new System.Drawing.Point(0, 0);
            tlpDiiADiagnosticsLuminaireMaintenance.Name = "tlpDiiADiagnosticsLuminaireMaintenance";
            tlpDiiADiagnosticsLuminaireMaintenance.RowCount = 4;
            tlpDiiADiagnosticsLuminaireMaintenance.RowStyles.Add(new RowStyle(SizeType.Absolute, 49F));
            tlpDiiADiagnosticsLuminaireMaintenance.RowStyles.Add(new RowStyle(SizeType.Absolute, 51F));
            tlpDiiADiagnosticsLuminaireMaintenance.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpDiiADiagnosticsLuminaireMaintenance.RowStyles.Add(new RowStyle());
            tlpDiiADiagnosticsLuminaireMaintenance.Size = new System.Drawing.Size(800, 160);
            tlpDiiADiagnosticsLuminaireMaintenance.TabIndex = 0;
            // 
            // lblRatedMedianUsefulLifeOfLuminaire
            // 
            lblRatedMedianUsefulLifeOfLuminaire.AutoSize = true;
            lblRatedMedianUsefulLifeOfLuminaire.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblRatedMedianUsefulLifeOfLuminaire.Dock = DockStyle.Fill;
            lblRatedMedianUsefulLifeOfLuminaire.Font = new System.Drawing.Font("Verdana", 8F);
            lblRatedMedianUsefulLifeOfLuminaire.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblRatedMedianUsefulLifeOfLuminaire.Location = new System.Drawing.Point(3, 0);
            lblRatedMedianUsefulLifeOfLuminaire.Name = "lblRatedMedianUsefulLifeOfLuminaire";
            lblRatedMedianUsefulLifeOfLuminaire.Size = new System.Drawing.Size(272, 49);
            lblRatedMedianUsefulLifeOfLuminaire.TabIndex = 0;
            lblRatedMedianUsefulLifeOfLuminaire.Text = "Rated median useful life of luminaire:";
            lblRatedMedianUsefulLifeOfLuminaire.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInternalControlGearReferenceTemperature
            // 
            lblInternalControlGearReferenceTemperature.AutoSize = true;
            lblInternalControlGearReferenceTemperature.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblInternalControlGearReferenceTemperature.Dock = DockStyle.Fill;
            lblInternalControlGearReferenceTemperature.Font = new System.Drawing.Font("Verdana", 8F);
            lblInternalControlGearReferenceTemperature.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblInternalControlGearReferenceTemperature.Location = new System.Drawing.Point(3, 49);
            lblInternalControlGearReferenceTemperature.Name = "lblInternalControlGearReferenceTemperature";
            lblInternalControlGearReferenceTemperature.Size = new System.Drawing.Size(272, 51);
            lblInternalControlGearReferenceTemperature.TabIndex = 1;
            lblInternalControlGearReferenceTemperature.Text = "Internal control gear reference temperature:";
            lblInternalControlGearReferenceTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRatedMedianUsefulLightSourceStarts
            // 
            lblRatedMedianUsefulLightSourceStarts.AutoSize = true;
            lblRatedMedianUsefulLightSourceStarts.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblRatedMedianUsefulLightSourceStarts.Dock = DockStyle.Fill;
            lblRatedMedianUsefulLightSourceStarts.Font = new System.Drawing.Font("Verdana", 8F);
            lblRatedMedianUsefulLightSourceStarts.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblRatedMedianUsefulLightSourceStarts.Location = new System.Drawing.Point(3, 100);
            lblRatedMedianUsefulLightSourceStarts.Name = "lblRatedMedianUsefulLightSourceStarts";
            lblRatedMedianUsefulLightSourceStarts.Size = new System.Drawing.Size(272, 50);
            lblRatedMedianUsefulLightSourceStarts.TabIndex = 2;
            lblRatedMedianUsefulLightSourceStarts.Text = "Rated median useful light source starts:";
            lblRatedMedianUsefulLightSourceStarts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RatedMedianzentevikNumericTextbox
            // 
            RatedMedianzentevikNumericTextbox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            RatedMedianzentevikNumericTextbox.BorderStyle = BorderStyle.FixedSingle;
            RatedMedianzentevikNumericTextbox.Font = new System.Drawing.Font("Verdana", 8F);
            RatedMedianzentevikNumericTextbox.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            RatedMedianzentevikNumericTextbox.Location = new System.Drawing.Point(281, 15);
            RatedMedianzentevikNumericTextbox.Margin = new Padding(3, 15, 5, 3);
            RatedMedianzentevikNumericTextbox.MaxLength = 6;
            RatedMedianzentevikNumericTextbox.Name = "zentevikNumericTextbox1";
            RatedMedianzentevikNumericTextbox.Size = new System.Drawing.Size(90, 20);
            RatedMedianzentevikNumericTextbox.TabIndex = 3;
            RatedMedianzentevikNumericTextbox.WidgetStatus = BorderStatus.Valid;
            RatedMedianzentevikNumericTextbox.Validating += RatedLuminaireValidating;
            // 
            // InternalControlzentevikNumericTextbox
            // 
            InternalControlzentevikNumericTextbox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            InternalControlzentevikNumericTextbox.BorderStyle = BorderStyle.FixedSingle;
            InternalControlzentevikNumericTextbox.Font = new System.Drawing.Font("Verdana", 8F);
            InternalControlzentevikNumericTextbox.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            InternalControlzentevikNumericTextbox.Location = new System.Drawing.Point(281, 64);
            InternalControlzentevikNumericTextbox.Margin = new Padding(3, 15, 5, 3);
            InternalControlzentevikNumericTextbox.MaxLength = 3;
            InternalControlzentevikNumericTextbox.Name = "zentevikNumericTextbox2";
            InternalControlzentevikNumericTextbox.Size = new System.Drawing.Size(90, 20);
            InternalControlzentevikNumericTextbox.TabIndex = 4;
            InternalControlzentevikNumericTextbox.WidgetStatus = BorderStatus.Valid;
            InternalControlzentevikNumericTextbox.Validating += InternalControlGearValidating;
            // 
            // RatedMedianUsefulLightzentevikNumericTextbox
            // 
            RatedMedianUsefulLightzentevikNumericTextbox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            RatedMedianUsefulLightzentevikNumericTextbox.BorderStyle = BorderStyle.FixedSingle;
            RatedMedianUsefulLightzentevikNumericTextbox.Font = new System.Drawing.Font("Verdana", 8F);
            RatedMedianUsefulLightzentevikNumericTextbox.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            RatedMedianUsefulLightzentevikNumericTextbox.Location = new System.Drawing.Point(281, 115);
            RatedMedianUsefulLightzentevikNumericTextbox.Margin = new Padding(3, 15, 5, 3);
            RatedMedianUsefulLightzentevikNumericTextbox.MaxLength = 7;
            RatedMedianUsefulLightzentevikNumericTextbox.Name = "zentevikNumericTextbox3";
            RatedMedianUsefulLightzentevikNumericTextbox.Size = new System.Drawing.Size(90, 20);
            RatedMedianUsefulLightzentevikNumericTextbox.TabIndex = 5;
            RatedMedianUsefulLightzentevikNumericTextbox.WidgetStatus = BorderStatus.Valid;
            RatedMedianUsefulLightzentevikNumericTextbox.Validating += RatedMedianLightSourceStartValidating;
            // 
            // RatedMedianzentevikLabel
            // 
            RatedMedianzentevikLabel.Anchor = AnchorStyles.Left;
            RatedMedianzentevikLabel.AutoSize = true;
            RatedMedianzentevikLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            RatedMedianzentevikLabel.Font = new System.Drawing.Font("Verdana", 8F);
            RatedMedianzentevikLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            RatedMedianzentevikLabel.Location = new System.Drawing.Point(380, 18);
            RatedMedianzentevikLabel.Name = "zentevikLabel1";
            RatedMedianzentevikLabel.Size = new System.Drawing.Size(14, 13);
            RatedMedianzentevikLabel.TabIndex = 6;
            RatedMedianzentevikLabel.Text = "h";
            RatedMedianzentevikLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // InternalControlzentevikLabel
            // 
            InternalControlzentevikLabel.Anchor = AnchorStyles.Left;
            InternalControlzentevikLabel.AutoSize = true;
            InternalControlzentevikLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            InternalControlzentevikLabel.Font = new System.Drawing.Font("Verdana", 8F);
            InternalControlzentevikLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            InternalControlzentevikLabel.Location = new System.Drawing.Point(380, 68);
            InternalControlzentevikLabel.Name = "zentevikLabel2";
            InternalControlzentevikLabel.Size = new System.Drawing.Size(22, 13);
            InternalControlzentevikLabel.TabIndex = 7;
            InternalControlzentevikLabel.Text = "°C";
            InternalControlzentevikLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ZentevikDiiADiagnosticsLuminaireMaintenanceControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpDiiADiagnosticsLuminaireMaintenance);
            this.Name = "ZentevikDiiADiagnosticsLuminaireMaintenanceControl";
            this.Size = new System.Drawing.Size(800, 160);
            tlpDiiADiagnosticsLuminaireMaintenance.ResumeLayout(false);
            tlpDiiADiagnosticsLuminaireMaintenance.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
