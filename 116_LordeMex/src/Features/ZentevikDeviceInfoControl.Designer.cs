
namespace LordeMex.Features
{
    partial class ZentevikDeviceInfoControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtLedBinCode = new LordeMex.ZentevikTextBox();
            this.lblColorCode = new LordeMex.ZentevikLabel();
            this.txtColorCode = new LordeMex.ZentevikTextBox();
            this.lblDeviceModel = new LordeMex.ZentevikLabel();
            this.txtDeviceModel = new LordeMex.ZentevikTextBox();
            this.lblDeviceLabel = new LordeMex.ZentevikLabel();
            this.txtDeviceLabel = new LordeMex.ZentevikTextBox();
            this.lblOrderCode = new LordeMex.ZentevikLabel();
            this.txtOrderCode = new LordeMex.ZentevikTextBox();
            this.lblLedRefBinCode = new LordeMex.ZentevikLabel();
            this.txtLedRefBinCode = new LordeMex.ZentevikTextBox();
            this.lblLedBinCode = new LordeMex.ZentevikLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 275F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            this.tableLayoutPanel1.Controls.Add(this.txtLedBinCode, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblColorCode, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtColorCode, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblDeviceModel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtDeviceModel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDeviceLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtDeviceLabel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblOrderCode, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtOrderCode, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblLedRefBinCode, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtLedRefBinCode, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblLedBinCode, 0, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(616, 280);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtLedBinCode
            // 
            this.txtLedBinCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtLedBinCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;            
            this.txtLedBinCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLedBinCode.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtLedBinCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtLedBinCode.Location = new System.Drawing.Point(178, 155);
            this.txtLedBinCode.Name = "txtLedBinCode";
            this.txtLedBinCode.Size = new System.Drawing.Size(269, 21);
            this.txtLedBinCode.TabIndex = 5;
            this.txtLedBinCode.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtLedBinCode.Validating += new System.ComponentModel.CancelEventHandler(this.LedBinCodeValidating);
            // 
            // lblColorCode
            // 
            this.lblColorCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblColorCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblColorCode.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblColorCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblColorCode.Location = new System.Drawing.Point(3, 128);
            this.lblColorCode.Margin = new System.Windows.Forms.Padding(3);
            this.lblColorCode.Name = "lblColorCode";
            this.lblColorCode.Size = new System.Drawing.Size(169, 21);
            this.lblColorCode.TabIndex = 6;
            this.lblColorCode.Text = "LED colour code:";
            this.lblColorCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtColorCode
            // 
            this.txtColorCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtColorCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtColorCode.Dock = System.Windows.Forms.DockStyle.Fill;            
            this.txtColorCode.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtColorCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtColorCode.Location = new System.Drawing.Point(178, 128);
            this.txtColorCode.Name = "txtColorCode";
            this.txtColorCode.Size = new System.Drawing.Size(269, 21);
            this.txtColorCode.TabIndex = 4;
            this.txtColorCode.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtColorCode.Validating += new System.ComponentModel.CancelEventHandler(this.ColorCodeValidating);
            // 
            // lblDeviceModel
            // 
            this.lblDeviceModel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDeviceModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDeviceModel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDeviceModel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDeviceModel.Location = new System.Drawing.Point(3, 20);
            this.lblDeviceModel.Margin = new System.Windows.Forms.Padding(3);
            this.lblDeviceModel.Name = "lblDeviceModel";
            this.lblDeviceModel.Size = new System.Drawing.Size(169, 21);
            this.lblDeviceModel.TabIndex = 0;
            this.lblDeviceModel.Text = "Device model:";
            this.lblDeviceModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDeviceModel
            // 
            this.txtDeviceModel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtDeviceModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDeviceModel.Dock = System.Windows.Forms.DockStyle.Fill;            
            this.txtDeviceModel.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtDeviceModel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtDeviceModel.Location = new System.Drawing.Point(178, 20);
            this.txtDeviceModel.Name = "txtDeviceModel";
            this.txtDeviceModel.Size = new System.Drawing.Size(269, 21);
            this.txtDeviceModel.TabIndex = 0;
            this.txtDeviceModel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtDeviceModel.Validating += new System.ComponentModel.CancelEventHandler(this.DeviceModelValidating);
            // 
            // lblDeviceLabel
            // 
            this.lblDeviceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblDeviceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDeviceLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDeviceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDeviceLabel.Location = new System.Drawing.Point(3, 47);
            this.lblDeviceLabel.Margin = new System.Windows.Forms.Padding(3);
            this.lblDeviceLabel.Name = "lblDeviceLabel";
            this.lblDeviceLabel.Size = new System.Drawing.Size(169, 21);
            this.lblDeviceLabel.TabIndex = 0;
            this.lblDeviceLabel.Text = "Device label:";
            this.lblDeviceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDeviceLabel
            // 
            this.txtDeviceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtDeviceLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDeviceLabel.Dock = System.Windows.Forms.DockStyle.Fill;            
            this.txtDeviceLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtDeviceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtDeviceLabel.Location = new System.Drawing.Point(178, 47);
            this.txtDeviceLabel.Name = "txtDeviceLabel";
            this.txtDeviceLabel.Size = new System.Drawing.Size(269, 21);
            this.txtDeviceLabel.TabIndex = 1;
            this.txtDeviceLabel.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtDeviceLabel.Validating += new System.ComponentModel.CancelEventHandler(this.DeviceLabelValidating);
            // 
            // lblOrderCode
            // 
            this.lblOrderCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblOrderCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrderCode.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblOrderCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblOrderCode.Location = new System.Drawing.Point(3, 74);
            this.lblOrderCode.Margin = new System.Windows.Forms.Padding(3);
            this.lblOrderCode.Name = "lblOrderCode";
            this.lblOrderCode.Size = new System.Drawing.Size(169, 21);
            this.lblOrderCode.TabIndex = 2;
            this.lblOrderCode.Text = "Date/Order code:";
            this.lblOrderCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOrderCode
            // 
            this.txtOrderCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtOrderCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOrderCode.Dock = System.Windows.Forms.DockStyle.Fill;            
            this.txtOrderCode.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtOrderCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtOrderCode.Location = new System.Drawing.Point(178, 74);
            this.txtOrderCode.Name = "txtOrderCode";
            this.txtOrderCode.Size = new System.Drawing.Size(269, 21);
            this.txtOrderCode.TabIndex = 2;
            this.txtOrderCode.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtOrderCode.Validating += new System.ComponentModel.CancelEventHandler(this.OrderCodeValidating);
            // 
            // lblLedRefBinCode
            // 
            this.lblLedRefBinCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLedRefBinCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLedRefBinCode.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLedRefBinCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblLedRefBinCode.Location = new System.Drawing.Point(3, 101);
            this.lblLedRefBinCode.Margin = new System.Windows.Forms.Padding(3);
            this.lblLedRefBinCode.Name = "lblLedRefBinCode";
            this.lblLedRefBinCode.Size = new System.Drawing.Size(169, 21);
            this.lblLedRefBinCode.TabIndex = 2;
            this.lblLedRefBinCode.Text = "LED reference bin code:";
            this.lblLedRefBinCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLedRefBinCode
            // 
            this.txtLedRefBinCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtLedRefBinCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLedRefBinCode.Dock = System.Windows.Forms.DockStyle.Fill;            
            this.txtLedRefBinCode.Font = new System.Drawing.Font("Verdana", 8F);
            this.txtLedRefBinCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtLedRefBinCode.Location = new System.Drawing.Point(178, 101);
            this.txtLedRefBinCode.Name = "txtLedRefBinCode";
            this.txtLedRefBinCode.Size = new System.Drawing.Size(269, 21);
            this.txtLedRefBinCode.TabIndex = 3;
            this.txtLedRefBinCode.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.txtLedRefBinCode.Validating += new System.ComponentModel.CancelEventHandler(this.LedRefBinCodeValidating);
            // 
            // lblLedBinCode
            // 
            this.lblLedBinCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLedBinCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLedBinCode.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLedBinCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblLedBinCode.Location = new System.Drawing.Point(3, 155);
            this.lblLedBinCode.Margin = new System.Windows.Forms.Padding(3);
            this.lblLedBinCode.Name = "lblLedBinCode";
            this.lblLedBinCode.Size = new System.Drawing.Size(169, 21);
            this.lblLedBinCode.TabIndex = 4;
            this.lblLedBinCode.Text = "LED bin code:";
            this.lblLedBinCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ZentevikDeviceInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikDeviceInfoControl";
            this.Size = new System.Drawing.Size(616, 280);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private ZentevikLabel lblDeviceModel;
        private ZentevikTextBox txtDeviceModel;
        private ZentevikLabel lblDeviceLabel;
        private ZentevikTextBox txtDeviceLabel;
        private ZentevikLabel lblOrderCode;
        private ZentevikTextBox txtOrderCode;
        private ZentevikLabel lblLedRefBinCode;
        private ZentevikTextBox txtLedRefBinCode;
        private ZentevikLabel lblColorCode;
        private ZentevikTextBox txtColorCode;
        private ZentevikLabel lblLedBinCode;
        private ZentevikTextBox txtLedBinCode;
    }
}
