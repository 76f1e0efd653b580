/*
 * A 5×5-pixel marker control that is placed by its centre, highlights itself while the mouse rests
 * on it, and carries a GraphPointProperties plus references to two other marks. OnMouseHover and
 * OnMouseLeave set a shared hover flag and call Refresh. OnPaint then reads that flag together
 * with Properties.MoveDirection to pick the fill colour. Every public accessor throws
 * ObjectDisposedException once the control is disposed.
 */
namespace LordeMex
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class MarkControl : UserControl
    {
        /// <summary>
        /// Side length of the square mark and the control's Size set in InitializeComponent, so
        /// Center offsets are MarkSize/2 = 2 by integer division.
        /// </summary>
        private const int MarkSize = 5;

        private GraphPointProperties _graphPointProperties;
        private MarkControl          _yMovementLinkedMark;
        private MarkControl          _xMovementLinkedMark;
        private bool                 _mouseIsIn;

        public MarkControl()
        {
            InitializeComponent();
            BackColor = ColorScheme.ZentevikGraphControlColors.MarkColor;
            Properties = new GraphPointProperties();
        }

        public MarkControl(bool bVisible, Point pPoint)
        {
            InitializeComponent();
            BackColor = ColorScheme.ZentevikGraphControlColors.MarkColor;
            Visible = bVisible;
            Center = pPoint;
            Properties = new GraphPointProperties();
        }

        /// <summary>
        /// Reads and writes the same flag that mouse hover and leave set, so a value set here is
        /// replaced by the next such mouse event; setting it does not repaint.
        /// </summary>
        public bool Selected
        {
            get
            {
                CheckDisposedStatus();
                return _mouseIsIn;
            }
            set
            {
                CheckDisposedStatus();
                _mouseIsIn = value;
            }
        }

        public GraphPointProperties Properties
        {
            get
            {
                CheckDisposedStatus();
                return _graphPointProperties;
            }
            set
            {
                CheckDisposedStatus();
                _graphPointProperties = value;
            }
        }

        /// <summary>
        /// Only stored and returned here; this class does not move the linked marks itself.
        /// </summary>
        public MarkControl YMovementLinkedMark
        {
            get
            {
                CheckDisposedStatus();
                return _yMovementLinkedMark;
            }
            set
            {
                CheckDisposedStatus();
                _yMovementLinkedMark = value;
            }
        }

        public MarkControl XMovementLinkedMark
        {
            get
            {
                CheckDisposedStatus();
                return _xMovementLinkedMark;
            }
            set
            {
                CheckDisposedStatus();
                _xMovementLinkedMark = value;
            }
        }

        /// <summary>
        /// Integer division keeps the round trip exact: setting Center to (10, 10) puts Location at
        /// (8, 8), and the getter adds 2 back to give (10, 10).
        /// </summary>
        public Point Center
        {
            get
            {
                CheckDisposedStatus();
                return new Point(Location.X + MarkSize/2, Location.Y + MarkSize/2);
            }
            set
            {
                CheckDisposedStatus();
                Location = new(value.X - MarkSize / 2, value.Y - MarkSize / 2);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            _mouseIsIn = false;

            Refresh();
        }

        /// <summary>
        /// Hover fires only after the pointer rests on the mark, so the highlight appears after
        /// that delay rather than on entry.
        /// </summary>
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);

            _mouseIsIn = true;

            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Width-1 and Height-1 keep the right and bottom edges of the 1-pixel outline inside
            // the client area.
            var rect = new Rectangle(0, 0, Width - 1, Height - 1);

            // A mark whose MoveDirection is None never shows the selected colour, even under the
            // mouse.
            BackColor = _mouseIsIn && (Properties.MoveDirection != Direction.None) ? ColorScheme.ZentevikGraphControlColors.MarkSelectedColor : ColorScheme.ZentevikGraphControlColors.MarkColor;

            using (var g = CreateGraphics())
            {
                using var pen = new Pen(Color.Black);

                g.DrawRectangle(pen, rect);
            }
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // MarkControl
            // 
            BackColor = Color.Red;
            BorderStyle = BorderStyle.None;
            ForeColor = Color.White;
            Name = "MarkControl";
            Size = new Size(MarkSize, MarkSize);
            ResumeLayout(false);
        }
    }
}
