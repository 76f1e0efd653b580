namespace LordeMex.Features
{
    partial class ZentevikOsGlbControl
    {
        // COVERAGE EXCLUSIONS_START (CodeCoverage: Shall not be tested)

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            chkEnableOccupancySharing = new ZentevikCheckBox();
            cboGroupLightBehavior = new ZentevikComboBox();
            ZentevikLabel lblComboboxLabel = new ZentevikLabel();
            tlpMain.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.BackColor = System.Drawing.Color.White;
            tlpMain.ColumnCount = 3;
            tlpMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 130F ) );
            tlpMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 150F ) );
            tlpMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            tlpMain.Controls.Add( chkEnableOccupancySharing, 0, 0 );
            tlpMain.Controls.Add( lblComboboxLabel, 0, 1 );
            tlpMain.Controls.Add( cboGroupLightBehavior, 1, 1 );
            tlpMain.Location = new System.Drawing.Point( 0, 0 );
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 3;
            tlpMain.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 30F ) );
            tlpMain.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 30F ) );
            tlpMain.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            tlpMain.Size = new System.Drawing.Size( 295, 72 );
            tlpMain.TabIndex = 3;
            // 
            // chkEnableOccupancySharing
            // 
            chkEnableOccupancySharing.Checked = false;
            chkEnableOccupancySharing.ChildTag = null;
            tlpMain.SetColumnSpan( chkEnableOccupancySharing, 2 );
            chkEnableOccupancySharing.Dock = System.Windows.Forms.DockStyle.Fill;
            chkEnableOccupancySharing.Font = new System.Drawing.Font( "Verdana", 8F );
            chkEnableOccupancySharing.LabelText = "Enable occupancy sharing";
            chkEnableOccupancySharing.Location = new System.Drawing.Point( 3, 3 );
            chkEnableOccupancySharing.Name = "chkEnableOccupancySharing";
            chkEnableOccupancySharing.ParentTag = null;
            chkEnableOccupancySharing.Size = new System.Drawing.Size( 274, 24 );
            chkEnableOccupancySharing.TabIndex = 1;
            chkEnableOccupancySharing.WidgetStatus = BorderStatus.Valid;
            chkEnableOccupancySharing.CheckChangedEvent += OccupancySharingEnabledValueChanged;
            // 
            // lblComboboxLabel
            //
            lblComboboxLabel.AutoSize = true;
            lblComboboxLabel.BackColor = System.Drawing.Color.FromArgb( 255, 255, 255 );
            lblComboboxLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            lblComboboxLabel.Font = new System.Drawing.Font( "Verdana", 8F );
            lblComboboxLabel.ForeColor = System.Drawing.Color.FromArgb( 75, 75, 75 );
            lblComboboxLabel.Location = new System.Drawing.Point( 3, 30 );
            lblComboboxLabel.Name = "lblGroupLightBehavior";
            lblComboboxLabel.Size = new System.Drawing.Size( 124, 30 );
            lblComboboxLabel.TabIndex = 2;
            lblComboboxLabel.Text = "Light level to use:";
            lblComboboxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboGroupLightBehavior
            // 
            cboGroupLightBehavior.BackColor = System.Drawing.Color.White;
            cboGroupLightBehavior.Dock = System.Windows.Forms.DockStyle.Fill;
            cboGroupLightBehavior.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboGroupLightBehavior.Font = new System.Drawing.Font( "Verdana", 8F );
            cboGroupLightBehavior.ForeColor = System.Drawing.Color.FromArgb( 25, 25, 25 );
            cboGroupLightBehavior.FormattingEnabled = true;
            cboGroupLightBehavior.Location = new System.Drawing.Point( 133, 33 );
            cboGroupLightBehavior.Name = "cboGroupLightBehavior";
            cboGroupLightBehavior.Size = new System.Drawing.Size( 144, 21 );
            cboGroupLightBehavior.TabIndex = 3;
            cboGroupLightBehavior.WidgetStatus = BorderStatus.Valid;
            cboGroupLightBehavior.SelectedIndexChanged += GroupLightBehaviorValueChanged;
            // 
            // ZentevikOsGlbControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF( 6f, 13f );
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add( tlpMain );
            Name = "ZentevikOsGlbControl";
            Size = new System.Drawing.Size( 301, 76 );
            tlpMain.ResumeLayout( false );
            tlpMain.PerformLayout();
            ResumeLayout( false );
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private ZentevikCheckBox chkEnableOccupancySharing;
        private ZentevikComboBox cboGroupLightBehavior;
    }
}
// COVERAGE EXCLUSIONS_END
