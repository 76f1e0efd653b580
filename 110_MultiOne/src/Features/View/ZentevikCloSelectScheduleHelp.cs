/*
 * Shows a fixed help text, read from the form's resources, above one Close button. That button is
 * both AcceptButton and CancelButton, so Enter or Escape presses it, and its DialogResult.OK
 * closes the window. The constructor sets the background colour and then builds the controls.
 */
namespace MultiOne.Features.View
{
    using System.Drawing;
    using System.Windows.Forms;


    using LordeMex;

    /// <summary>Form that shows help on selecting a new CLO schedule.</summary>
    internal class ZentevikCloSelectScheduleHelp : Form
    {
        #region Attributes (private)

        /// <summary>Zentevik OK button used to close the form.</summary>
        private ZentevikButton closeButton;

        /// <summary>Zentevik label with content.</summary>
        private ZentevikLabel scheduleHelpLabel;

        #endregion Attributes

        #region Constructors

        /// <summary>
        ///  Constructor for this help form.
        /// </summary>
        public ZentevikCloSelectScheduleHelp()
        {
            // InitializeComponent never sets the form's BackColor, so this colour stays, while the
            // label paints its own white background.
            this.BackColor = ColorScheme.GeneralColors.BackgroundColor1;
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods (protected)
        /// <summary>Removes the controls. After removing the controls all resources used by the Components are released.</summary>
        /// <param name="disposing">Indication whether the controls should be removed or not.</param>
        protected override void Dispose(bool disposing)
        {
            // Each child control is disposed here whatever the value of disposing, before the base
            // Form cleanup runs.
            foreach (Control control in this.Controls)
            {
                control.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Methods (protected)

        #region Methods (private)
        /// <summary>
        /// The label text comes from the resource key scheduleHelpLabel.Text rather than a literal.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentevikCloSelectScheduleHelp));
            this.closeButton = new LordeMex.ZentevikButton();
            this.scheduleHelpLabel = new LordeMex.ZentevikLabel();
            this.SuspendLayout();
            //
            // closeButton
            //
            this.closeButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.closeButton.BorderColor = System.Drawing.Color.Transparent;
            this.closeButton.DialogResult = DialogResult.OK;
            this.closeButton.FocusRectangleEnabled = true;
            this.closeButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.closeButton.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.closeButton.ImageBorderEnabled = true;
            this.closeButton.ImageDropShadow = true;
            this.closeButton.ImageFocused = null;
            this.closeButton.ImageInactive = null;
            this.closeButton.ImageMouseOver = null;
            this.closeButton.ImageNormal = null;
            this.closeButton.ImagePressed = null;
            this.closeButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.closeButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.closeButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.closeButton.Location = new System.Drawing.Point(369, 325);
            this.closeButton.Name = "closeButton";
            this.closeButton.OffsetPressedContent = true;
            this.closeButton.Pressed = false;
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.StretchImage = false;
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "Close";
            this.closeButton.TextDropShadow = false;
            this.closeButton.UseVisualStyleBackColor = true;
            //
            // scheduleHelpLabel
            //
            this.scheduleHelpLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.scheduleHelpLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.scheduleHelpLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.scheduleHelpLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.scheduleHelpLabel.Location = new System.Drawing.Point(12, 12);
            this.scheduleHelpLabel.Name = "scheduleHelpLabel";
            this.scheduleHelpLabel.Size = new System.Drawing.Size(432, 299);
            this.scheduleHelpLabel.TabIndex = 6;
            this.scheduleHelpLabel.Text = resources.GetString("scheduleHelpLabel.Text");
            this.scheduleHelpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ZentevikCloSelectScheduleHelp
            // 
            this.AcceptButton = this.closeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(456, 360);
            this.Controls.Add(this.scheduleHelpLabel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZentevikCloSelectScheduleHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New CLO schedule help";
            this.ResumeLayout(false);
        }
        #endregion Methods (private)
    }
}
