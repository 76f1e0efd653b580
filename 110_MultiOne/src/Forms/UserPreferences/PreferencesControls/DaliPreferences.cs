/*
 * Shows the DALI scan method as a two-option drop-down with an explanation label, plus a
 * save-configuration check box, and exposes both as properties with change events. The combo box
 * is bound to int/string pairs, so its selected value is the enum's int and its index is the
 * position in that list. Any selection change, whether made by the user or through the ScanMethod
 * setter, raises ScanMethodChanged and then refreshes the explanation text.
 */
namespace MultiOne.Forms.UserPreferences.PreferencesControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using LordeMex;

    using Utility;

    internal class DaliPreferences : UserControl
    {
        private ZentevikLabel lblScanMethodExplanation;
        private ComboBox cboScanMethod;
        private Label label1;
        private ZentevikCheckBox chkSaveDaliConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DaliPreferences"/> class.
        /// </summary>
        internal DaliPreferences()
        {
            // The order matters here. The combo box must exist and be bound before
            // UpdateScanMethodExplanation runs, because it unboxes SelectedValue to ScanMethod,
            // and that throws while SelectedValue is still null.
            InitializeComponent();
            InitializeScanMethodComboBox();
            UpdateScanMethodExplanation();
        }

        /// <summary>
        /// Occurs when the scan method changes.
        /// </summary>
        internal event EventHandler ScanMethodChanged;

        internal event EventHandler SaveDaliConfigurationChanged;

        /// <summary>
        /// Gets or sets the scan method.
        /// </summary>
        /// <value>
        /// The scan method.
        /// </value>
        internal ScanMethod ScanMethod
        {
            get
            {
                CheckDisposedStatus();
                // SelectedValue is the Key of the selected pair, the boxed int of the enum, so the
                // cast gives the enum back.
                return (ScanMethod)cboScanMethod.SelectedValue;
            }
            
            set
            {
                CheckDisposedStatus();
                // The enum value is used directly as the list index. This picks the right item
                // only while the options are added in the order of their numeric values, and an
                // index outside the list makes SelectedIndex throw.
                Threading.ExecuteAction(() => cboScanMethod.SelectedIndex = (int)value, this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [save dali configuration].
        /// </summary>
        /// <value>
        /// <c>true</c> if [save dali configuration]; otherwise, <c>false</c>.
        /// </value>
        internal bool SaveDaliConfiguration
        {
            get
            {
                CheckDisposedStatus();
                return chkSaveDaliConfiguration.Checked;
            }

            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => chkSaveDaliConfiguration.Checked = value, this);
            }
        }

        /// <summary>
        /// Throws a <see cref="ObjectDisposedException"/> if <see cref="Control.IsDisposed"/> is true.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Initializes the scan method combo box.
        /// </summary>
        private void InitializeScanMethodComboBox()
        {
            var scanOptions = new List<KeyValuePair<int, string>>();
            scanOptions.Add(new KeyValuePair<int, string>((int)ScanMethod.ByShortAddress, Strings.ScanMethodByShortAddress));
            scanOptions.Add(new KeyValuePair<int, string>((int)ScanMethod.ByRandomAddress, Strings.ScanMethodByRandomAddress));
            // Key becomes the SelectedValue read by the ScanMethod getter and by
            // UpdateScanMethodExplanation, and Value is the text shown.
            cboScanMethod.ValueMember = "Key";
            cboScanMethod.DisplayMember = "Value";
            cboScanMethod.DataSource = scanOptions;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cboScanMethod control.
        /// Invokes the <see cref="ScanMethodChanged"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CboScanMethodSelectedIndexChanged(object sender, EventArgs e)
        {
            // Listeners are notified first and the label is updated afterwards. This path also
            // runs when the ScanMethod setter changes the index.
            if (ScanMethodChanged != null)
            {
                ScanMethodChanged(this, new EventArgs());
            }

            UpdateScanMethodExplanation();
        }

        private void CheckboxSaveDaliConfigurationChanged(object sender, EventArgs e)
        {
            if (SaveDaliConfigurationChanged != null)
            {
                SaveDaliConfigurationChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Updates the scan method explanation.
        /// </summary>
        private void UpdateScanMethodExplanation()
        {
            switch ((ScanMethod)cboScanMethod.SelectedValue)
            {
                case ScanMethod.ByShortAddress:
                    lblScanMethodExplanation.Text = Strings.ScanMethodByShortAddressExplanation;
                    return;
                case ScanMethod.ByRandomAddress:
                    lblScanMethodExplanation.Text = Strings.ScanMethodByRandomAddressExplanation;
                    return;
                // Any value other than the two listed options clears the label instead of
                // throwing.
                default:
                    lblScanMethodExplanation.Text = string.Empty;
                    return;
            }
        }

        /// <summary>
        /// The caption label lblScanMethod is a local variable, so only the Controls collection
        /// holds it. label1 is a 2-pixel strip whose fore and back colours match, anchored left and
        /// right so it stretches as a separator line.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblScanMethodExplanation = new LordeMex.ZentevikLabel();
            this.cboScanMethod = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkSaveDaliConfiguration = new LordeMex.ZentevikCheckBox();
            LordeMex.ZentevikLabel lblScanMethod = new LordeMex.ZentevikLabel();
            this.SuspendLayout();
            // 
            // lblScanMethod
            // 
            lblScanMethod.AutoSize = true;
            lblScanMethod.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblScanMethod.Font = new System.Drawing.Font("Verdana", 8F);
            lblScanMethod.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblScanMethod.Location = new System.Drawing.Point(0, 13);
            lblScanMethod.Name = "lblScanMethod";
            lblScanMethod.Size = new System.Drawing.Size(112, 13);
            lblScanMethod.TabIndex = 23;
            lblScanMethod.Text = "DALI scan method";
            lblScanMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblScanMethodExplanation
            // 
            this.lblScanMethodExplanation.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblScanMethodExplanation.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblScanMethodExplanation.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblScanMethodExplanation.Location = new System.Drawing.Point(0, 50);
            this.lblScanMethodExplanation.Name = "lblScanMethodExplanation";
            this.lblScanMethodExplanation.Size = new System.Drawing.Size(416, 56);
            this.lblScanMethodExplanation.TabIndex = 25;
            this.lblScanMethodExplanation.Text = "Scanning explanation placeholder";
            this.lblScanMethodExplanation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboScanMethod
            // 
            this.cboScanMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScanMethod.Font = new System.Drawing.Font("Verdana", 8F);
            this.cboScanMethod.FormattingEnabled = true;
            this.cboScanMethod.Location = new System.Drawing.Point(147, 10);
            this.cboScanMethod.Name = "cboScanMethod";
            this.cboScanMethod.Size = new System.Drawing.Size(260, 21);
            this.cboScanMethod.TabIndex = 1;
            this.cboScanMethod.SelectedIndexChanged += new System.EventHandler(this.CboScanMethodSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.ForeColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(0, 131);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(463, 2);
            this.label1.TabIndex = 26;
            // 
            // chkSaveDaliConfiguration
            // 
            this.chkSaveDaliConfiguration.Checked = false;
            this.chkSaveDaliConfiguration.ChildTag = null;
            this.chkSaveDaliConfiguration.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkSaveDaliConfiguration.LabelText = "Save DALI configuration";
            this.chkSaveDaliConfiguration.Location = new System.Drawing.Point(3, 164);
            this.chkSaveDaliConfiguration.Name = "chkSaveDaliConfiguration";
            this.chkSaveDaliConfiguration.ParentTag = null;
            this.chkSaveDaliConfiguration.Size = new System.Drawing.Size(176, 20);
            this.chkSaveDaliConfiguration.TabIndex = 27;
            this.chkSaveDaliConfiguration.WidgetStatus = LordeMex.BorderStatus.Normal;
            this.chkSaveDaliConfiguration.CheckChangedEvent += new System.EventHandler(this.CheckboxSaveDaliConfigurationChanged);
            // 
            // DaliPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkSaveDaliConfiguration);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboScanMethod);
            this.Controls.Add(this.lblScanMethodExplanation);
            this.Controls.Add(lblScanMethod);
            this.Name = "DaliPreferences";
            this.Size = new System.Drawing.Size(463, 295);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
