namespace LordeMex.Features
{
    public partial class ZentevikLampSelectionControl
    {
        /// <summary>
        /// The selection combo box shown on the widget.
        /// </summary>
        private ZentevikComboBoxSelection zentevikComboBoxSelection1;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.zentevikComboBoxSelection1 = new ZentevikComboBoxSelection();
            this.SuspendLayout();
            // 
            // zentevikComboBoxSelection1
            // 
            this.zentevikComboBoxSelection1.BackColor = System.Drawing.Color.Transparent;
            this.zentevikComboBoxSelection1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikComboBoxSelection1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zentevikComboBoxSelection1.LabelText = "Selection";
            this.zentevikComboBoxSelection1.Location = new System.Drawing.Point(0, 0);
            this.zentevikComboBoxSelection1.Name = "zentevikComboBoxSelection1";
            this.zentevikComboBoxSelection1.SelectedIndex = -1;
            this.zentevikComboBoxSelection1.SelectedItem = "";
            this.zentevikComboBoxSelection1.Size = new System.Drawing.Size(345, 29);
            this.zentevikComboBoxSelection1.TabIndex = 0;
            this.zentevikComboBoxSelection1.WidgetStatus = BorderStatus.Valid;
            this.zentevikComboBoxSelection1.SelectionChanged += new System.EventHandler(this.ZentevikComboBoxSelection1SelectionChanged);
            // 
            // ZentevikLampSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zentevikComboBoxSelection1);
            this.Name = "ZentevikLampSelectionControl";
            this.Size = new System.Drawing.Size(345, 29);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
