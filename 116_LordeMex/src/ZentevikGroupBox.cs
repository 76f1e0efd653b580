using System;
using System.Drawing;
using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// This class provides a specific GroupBox for the ZENTEVIK applications.
    /// </summary>
    public class ZentevikGroupBox : GroupBox, IWidgetStatus
    {
        private BorderStatus _borderStatus = BorderStatus.Valid;

        /// <summary>
        /// Constructor
        /// </summary>
        public ZentevikGroupBox()
        {
            Name = "zentevikGroupBox";
            TabStop = false;

            // All drawing is done in this Paint handler, not in an OnPaint override.
            Paint += OnZentevikGroupBoxPaint;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the font type and size.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof (Font), "Verdana")]
        [System.ComponentModel.Description("Font")]
        [System.ComponentModel.Category("Appearance")]
        public override Font Font
        {
            get
            {
                CheckDisposedStatus();
                return ColorScheme.ZentevikGroupsBoxColors.Font;
            }
            // The assigned Font is ignored and the scheme font is kept. The caller keeps ownership
            // of the Font it passes here.
            set { }
        }

        /// <summary>
        /// Gets or sets the spatial dimensions of the specified control.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                CheckDisposedStatus();
                // Only the getter is overridden, so reads always return the scheme colour whatever
                // was assigned.
                return ColorScheme.GeneralColors.BackgroundColor1;
            } 
        }

        /// <summary>
        /// Gets or sets the foreground color.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                CheckDisposedStatus();
                return ColorScheme.GeneralColors.TextColor;
            } 
        }
        #endregion

        #region Implementation of IWidgetStatus
        /// <summary>
        /// Gets or sets the widget status
        /// </summary>
        public BorderStatus WidgetStatus
        {
            get
            {
                CheckDisposedStatus();
                return _borderStatus;
            }
            set
            {
                CheckDisposedStatus();
                if (_borderStatus != value)
                {
                    _borderStatus = value;
                    Invalidate();
                }
            }
        }

        #endregion

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // A resize or layout change repaints the whole box, so the border follows the new
            // size.
            Invalidate();
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        private void OnZentevikGroupBoxPaint(object sender, PaintEventArgs e)
        {
            var graphics = e.Graphics;
            // Clearing the surface wipes what the base GroupBox drew, so only the caption and
            // status border below remain.
            graphics.Clear(ColorScheme.ZentevikGroupsBoxColors.BackColor);
            
            var box = (GroupBox)sender;
            using (var brush = new SolidBrush(ColorScheme.ZentevikGroupsBoxColors.ForeColor))
            {
                // The caption is drawn at the top-left corner in the scheme font returned by Font.
                graphics.DrawString(box.Text, box.Font, brush, 0, 0);    
            }

            // The border is drawn last so it sits on top of the caption.
            WidgetStatusUtility.DrawBorder(graphics, ClientRectangle, _borderStatus);
        }

    }
}
