using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace LordeMex.Features
{
	/// <summary>
	/// EOL control.
	/// </summary>
	partial class ZentevikEOLControl
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			tableLayoutPanel1 = new TableLayoutPanel();
			enabledCheckBox = new ZentevikCheckBox();
			zentevikSlider1 = new ZentevikSlider();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 2;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(enabledCheckBox, 0, 0);
			tableLayoutPanel1.Controls.Add(zentevikSlider1, 0, 1);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 3;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Size = new System.Drawing.Size(633, 78);
			tableLayoutPanel1.TabIndex = 1;
			// 
			// enabledCheckBox
			// 
			enabledCheckBox.Checked = false;
			enabledCheckBox.ChildTag = null;
			enabledCheckBox.Dock = DockStyle.Fill;
			enabledCheckBox.Font = new System.Drawing.Font("Verdana", 8F);
			enabledCheckBox.LabelText = "Enable";
			enabledCheckBox.Location = new System.Drawing.Point(3, 3);
			enabledCheckBox.Name = "enabledCheckBox";
			enabledCheckBox.ParentTag = null;
			enabledCheckBox.Size = new System.Drawing.Size(94, 29);
			enabledCheckBox.TabIndex = 1;
			enabledCheckBox.WidgetStatus = LordeMex.BorderStatus.Valid;
			enabledCheckBox.CheckChangedEvent += EnabledCheckBoxCheckChangedEvent;
			// 
			// zentevikSlider1
			// 
			zentevikSlider1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			tableLayoutPanel1.SetColumnSpan(zentevikSlider1, 2);
			zentevikSlider1.Dock = DockStyle.Fill;
			zentevikSlider1.Location = new System.Drawing.Point(3, 38);
			zentevikSlider1.MultiplyFactor = 500;
			zentevikSlider1.MultiplyFactorDecimal = 500D;
			zentevikSlider1.Name = "zentevikSlider1";
			zentevikSlider1.Size = new System.Drawing.Size(627, 34);
			zentevikSlider1.TabIndex = 0;
			zentevikSlider1.Unit = "h";
			zentevikSlider1.WidgetStatus = LordeMex.BorderStatus.Valid;
			zentevikSlider1.ValueChangedEvent += ZentevikSlider1ValueChangedEvent;
			// 
			// ZentevikEOLControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			Controls.Add(tableLayoutPanel1);
			Name = "ZentevikEOLControl";
			Size = new System.Drawing.Size(633, 78);
			tableLayoutPanel1.ResumeLayout(false);
			ResumeLayout(false);

		}

		#endregion

		private TableLayoutPanel tableLayoutPanel1;
		private ZentevikSlider zentevikSlider1;
		private ZentevikCheckBox enabledCheckBox;
	}
}
