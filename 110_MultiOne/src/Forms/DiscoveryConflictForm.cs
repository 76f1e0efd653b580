/*
 * Shows a modal dialog that asks how to handle devices found uncommissioned or sharing a short
 * address. Continue stays disabled until a radio button's check changes. Clicking Continue stores
 * the choice in CommissioningChoice, and the button's DialogResult closes the dialog with OK.
 * Cancel closes it with Cancel.
 */
namespace MultiOne.Forms
{
    using System;
    using System.Windows.Forms;
    using LordeMex;
# nullable enable

    internal class DiscoveryConflictForm : Form
    {
        private ZentevikRadioButton radCommissionAll;
        private ZentevikRadioButton radCommissionUncommissioned;
        private ZentevikButton btnCancel;
        private ZentevikButton btnContinue;

        #region Constructors

        internal DiscoveryConflictForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set only by ContinueButtonClicked, so after Cancel it keeps the enum's default value.
        /// </summary>
        internal CommissioningChoice CommissioningChoice { get; private set; }

        #endregion

        #region Methods

        #region Event handling

        private void RadioButtonCheckChanged(object sender, EventArgs e)
        {
            // Neither radio button starts checked, so this keeps Continue from reaching the
            // exception branch through a click.
            this.btnContinue.Enabled = true;
        }

        private void ContinueButtonClicked(object sender, EventArgs e)
        {
            if (this.radCommissionAll.Checked)
            {
                this.CommissioningChoice = CommissioningChoice.CommissionAll;
            }
            else
            {
                if (this.radCommissionUncommissioned.Checked)
                {
                    this.CommissioningChoice = CommissioningChoice.CommissionUncommissioned;
                }
                else
                {
                    throw new InvalidOperationException("No radio button was checked.");
                }
            }
        }

        /// <summary>
        /// Makes the wide caption label act as part of the radio button beside it.
        /// </summary>
        private void lblCommissionAll_Click(object sender, EventArgs e)
        {
            this.radCommissionAll.Checked = true;
        }

        private void lblCommissionUncommissioned_Click(object sender, EventArgs e)
        {
            this.radCommissionUncommissioned.Checked = true;
        }

        #endregion

