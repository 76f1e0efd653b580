using LordeMex;

namespace LordeMex.Features
{
    public partial class ZentevikComBoxReadOnlyControl
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            tlpPowerBox = new System.Windows.Forms.TableLayoutPanel();
            lblLlcValue = new LordeMex.ZentevikLabel();
            lbl10NcValue = new LordeMex.ZentevikLabel();
            lblCtcId = new LordeMex.ZentevikLabel();
            lbl10Nc = new LordeMex.ZentevikLabel();
            lblLlc = new LordeMex.ZentevikLabel();
            lblSwVersion = new LordeMex.ZentevikLabel();
            lblCtcIdValue = new LordeMex.ZentevikLabel();
            lblSwVersionValue = new LordeMex.ZentevikLabel();
            lblModemHwSwVersion = new LordeMex.ZentevikLabel();
            lblModemHwSwVersionValue = new LordeMex.ZentevikLabel();
            tlpPowerBox.SuspendLayout();
            SuspendLayout();
            // 
            // tlpPowerBox
            // 
            tlpPowerBox.BackColor = System.Drawing.Color.White;
            tlpPowerBox.ColumnCount = 2;
            tlpPowerBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            tlpPowerBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpPowerBox.Controls.Add(lblModemHwSwVersionValue, 1, 4);
            tlpPowerBox.Controls.Add(lblModemHwSwVersion, 0, 4);
            tlpPowerBox.Controls.Add(lblLlcValue, 1, 2);
            tlpPowerBox.Controls.Add(lbl10NcValue, 1, 1);
            tlpPowerBox.Controls.Add(lblCtcId, 0, 0);
            tlpPowerBox.Controls.Add(lbl10Nc, 0, 1);
            tlpPowerBox.Controls.Add(lblLlc, 0, 2);
            tlpPowerBox.Controls.Add(lblSwVersion, 0, 3);
            tlpPowerBox.Controls.Add(lblCtcIdValue, 1, 0);
            tlpPowerBox.Controls.Add(lblSwVersionValue, 1, 3);
            tlpPowerBox.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpPowerBox.Location = new System.Drawing.Point(0, 0);
            tlpPowerBox.Name = "tlpPowerBox";
            tlpPowerBox.RowCount = 6;
            tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpPowerBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpPowerBox.Size = new System.Drawing.Size(460, 229);
            tlpPowerBox.TabIndex = 0;
            // 
            // lblLlcValue
            // 
            lblLlcValue.AutoSize = true;
            lblLlcValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblLlcValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblLlcValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblLlcValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblLlcValue.Location = new System.Drawing.Point(148, 40);
            lblLlcValue.Name = "lblLlcValue";
            lblLlcValue.Size = new System.Drawing.Size(309, 20);
            lblLlcValue.TabIndex = 9;
            lblLlcValue.Text = "...";
            lblLlcValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl10NcValue
            // 
            lbl10NcValue.AutoSize = true;
            lbl10NcValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lbl10NcValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl10NcValue.Font = new System.Drawing.Font("Verdana", 8F);
            lbl10NcValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lbl10NcValue.Location = new System.Drawing.Point(148, 20);
            lbl10NcValue.Name = "lbl10NcValue";
            lbl10NcValue.Size = new System.Drawing.Size(309, 20);
            lbl10NcValue.TabIndex = 8;
            lbl10NcValue.Text = "...";
            lbl10NcValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCtcId
            // 
            lblCtcId.AutoSize = true;
            lblCtcId.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCtcId.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCtcId.Font = new System.Drawing.Font("Verdana", 8F);
            lblCtcId.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCtcId.Location = new System.Drawing.Point(3, 0);
            lblCtcId.Name = "lblCtcId";
            lblCtcId.Size = new System.Drawing.Size(139, 20);
            lblCtcId.TabIndex = 0;
            lblCtcId.Text = "lblCtcId";
            lblCtcId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl10Nc
            // 
            lbl10Nc.AutoSize = true;
            lbl10Nc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lbl10Nc.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl10Nc.Font = new System.Drawing.Font("Verdana", 8F);
            lbl10Nc.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lbl10Nc.Location = new System.Drawing.Point(3, 20);
            lbl10Nc.Name = "lbl10Nc";
            lbl10Nc.Size = new System.Drawing.Size(139, 20);
            lbl10Nc.TabIndex = 1;
            lbl10Nc.Text = "lbl10Nc";
            lbl10Nc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLlc
            // 
            lblLlc.AutoSize = true;
            lblLlc.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblLlc.Dock = System.Windows.Forms.DockStyle.Fill;
            lblLlc.Font = new System.Drawing.Font("Verdana", 8F);
            lblLlc.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblLlc.Location = new System.Drawing.Point(3, 40);
            lblLlc.Name = "lblLlc";
            lblLlc.Size = new System.Drawing.Size(139, 20);
            lblLlc.TabIndex = 2;
            lblLlc.Text = "lblLlc";
            lblLlc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSwVersion
            // 
            lblSwVersion.AutoSize = true;
            lblSwVersion.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblSwVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            lblSwVersion.Font = new System.Drawing.Font("Verdana", 8F);
            lblSwVersion.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblSwVersion.Location = new System.Drawing.Point(3, 60);
            lblSwVersion.Name = "lblSwVersion";
            lblSwVersion.Size = new System.Drawing.Size(139, 20);
            lblSwVersion.TabIndex = 5;
            lblSwVersion.Text = "lblSwVersion";
            lblSwVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCtcIdValue
            // 
            lblCtcIdValue.AutoSize = true;
            lblCtcIdValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCtcIdValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCtcIdValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblCtcIdValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCtcIdValue.Location = new System.Drawing.Point(148, 0);
            lblCtcIdValue.Name = "lblCtcIdValue";
            lblCtcIdValue.Size = new System.Drawing.Size(309, 20);
            lblCtcIdValue.TabIndex = 7;
            lblCtcIdValue.Text = "...";
            lblCtcIdValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSwVersionValue
            // 
            lblSwVersionValue.AutoSize = true;
            lblSwVersionValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblSwVersionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblSwVersionValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblSwVersionValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblSwVersionValue.Location = new System.Drawing.Point(148, 60);
            lblSwVersionValue.Name = "lblSwVersionValue";
            lblSwVersionValue.Size = new System.Drawing.Size(309, 20);
            lblSwVersionValue.TabIndex = 10;
            lblSwVersionValue.Text = "...";
            lblSwVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModemHwSwVersion
            // 
            lblModemHwSwVersion.AutoSize = true;
            lblModemHwSwVersion.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblModemHwSwVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            lblModemHwSwVersion.Font = new System.Drawing.Font("Verdana", 8F);
            lblModemHwSwVersion.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblModemHwSwVersion.Location = new System.Drawing.Point(3, 80);
            lblModemHwSwVersion.Name = "lblModemHwSwVersion";
            lblModemHwSwVersion.Size = new System.Drawing.Size(139, 20);
            lblModemHwSwVersion.TabIndex = 11;
            lblModemHwSwVersion.Text = "lblModemHwSwVersion";
            lblModemHwSwVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModemHwSwVersionValue
            // 
            lblModemHwSwVersionValue.AutoSize = true;
            lblModemHwSwVersionValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblModemHwSwVersionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblModemHwSwVersionValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblModemHwSwVersionValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblModemHwSwVersionValue.Location = new System.Drawing.Point(148, 80);
            lblModemHwSwVersionValue.Name = "lblModemHwSwVersionValue";
            lblModemHwSwVersionValue.Size = new System.Drawing.Size(309, 20);
            lblModemHwSwVersionValue.TabIndex = 12;
            lblModemHwSwVersionValue.Text = "...";
            lblModemHwSwVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ZentevikComBoxReadOnlyControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tlpPowerBox);
            Name = "ZentevikComBoxReadOnlyControl";
            Size = new System.Drawing.Size(460, 229);
            tlpPowerBox.ResumeLayout(false);
            tlpPowerBox.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpPowerBox;
        private ZentevikLabel lblCtcId;
        private ZentevikLabel lbl10Nc;
        private ZentevikLabel lblLlc;
        private ZentevikLabel lblSwVersion;
        private ZentevikLabel lblLlcValue;
        private ZentevikLabel lbl10NcValue;
        private ZentevikLabel lblCtcIdValue;
        private ZentevikLabel lblSwVersionValue;
        private ZentevikLabel lblModemHwSwVersionValue;
        private ZentevikLabel lblModemHwSwVersion;
    }
}
