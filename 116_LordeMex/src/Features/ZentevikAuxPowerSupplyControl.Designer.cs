using System.Drawing;
using System.Windows.Forms;

namespace LordeMex.Features
{
	partial class ZentevikAuxPowerSupplyControl
	{
		private TableLayoutPanel tlpMain;
		private ZentevikLabel lblAuxSupplyVoltage;
		private ZentevikComboBox cboAuxSupplyVoltage;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tlpMain = new TableLayoutPanel();
			this.lblAuxSupplyVoltage = new ZentevikLabel();
			this.cboAuxSupplyVoltage = new ZentevikComboBox();
			this.tlpMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 2;
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tlpMain.Controls.Add(this.lblAuxSupplyVoltage, 0, 0);
			this.tlpMain.Controls.Add(this.cboAuxSupplyVoltage, 1, 0);
			this.tlpMain.Location = new Point(0, 0);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 2;
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.Size = new Size(321, 42);
			this.tlpMain.TabIndex = 0;
			// 
			// lblAuxSupplyVoltage
			// 
			this.lblAuxSupplyVoltage.AutoSize = true;
			this.lblAuxSupplyVoltage.BackColor = Color.FromArgb(255, 255, 255);
			this.lblAuxSupplyVoltage.Dock = DockStyle.Fill;
			this.lblAuxSupplyVoltage.Font = new Font("Verdana", 8F);
			this.lblAuxSupplyVoltage.ForeColor = Color.FromArgb(75, 75, 75);
			this.lblAuxSupplyVoltage.Location = new Point(3, 0);
			this.lblAuxSupplyVoltage.Name = "lblAuxSupplyVoltage";
			this.lblAuxSupplyVoltage.Size = new Size(144, 35);
			this.lblAuxSupplyVoltage.TabIndex = 0;
			this.lblAuxSupplyVoltage.Text = "Output voltage:";
			this.lblAuxSupplyVoltage.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// cboAuxSupplyVoltage
			// 
			this.cboAuxSupplyVoltage.Anchor = AnchorStyles.Left;
			this.cboAuxSupplyVoltage.BackColor = Color.White;
			this.cboAuxSupplyVoltage.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboAuxSupplyVoltage.Font = new Font("Verdana", 8F);
			this.cboAuxSupplyVoltage.ForeColor = Color.FromArgb(25, 25, 25);
			this.cboAuxSupplyVoltage.FormattingEnabled = true;
			this.cboAuxSupplyVoltage.Location = new Point(153, 7);
			this.cboAuxSupplyVoltage.Name = "cboAuxSupplyVoltage";
			this.cboAuxSupplyVoltage.Size = new Size(165, 21);
			this.cboAuxSupplyVoltage.TabIndex = 1;
			this.cboAuxSupplyVoltage.WidgetStatus = BorderStatus.Valid;
			this.cboAuxSupplyVoltage.SelectedIndexChanged += new System.EventHandler(this.AuxSupplyVoltageChangedEvent);
			// 
			// ZentevikAuxPowerSupplyControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Controls.Add(this.tlpMain);
			this.Name = "ZentevikAuxPowerSupplyControl";
			this.Size = new Size(325, 49);
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
