/*
 * Draws a radio-style outline and mark for the themed check box and keeps one selection per
 * parent. A left click, or CheckChangedEvent firing while this button is checked, clears Checked
 * on every other ZentevikRadioButton among the parent's controls. The constructor subscribes to
 * CheckChangedEvent, and Dispose removes that subscription.
 */
#region Using Directives

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace LordeMex
{
    /// <summary>
    /// Radio-style variant of the themed check box: it draws its own border and mark, and checking
    /// it unchecks every other ZentevikRadioButton that shares the same parent.
    /// </summary>
    public class ZentevikRadioButton : ZentevikCheckBox
    {
        public ZentevikRadioButton()
        {
            this.CheckChangedEvent += new System.EventHandler(this.OnCheckChangedEvent);
        }

        /// <summary>
        /// Each edge of the path bounds stops one pixel short of the corners. One-pixel stubs on
        /// the rows just inside the top and bottom edges then fill in, so the outline has clipped
        /// corners instead of a square box.
        /// </summary>
        protected override void PaintCheckBoxBorder(Graphics g, GraphicsPath path)
        {
            RectangleF bounds = path.GetBounds();

            using (Pen borderPen = new Pen(ColorScheme.GeneralColors.BackgroundColor3, 1f))
            {
                g.DrawLine(borderPen, bounds.Left, bounds.Top + 1, bounds.Left, bounds.Bottom - 1);
                g.DrawLine(borderPen, bounds.Right, bounds.Top + 1, bounds.Right, bounds.Bottom - 1);
                g.DrawLine(borderPen, bounds.Left + 1, bounds.Top, bounds.Right - 1, bounds.Top);
                g.DrawLine(borderPen, bounds.Left + 1, bounds.Bottom, bounds.Right - 1, bounds.Bottom);
                g.DrawLine(borderPen, bounds.Left, bounds.Top + 1, bounds.Left + 1, bounds.Top + 1);
                g.DrawLine(borderPen, bounds.Right, bounds.Top + 1, bounds.Right - 1, bounds.Top + 1);
                g.DrawLine(borderPen, bounds.Left, bounds.Bottom - 1, bounds.Left + 1, bounds.Bottom - 1);
                g.DrawLine(borderPen, bounds.Right, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
            }
        }

        /// <summary>
        /// Fills a 5 by 3 and a 3 by 5 rectangle that overlap as a cross, starting 2 and 3 pixels
        /// inside the bounds, so together they cover a 5 by 5 dot with its corners cut. Disabled
        /// buttons use the inactive theme color instead of ForeColor.
        /// </summary>
        protected override void PaintCheckItem(Graphics g, GraphicsPath path)
        {
            RectangleF bounds = path.GetBounds();

            Color drawColor = this.ForeColor;

            if (!this.Enabled)
            {
                drawColor = ColorScheme.ZentevikCheckBoxColors.InactiveForeColor;
            }

            using (SolidBrush drawBrush = new SolidBrush(drawColor))
            {
                g.FillRectangle(drawBrush, bounds.Left + 2, bounds.Top + 3, 5, 3);
                g.FillRectangle(drawBrush, bounds.Left + 3, bounds.Top + 2, 3, 5);
            }
        }

        /// <summary>
        /// This runs after the base click handling, so a left click always ends with this button
        /// checked. Clicking a button that is already checked does not clear it, and other mouse
        /// buttons change nothing here.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            this.Checked = true;
            this.Invalidate();
            this.UncheckOtherRadioButtons();
        }

        protected override void Dispose(bool disposing)
        {
            this.CheckChangedEvent -= new System.EventHandler(this.OnCheckChangedEvent);

            base.Dispose(disposing);
        }

        private void OnCheckChangedEvent(object sender, System.EventArgs eventArgs)
        {
            if (this.Checked)
            {
                this.UncheckOtherRadioButtons();
            }
        }

        /// <summary>
        /// Only siblings in the same parent's Controls are affected, and only ZentevikRadioButton
        /// instances. Without a parent, nothing is cleared.
        /// </summary>
        private void UncheckOtherRadioButtons()
        {
            if (this.Parent != null)
            {
                foreach (Control control in this.Parent.Controls)
                {
                    if (control is ZentevikRadioButton && control != this)
                    {
                        ((ZentevikRadioButton)control).Checked = false;
                    }
                }
            }
        }
    }
}