        /// <summary>
        /// Continue starts disabled and is the AcceptButton, so Enter does nothing until a choice
        /// is made.
        /// </summary>
        private void InitializeComponent()
        {
            this.radCommissionAll = new ZentevikRadioButton();
            this.radCommissionUncommissioned = new ZentevikRadioButton();
            this.btnCancel = new ZentevikButton();
            this.btnContinue = new ZentevikButton();

            ZentevikLabel lblSituationOccurred = new();
            ZentevikLabel lblFoundUncommissioned = new();
            ZentevikLabel lblFoundDuplicateShortAddresses = new();
            ZentevikLabel lblHowContinue = new();
            ZentevikLabel lblCommissionAll = new();
            ZentevikLabel lblCommissionUncommissioned = new();
            ZentevikLabel lblWarning = new();

            this.SuspendLayout();

            //
            // zentevikLabel1
            //

            lblSituationOccurred.AutoSize = true;
            lblSituationOccurred.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblSituationOccurred.Font = new System.Drawing.Font("Verdana", 8F);
            lblSituationOccurred.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblSituationOccurred.Location = new System.Drawing.Point(12, 9);
            lblSituationOccurred.Name = "zentevikLabel1";
            lblSituationOccurred.Size = new System.Drawing.Size(193, 13);
            lblSituationOccurred.TabIndex = 0;
            lblSituationOccurred.Text = "The following situation occurred:";
            lblSituationOccurred.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // zentevikLabel2
            //

            lblFoundUncommissioned.AutoSize = true;
            lblFoundUncommissioned.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblFoundUncommissioned.Font = new System.Drawing.Font("Verdana", 8F);
            lblFoundUncommissioned.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblFoundUncommissioned.Location = new System.Drawing.Point(29, 31);
            lblFoundUncommissioned.Name = "zentevikLabel2";
            lblFoundUncommissioned.Size = new System.Drawing.Size(307, 13);
            lblFoundUncommissioned.TabIndex = 1;
            lblFoundUncommissioned.Text = "- One or more uncommissioned devices were found.";
            lblFoundUncommissioned.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // zentevikLabel3
            //
            lblFoundDuplicateShortAddresses.AutoSize = true;
            lblFoundDuplicateShortAddresses.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblFoundDuplicateShortAddresses.Font = new System.Drawing.Font("Verdana", 8F);
            lblFoundDuplicateShortAddresses.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblFoundDuplicateShortAddresses.Location = new System.Drawing.Point(29, 47);
            lblFoundDuplicateShortAddresses.Name = "zentevikLabel3";
            lblFoundDuplicateShortAddresses.Size = new System.Drawing.Size(379, 13);
            lblFoundDuplicateShortAddresses.TabIndex = 2;
            lblFoundDuplicateShortAddresses.Text = "- Multiple devices were found that share the same short address.";
            lblFoundDuplicateShortAddresses.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // zentevikLabel4
            //

            lblHowContinue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblHowContinue.Font = new System.Drawing.Font("Verdana", 8F);
            lblHowContinue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblHowContinue.Location = new System.Drawing.Point(12, 83);
            lblHowContinue.Name = "zentevikLabel4";
            lblHowContinue.Size = new System.Drawing.Size(402, 34);
            lblHowContinue.TabIndex = 3;
            lblHowContinue.Text = "How do you want to continue? Click cancel to accept the network in its current state.";
            lblHowContinue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // zentevikLabel5
            //

            lblWarning.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblWarning.Font = new System.Drawing.Font("Verdana", 8F);
            lblWarning.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblWarning.Location = new System.Drawing.Point(12, 192);
            lblWarning.Name = "zentevikLabel5";
            lblWarning.Size = new System.Drawing.Size(402, 34);
            lblWarning.TabIndex = 5;
            lblWarning.Text = "Warning: by clicking continue, the random addresses of all devices in the network will be changed.";
            lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // lblCommissionAll
            //

            lblCommissionAll.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCommissionAll.Font = new System.Drawing.Font("Verdana", 8F);
            lblCommissionAll.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCommissionAll.Location = new System.Drawing.Point(52, 119);
            lblCommissionAll.Name = "lblCommissionAll";
            lblCommissionAll.Size = new System.Drawing.Size(381, 34);
            lblCommissionAll.TabIndex = 6;
            lblCommissionAll.Text = "Commission the uncommissioned devices and recommission the devices that share the same short address";
            lblCommissionAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblCommissionAll.Click += new System.EventHandler(this.lblCommissionAll_Click);

            //
            // lblCommissionUncommissioned
            //
            lblCommissionUncommissioned.AutoSize = true;
            lblCommissionUncommissioned.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblCommissionUncommissioned.Font = new System.Drawing.Font("Verdana", 8F);
            lblCommissionUncommissioned.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblCommissionUncommissioned.Location = new System.Drawing.Point(52, 155);
            lblCommissionUncommissioned.Name = "lblCommissionUncommissioned";
            lblCommissionUncommissioned.Size = new System.Drawing.Size(273, 13);
            lblCommissionUncommissioned.TabIndex = 7;
            lblCommissionUncommissioned.Text = "Commission the uncommissioned devices only";
            lblCommissionUncommissioned.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblCommissionUncommissioned.Click += new System.EventHandler(this.lblCommissionUncommissioned_Click);

            //
            // radCommissionAll
            // 
            this.radCommissionAll.Checked = false;
            this.radCommissionAll.ChildTag = null;
            this.radCommissionAll.Font = new System.Drawing.Font("Verdana", 8F);
            this.radCommissionAll.LabelText = "";
            this.radCommissionAll.Location = new System.Drawing.Point(32, 121);
            this.radCommissionAll.Name = "radCommissionAll";
            this.radCommissionAll.ParentTag = null;
            this.radCommissionAll.Size = new System.Drawing.Size(25, 20);
            this.radCommissionAll.TabIndex = 1;
            this.radCommissionAll.WidgetStatus = LordeMex.BorderStatus.Normal;
            this.radCommissionAll.CheckChangedEvent += new System.EventHandler(this.RadioButtonCheckChanged);

            // 
            // radCommissionUncommissioned
            // 
            this.radCommissionUncommissioned.Checked = false;
            this.radCommissionUncommissioned.ChildTag = null;
            this.radCommissionUncommissioned.Font = new System.Drawing.Font("Verdana", 8F);
            this.radCommissionUncommissioned.LabelText = "";
            this.radCommissionUncommissioned.Location = new System.Drawing.Point(32, 152);
            this.radCommissionUncommissioned.Name = "radCommissionUncommissioned";
            this.radCommissionUncommissioned.ParentTag = null;
            this.radCommissionUncommissioned.Size = new System.Drawing.Size(25, 20);
            this.radCommissionUncommissioned.TabIndex = 2;
            this.radCommissionUncommissioned.WidgetStatus = LordeMex.BorderStatus.Normal;
            this.radCommissionUncommissioned.CheckChangedEvent += new System.EventHandler(this.RadioButtonCheckChanged);

            //
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FocusRectangleEnabled = true;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnCancel.Image = null;
            this.btnCancel.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnCancel.ImageBorderEnabled = true;
            this.btnCancel.ImageDropShadow = true;
            this.btnCancel.ImageFocused = null;
            this.btnCancel.ImageInactive = null;
            this.btnCancel.ImageMouseOver = null;
            this.btnCancel.ImageNormal = null;
            this.btnCancel.ImagePressed = null;
            this.btnCancel.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnCancel.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnCancel.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnCancel.Location = new System.Drawing.Point(358, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OffsetPressedContent = true;
            this.btnCancel.Pressed = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.StretchImage = false;
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextDropShadow = false;
            this.btnCancel.UseVisualStyleBackColor = true;

            //
            // btnContinue
            // 
            this.btnContinue.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnContinue.BorderColor = System.Drawing.Color.Transparent;
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.Enabled = false;
            this.btnContinue.FocusRectangleEnabled = true;
            this.btnContinue.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnContinue.Image = null;
            this.btnContinue.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnContinue.ImageBorderEnabled = true;
            this.btnContinue.ImageDropShadow = true;
            this.btnContinue.ImageFocused = null;
            this.btnContinue.ImageInactive = null;
            this.btnContinue.ImageMouseOver = null;
            this.btnContinue.ImageNormal = null;
            this.btnContinue.ImagePressed = null;
            this.btnContinue.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnContinue.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnContinue.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnContinue.Location = new System.Drawing.Point(277, 244);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.OffsetPressedContent = true;
            this.btnContinue.Pressed = false;
            this.btnContinue.Size = new System.Drawing.Size(75, 23);
            this.btnContinue.StretchImage = false;
            this.btnContinue.TabIndex = 3;
            this.btnContinue.Text = "Continue";
            this.btnContinue.TextDropShadow = false;
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.ContinueButtonClicked);

            // 
            // DiscoveryConflictForm
            // 
            this.AcceptButton = this.btnContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(445, 279);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(lblCommissionUncommissioned);
            this.Controls.Add(lblCommissionAll);
            this.Controls.Add(lblWarning);
            this.Controls.Add(this.radCommissionUncommissioned);
            this.Controls.Add(this.radCommissionAll);
            this.Controls.Add(lblHowContinue);
            this.Controls.Add(lblFoundDuplicateShortAddresses);
            this.Controls.Add(lblFoundUncommissioned);
            this.Controls.Add(lblSituationOccurred);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DiscoveryConflictForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Uncommissioned devices and duplicate short addresses";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #nullable restore
}
