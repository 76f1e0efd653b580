/*
 * Help dialog that shows a resource-loaded schedule help text in a stretching label, with one
 * Close button that returns OK and also answers the Enter and Escape keys.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LordeMex;
using static LordeMex.ColorScheme;

namespace MultiOne.Features.View
{
    internal class ZentevikCloDualChannelSelectScheduleHelp : Form
    {
        private ZentevikButton closeButton;
        private ZentevikLabel scheduleHelpLabel;

        public ZentevikCloDualChannelSelectScheduleHelp()
        {
            BackColor = GeneralColors.BackgroundColor1;
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Each child control is disposed before the form itself.
            foreach (Control control in Controls)
            {
                control.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ZentevikCloSelectScheduleHelp));
            this.closeButton = new ZentevikButton();
            this.scheduleHelpLabel = new ZentevikLabel();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.closeButton.BorderColor = Color.Transparent;
            this.closeButton.DialogResult = DialogResult.OK;
            this.closeButton.FocusRectangleEnabled = true;
            this.closeButton.Font = new Font("Verdana", 8F);
            this.closeButton.ImageBorderColor = Color.Chocolate;
            this.closeButton.ImageBorderEnabled = true;
            this.closeButton.ImageDropShadow = true;
            this.closeButton.ImageFocused = null;
            this.closeButton.ImageInactive = null;
            this.closeButton.ImageMouseOver = null;
            this.closeButton.ImageNormal = null;
            this.closeButton.ImagePressed = null;
            this.closeButton.InnerBorderColor = Color.LightGray;
            this.closeButton.InnerBorderColor_Focus = Color.LightBlue;
            this.closeButton.InnerBorderColor_MouseOver = Color.Gold;
            this.closeButton.Location = new Point(369, 325);
            this.closeButton.Name = "closeButton";
            this.closeButton.OffsetPressedContent = true;
            this.closeButton.Pressed = false;
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.StretchImage = false;
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "Close";
            this.closeButton.TextDropShadow = false;
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // scheduleHelpLabel
            // 
            this.scheduleHelpLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.scheduleHelpLabel.BackColor = Color.FromArgb(255, 255, 255);
            this.scheduleHelpLabel.Font = new Font("Verdana", 8F);
            this.scheduleHelpLabel.ForeColor = Color.FromArgb(75, 75, 75);
            this.scheduleHelpLabel.Location = new Point(12, 12);
            this.scheduleHelpLabel.Name = "scheduleHelpLabel";
            this.scheduleHelpLabel.Size = new Size(432, 299);
            this.scheduleHelpLabel.TabIndex = 6;
            this.scheduleHelpLabel.Text = resources.GetString("scheduleHelpLabel.Text");
            this.scheduleHelpLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ZentevikCloSelectScheduleHelp
            // 
            this.AcceptButton = this.closeButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(456, 360);
            this.Controls.Add(this.scheduleHelpLabel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZentevikCloSelectScheduleHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New CLO schedule help";
            this.ResumeLayout(false);
        }
    }
}
