/*
 * Lays child controls out in a vertical stack that scrolls on hover instead of with scrollbars.
 * AddControl places each control at x MARGIN_X, stretched to the panel width less that margin,
 * just below the previous one. RemoveControl restacks from the top, and ClearControls empties the
 * stack. Two ScrollButton strips at the top and bottom appear only when the stack runs past that
 * edge. Hovering one sets _scrollDelta and starts a timer whose ticks shift every stacked control,
 * and leaving it stops the timer. RedrawScrollButton runs after each add, removal, clear, resize
 * and tick to update the buttons.
 */
#region Using Directives

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using FeatureGenerics;

#endregion

namespace LordeMex
{
    public class ZentevikScrollablePanel : UserControl
    {
        #region Private Fields

        /// <summary>
        /// MARGIN_X is the left inset of every stacked control and scroll button, and it is also
        /// subtracted from their widths. MARGIN_Y is the vertical gap between stacked controls.
        /// </summary>
        private const int MARGIN_X = 15;
        private const int MARGIN_Y = 1;
        /// <summary>
        /// Together these give a hover scroll speed of up to 4 pixels every 25 ms, about 160 pixels
        /// per second.
        /// </summary>
        private const int SCROLL_DELTA_PER_TICK = 4;
        private const int SCROLL_TIMER_INTERVAL = 25;
        private const int SCROLL_BUTTON_HEIGHT = 15;

        /// <summary>
        /// Holds the stacked controls in display order, kept apart from Controls, which also holds
        /// the two scroll buttons. First and Last here are the top and bottom of the stack.
        /// </summary>
        private readonly List<Control> _controls;
        private readonly Timer _scrollTimer;
        private readonly ScrollButton _scrollUpButton;
        private readonly ScrollButton _scrollDownButton;

        /// <summary>
        /// Signed pixels moved per timer tick. Positive shifts content down to reveal what is
        /// above, negative shifts it up, and zero means idle.
        /// </summary>
        private int _scrollDelta;

        #endregion

        #region Constructors

        public ZentevikScrollablePanel()
        {
            this.InitializeComponent();

            this._controls = new List<Control>();

            this._scrollTimer = new Timer();
            this._scrollTimer.Interval = SCROLL_TIMER_INTERVAL;
            this._scrollTimer.Tick += this.ScrollTimerOnTick;

            this._scrollUpButton = new ScrollButton(ScrollDirection.Up);
            // Buttons span the same horizontal range as stacked controls and stay hidden until
            // RedrawScrollButton finds content past an edge.
            this._scrollUpButton.Width = this.Width - MARGIN_X;
            this._scrollUpButton.Height = 15;
            this._scrollUpButton.Visible = false;
            this._scrollUpButton.Location = new Point(MARGIN_X, 0);
            this._scrollUpButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._scrollUpButton.MouseEnter += new System.EventHandler(this.ScrollUpButtonOnMouseEnter);
            this._scrollUpButton.MouseLeave += new System.EventHandler(this.ScrollUpButtonOnMouseLeave);
            this.Controls.Add(this._scrollUpButton);

            this._scrollDownButton = new ScrollButton(ScrollDirection.Down);
            this._scrollDownButton.Width = this.Width - MARGIN_X;
            this._scrollDownButton.Height = 15;
            this._scrollDownButton.Visible = false;
            // The bottom anchor keeps this button at the lower edge when the panel is resized.
            this._scrollDownButton.Location = new Point(MARGIN_X, this.Height - 15);
            this._scrollDownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._scrollDownButton.MouseEnter += new System.EventHandler(this.ScrollDownButtonOnMouseEnter);
            this._scrollDownButton.MouseLeave += this.ScrollDownButtonOnMouseLeave;
            this.Controls.Add(this._scrollDownButton);

            this.Load += (sender, args) =>
                        {
                            this.BackColor = ColorScheme.ZentevikScrollablePanelColors.Background;
                        };

            this.Resize += this.OnResize;
        }

        #endregion

        #region Public Methods

