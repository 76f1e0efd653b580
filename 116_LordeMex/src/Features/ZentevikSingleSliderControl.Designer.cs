namespace LordeMex.Features
{
	public partial class ZentevikSingleSliderControl
	{
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		private ZentevikSlider zentevikSlider;

		private ZentevikCheckBox chkEnabled;

		#region Component Designer generated code

		/// <summary> 
		/// Vereiste methode voor Designerondersteuning - wijzig de inhoud
		/// van deze methode niet met de code-editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnabled = new LordeMex.ZentevikCheckBox();
            this.zentevikSlider = new LordeMex.ZentevikSlider();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.chkEnabled, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.zentevikSlider, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(633, 78);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // chkEnabled
            // 
            this.chkEnabled.Checked = true;
            this.chkEnabled.ChildTag = null;
            this.chkEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkEnabled.LabelText = "Enable";
            this.chkEnabled.Location = new System.Drawing.Point(3, 3);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.ParentTag = null;
            this.chkEnabled.Size = new System.Drawing.Size(94, 29);
            this.chkEnabled.TabIndex = 1;
            this.chkEnabled.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkEnabled.CheckChangedEvent += new System.EventHandler(this.EnabledCheckBoxCheckChangedEvent);
            // 
            // zentevikSlider
            // 
            this.zentevikSlider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1.SetColumnSpan(this.zentevikSlider, 2);
            this.zentevikSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikSlider.Location = new System.Drawing.Point(3, 38);
            this.zentevikSlider.Name = "zentevikSlider";
            this.zentevikSlider.Size = new System.Drawing.Size(627, 34);
            this.zentevikSlider.TabIndex = 0;
            this.zentevikSlider.Unit = "DefaultUnit";
            this.zentevikSlider.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.zentevikSlider.ValueChangedEvent += new System.EventHandler(this.ZentevikSlider1ValueChangedEvent);
            // 
            // ZentevikSingleSliderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikSingleSliderControl";
            this.Size = new System.Drawing.Size(633, 78);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion
	}
}
