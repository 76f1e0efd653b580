namespace LordeMex.Features
{
    partial class ZentevikInterfaceSelectionControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentevikInterfaceSelectionControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.interfacesComboBoxSelection = new LordeMex.ZentevikComboBoxSelection();
            this.dimCurveGroupBox = new LordeMex.ZentevikGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.logarithmicRadioButton = new LordeMex.ZentevikRadioButton();
            this.linearRadioButton = new LordeMex.ZentevikRadioButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.dimCurveGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 320F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.interfacesComboBoxSelection, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dimCurveGroupBox, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(563, 94);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // interfacesComboBoxSelection
            // 
            this.interfacesComboBoxSelection.BackColor = System.Drawing.Color.Transparent;
            this.interfacesComboBoxSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.interfacesComboBoxSelection.LabelText = "label1";
            this.interfacesComboBoxSelection.Location = new System.Drawing.Point(3, 3);
            this.interfacesComboBoxSelection.Name = "interfacesComboBoxSelection";
            this.interfacesComboBoxSelection.SelectedIndex = -1;
            this.interfacesComboBoxSelection.SelectedItem = "";
            this.interfacesComboBoxSelection.Size = new System.Drawing.Size(314, 29);
            this.interfacesComboBoxSelection.TabIndex = 0;
            this.interfacesComboBoxSelection.Values = ((System.Collections.Generic.List<string>)(resources.GetObject("interfacesComboBoxSelection.Values")));
            this.interfacesComboBoxSelection.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.interfacesComboBoxSelection.SelectionChanged += new System.EventHandler(this.InterfacesComboBoxSelection1SelectionChanged);
            // 
            // dimCurveGroupBox
            // 
            this.dimCurveGroupBox.Controls.Add(this.tableLayoutPanel2);
            this.dimCurveGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dimCurveGroupBox.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.dimCurveGroupBox.Location = new System.Drawing.Point(323, 3);
            this.dimCurveGroupBox.Name = "dimCurveGroupBox";
            this.dimCurveGroupBox.Size = new System.Drawing.Size(237, 70);
            this.dimCurveGroupBox.TabIndex = 2;
            this.dimCurveGroupBox.TabStop = false;
            this.dimCurveGroupBox.Text = "Dimming curve";
            this.dimCurveGroupBox.Visible = false;
            this.dimCurveGroupBox.WidgetStatus = LordeMex.BorderStatus.Valid;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.logarithmicRadioButton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.linearRadioButton, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(231, 51);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // logarithmicRadioButton
            // 
            this.logarithmicRadioButton.Checked = true;
            this.logarithmicRadioButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.logarithmicRadioButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.logarithmicRadioButton.LabelText = "Logarithmic";
            this.logarithmicRadioButton.Location = new System.Drawing.Point(3, 3);
            this.logarithmicRadioButton.Name = "logarithmicRadioButton";
            this.logarithmicRadioButton.Size = new System.Drawing.Size(225, 19);
            this.logarithmicRadioButton.TabIndex = 0;
            this.logarithmicRadioButton.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.logarithmicRadioButton.CheckChangedEvent += new System.EventHandler(this.ZentevikRadioButton1CheckChangedEvent);
            // 
            // linearRadioButton
            // 
            this.linearRadioButton.Checked = false;
            this.linearRadioButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.linearRadioButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.linearRadioButton.LabelText = "Linear";
            this.linearRadioButton.Location = new System.Drawing.Point(3, 28);
            this.linearRadioButton.Name = "linearRadioButton";
            this.linearRadioButton.Size = new System.Drawing.Size(225, 19);
            this.linearRadioButton.TabIndex = 1;
            this.linearRadioButton.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.linearRadioButton.CheckChangedEvent += new System.EventHandler(this.ZentevikRadioButton1CheckChangedEvent);
            // 
            // ZentevikInterfaceSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikInterfaceSelectionControl";
            this.Size = new System.Drawing.Size(563, 94);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.dimCurveGroupBox.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZentevikComboBoxSelection interfacesComboBoxSelection;
        private ZentevikGroupBox dimCurveGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private ZentevikRadioButton logarithmicRadioButton;
        private ZentevikRadioButton linearRadioButton;
    }
}