        public void AddControl(Control control)
        {
            // Each public method throws ObjectDisposedException once the panel is disposed.
            this.CheckDisposedStatus();

            control.Width = this.Width - MARGIN_X;

            // A new control goes one MARGIN_Y below the current bottom of the last one, which
            // includes any scroll offset. For example, a last bottom of 40 places the new control
            // at y 41.
            if (this._controls.Any())
            {
                Control lastControl = this._controls.Last();

                control.Location = new Point(MARGIN_X, lastControl.Bounds.Bottom + MARGIN_Y);
            }
            else
            {
                control.Location = new Point(MARGIN_X, 0);
            }

            control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._controls.Add(control);
            this.Controls.Add(control);

            this.RedrawScrollButton();
        }

        public void RemoveControl(Control control)
        {
            this.CheckDisposedStatus();

            this._controls.Remove(control);
            this.Controls.Remove(control);

            // Restacking starts again at y 0, so removing a control also discards the current
            // scroll position.
            this.ReorderControls();

            this.RedrawScrollButton();
        }

        public void ClearControls()
        {
            this.CheckDisposedStatus();

            // Hover scrolling is stopped before the list empties. The controls are taken off the
            // panel but not disposed here.
            this._scrollTimer.Stop();
            this._scrollDelta = 0;

            foreach (Control control in this._controls)
            {
                this.Controls.Remove(control);
            }

            this._controls.Clear();

            this.RedrawScrollButton();
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            this._scrollTimer.Tick -= this.ScrollTimerOnTick;
            this._scrollTimer.Dispose();

            this._controls.Clear();

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                throw new System.ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Lays the stack out from y 0 downward, each control one MARGIN_Y below the previous
        /// bottom, the same gap rule AddControl uses.
        /// </summary>
        private void ReorderControls()
        {
            int y = 0;

            foreach (Control control in this._controls)
            {
                control.Location = new Point(MARGIN_X, y);

                y = control.Bounds.Bottom + MARGIN_Y;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Leaving either button sets the delta to zero and stops the timer, so scrolling only
        /// happens while the pointer stays over a button.
        /// </summary>
        private void ScrollDownButtonOnMouseLeave(object sender, System.EventArgs eventArgs)
        {
            this._scrollDelta = 0;
            this._scrollTimer.Stop();
        }

        /// <summary>
        /// Hovering the lower button uses a negative delta, which moves the content up so controls
        /// below the visible area come into view.
        /// </summary>
        private void ScrollDownButtonOnMouseEnter(object sender, System.EventArgs eventArgs)
        {
            this._scrollDelta = -SCROLL_DELTA_PER_TICK;
            this._scrollTimer.Start();
        }

        private void ScrollUpButtonOnMouseLeave(object sender, System.EventArgs eventArgs)
        {
            this._scrollDelta = 0;
            this._scrollTimer.Stop();
        }

        private void ScrollUpButtonOnMouseEnter(object sender, System.EventArgs eventArgs)
        {
            this._scrollDelta = SCROLL_DELTA_PER_TICK;
            this._scrollTimer.Start();
        }

        /// <summary>
        /// Each tick shifts every stacked control by the same amount, clamped so the stack stops at
        /// its ends.
        /// </summary>
        private void ScrollTimerOnTick(object sender, System.EventArgs eventArgs)
        {
            if (this._scrollDelta == 0 || !this._controls.Any())
            {
                return;
            }

            // Down scrolling stops with the last bottom at Height, and up scrolling stops with the
            // first top at 0. For example, Height 100, last bottom 102 and delta -4 give Max(-4,
            // -2) = -2, leaving the last bottom exactly at 100.
            int actualDelta = this._scrollDelta < 0 ?
                                    System.Math.Max(this._scrollDelta, this.Height - this._controls.Last().Bounds.Bottom) :
                                    System.Math.Min(this._scrollDelta, 0 - this._controls.First().Bounds.Top);

            foreach (Control control in this._controls)
            {
                control.Location = new Point(control.Location.X, control.Location.Y + actualDelta);
            }

            // Rechecking after each step hides a button once its end is reached, and the timer
            // stops when neither button is needed.
            this.RedrawScrollButton();
        }

        private void OnResize(object sender, System.EventArgs eventArgs)
        {
            this.RedrawScrollButton();
        }

        /// <summary>
        /// The up button shows while the first control's top is above 0, and the down button while
        /// the last control's bottom is below Height. With no controls, both hide. When both are
        /// hidden, the delta is reset and the timer stopped.
        /// </summary>
        private void RedrawScrollButton()
        {
            bool shouldShowUpButton = false;
            bool shouldShowDownButton = false;

            if (this._controls.Any())
            {
                Control firstControl = this._controls.First();

                shouldShowUpButton = firstControl.Bounds.Top < 0;

                Control lastControl = this._controls.Last();

                shouldShowDownButton = lastControl.Bounds.Bottom > this.Height;
            }

            this._scrollUpButton.Visible = shouldShowUpButton;
            this._scrollDownButton.Visible = shouldShowDownButton;

            if (!shouldShowDownButton && !shouldShowUpButton)
            {
                this._scrollDelta = 0;
                this._scrollTimer.Stop();
            }
        }

        #endregion

        #region Component Designer Methods

        private void InitializeComponent()
        {
        }

        #endregion

        #region ScrollButton Nested Classes

        /// <summary>
        /// A Panel drawn as a flat strip with a border and a centered triangle arrow. _pressed is
        /// set while the pointer is over it, and each change repaints it in the active or inactive
        /// colors.
        /// </summary>
        private class ScrollButton : Panel
        {
            private readonly ScrollDirection _scrollDirection;

            private bool _pressed;

            public ScrollButton(ScrollDirection scrollDirection)
            {
                this._scrollDirection = scrollDirection;
                this._pressed = false;

                this.Paint += this.ScrollButtonPaint;
                this.MouseEnter += this.ScrollButtonMouseEnter;
                this.MouseLeave += this.ScrollButtonMouseLeave;
                this.Resize += this.OnResize;
            }

            private void OnResize(object sender, System.EventArgs eventArgs)
            {
                this.Invalidate();
            }

            private void ScrollButtonMouseEnter(object sender, System.EventArgs e)
            {
                this._pressed = true;
                this.Invalidate();
            }

            private void ScrollButtonMouseLeave(object sender, System.EventArgs e)
            {
                this._pressed = false;
                this.Invalidate();
            }

            private void ScrollButtonPaint(object sender, PaintEventArgs e)
            {
                Graphics g = e.Graphics;

                using (Brush brush = this._pressed ?
                          new SolidBrush(ColorScheme.ZentevikScrollablePanelColors.ScrollActiveBackground) :
                          new SolidBrush(ColorScheme.ZentevikScrollablePanelColors.ScrollInactiveBackground))
                {
                    g.FillRectangle(brush, 0, 0, this.Width, this.Height);
                }

                using (Pen pen = this._pressed ?
                                     new Pen(ColorScheme.ZentevikScrollablePanelColors.ScrollActiveBorder) :
                                     new Pen(ColorScheme.ZentevikScrollablePanelColors.ScrollInactiveBorder))
                {
                    // Width and Height minus one keep the right and bottom border lines inside the
                    // panel.
                    g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }

                // The arrow is an 8 by 8 pixel triangle around the center. The up variant puts its
                // apex 4 pixels above center, and the down variant puts it 4 pixels below.
                Point center = new Point(this.Width / 2, this.Height / 2);

                Point[] points = new Point[3];

                if (this._scrollDirection == ScrollDirection.Up)
                {
                    points[0] = new Point(center.X - 4, center.Y + 4);
                    points[1] = new Point(center.X, center.Y - 4);
                    points[2] = new Point(center.X + 4, center.Y + 4);
                }
                else
                {
                    points[0] = new Point(center.X - 4, center.Y - 4);
                    points[1] = new Point(center.X, center.Y + 4);
                    points[2] = new Point(center.X + 4, center.Y - 4);
                }

                using (Brush brush = this._pressed ?
                                         new SolidBrush(ColorScheme.ZentevikScrollablePanelColors.ScrollActiveForeground) :
                                         new SolidBrush(ColorScheme.ZentevikScrollablePanelColors.ScrollInactiveForeground))
                {
                    g.FillPolygon(brush, points);
                }
            }
        }

        #endregion
    }
}
