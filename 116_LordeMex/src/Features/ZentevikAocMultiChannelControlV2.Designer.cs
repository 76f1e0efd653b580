using System.Drawing;
using System.Windows.Forms;

namespace LordeMex.Features
{
	partial class ZentevikAocMultiChannelControlV2
	{
		private TableLayoutPanel tlpAocDualChannel;
		private ZentevikSlider slrChannel1;
		private ZentevikSlider slrChannel2;
		private ZentevikLabel lblChannel2;
		private ZentevikLabel lblChannel1;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tlpAocDualChannel = new TableLayoutPanel();
			this.slrChannel1 = new ZentevikSlider();
			this.slrChannel2 = new ZentevikSlider();
			this.lblChannel1 = new ZentevikLabel();
			this.lblChannel2 = new ZentevikLabel();
			this.tlpAocDualChannel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpAocDualChannel
			// 
			this.tlpAocDualChannel.BackColor = Color.White;
			this.tlpAocDualChannel.ColumnCount = 2;
			this.tlpAocDualChannel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 137F));
			this.tlpAocDualChannel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpAocDualChannel.Controls.Add(this.slrChannel1, 1, 2);
			this.tlpAocDualChannel.Controls.Add(this.slrChannel2, 1, 3);
			this.tlpAocDualChannel.Controls.Add(this.lblChannel1, 0, 2);
			this.tlpAocDualChannel.Controls.Add(this.lblChannel2, 0, 3);
			this.tlpAocDualChannel.Dock = DockStyle.Fill;
			this.tlpAocDualChannel.Location = new Point(0, 0);
			this.tlpAocDualChannel.Name = "tlpAocDualChannel";
			this.tlpAocDualChannel.RowCount = 5;
			this.tlpAocDualChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
			this.tlpAocDualChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
			this.tlpAocDualChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
			this.tlpAocDualChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
			this.tlpAocDualChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 79F));
			this.tlpAocDualChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tlpAocDualChannel.Size = new Size(645, 139);
			this.tlpAocDualChannel.TabIndex = 1;
			// 
			// slrChannel1
			// 
			this.slrChannel1.BackColor = Color.FromArgb(255, 255, 255);
			this.slrChannel1.Dock = DockStyle.Fill;
			this.slrChannel1.Location = new Point(140, 51);
			this.slrChannel1.Name = "slrChannel1";
			this.slrChannel1.Size = new Size(502, 32);
			this.slrChannel1.TabIndex = 4;
			this.slrChannel1.Unit = "DefaultUnit";
			this.slrChannel1.WidgetStatus = BorderStatus.Valid;
			this.slrChannel1.ValueChangedEvent += new System.EventHandler(this.SliderValueChangedEvent);
			// 
			// slrChannel2
			// 
			this.slrChannel2.BackColor = Color.FromArgb(255, 255, 255);
			this.slrChannel2.Dock = DockStyle.Fill;
			this.slrChannel2.Location = new Point(140, 89);
			this.slrChannel2.Name = "slrChannel2";
			this.slrChannel2.Size = new Size(502, 29);
			this.slrChannel2.TabIndex = 3;
			this.slrChannel2.Unit = "DefaultUnit";
			this.slrChannel2.WidgetStatus = BorderStatus.Valid;
			this.slrChannel2.ValueChangedEvent += new System.EventHandler(this.SliderValueChangedEvent);
			// 
			// lblChannel1
			// 
			this.lblChannel1.AutoSize = true;
			this.lblChannel1.BackColor = Color.FromArgb(255, 255, 255);
			this.lblChannel1.Dock = DockStyle.Fill;
			this.lblChannel1.Font = new Font("Verdana", 8F);
			this.lblChannel1.ForeColor = Color.FromArgb(75, 75, 75);
			this.lblChannel1.Location = new Point(3, 48);
			this.lblChannel1.Name = "lblChannel1";
			this.lblChannel1.Size = new Size(131, 38);
			this.lblChannel1.TabIndex = 5;
			this.lblChannel1.Text = "Channel 1";
			this.lblChannel1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblChannel2
			// 
			this.lblChannel2.AutoSize = true;
			this.lblChannel2.BackColor = Color.FromArgb(255, 255, 255);
			this.lblChannel2.Dock = DockStyle.Fill;
			this.lblChannel2.Font = new Font("Verdana", 8F);
			this.lblChannel2.ForeColor = Color.FromArgb(75, 75, 75);
			this.lblChannel2.Location = new Point(3, 86);
			this.lblChannel2.Name = "lblChannel2";
			this.lblChannel2.Size = new Size(131, 35);
			this.lblChannel2.TabIndex = 6;
			this.lblChannel2.Text = "Channel 2";
			this.lblChannel2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ZentevikAocMultiChannelControlV2
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Controls.Add(this.tlpAocDualChannel);
			this.Name = "ZentevikAocMultiChannelControlV2";
			this.Size = new Size(645, 139);
			this.tlpAocDualChannel.ResumeLayout(false);
			this.tlpAocDualChannel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
