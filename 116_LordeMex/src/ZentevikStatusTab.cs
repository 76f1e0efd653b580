namespace LordeMex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// One tab of ZentevikVerticalTabControl: the page's label with a coloured mark for its status,
    /// the action running on it, a modified marker and a progress bar (or a running marquee while
    /// the progress is unknown). The status message is its tooltip.
    /// </summary>
    public class ZentevikStatusTab : UserControl
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private readonly Timer _marqueeTimer = new Timer { Interval = 50 };
        private string _label = string.Empty;
        private TabStatus _status;
        private TabAction _action;
        private string _statusMessage = string.Empty;
        private bool _modified;
        private bool _active;
        private int _progress;
        private int _marqueePosition = -1;

        public enum TabStatus
        {
            Unknown,
            None = Unknown,
            Pending,
            InProgress,
            Success,
            Warning,
            Failed,
            Error = Failed
        }

        public enum TabAction
        {
            None,
            Read,
            Write,
            Verify,
            WriteAndVerify,
            Reset,
            Recover,
            Add,
            Remove
        }

        public ZentevikStatusTab()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Font = ColorScheme.ZentevikStatusTabColors.Font;
            _marqueeTimer.Tick += (sender, args) =>
            {
                _marqueePosition = (_marqueePosition + 5) % Math.Max(Width, 1);
                Invalidate();
            };
        }

        public string Label
        {
            get { return _label; }
            set { _label = value ?? string.Empty; Invalidate(); }
        }

        public TabStatus Status
        {
            get { return _status; }
            set { _status = value; Invalidate(); }
        }

        public TabAction Action
        {
            get { return _action; }
            set { _action = value; Invalidate(); }
        }

        public string StatusMessage
        {
            get { return _statusMessage; }
            set
            {
                _statusMessage = value ?? string.Empty;
                _toolTip.SetToolTip(this, _statusMessage);
            }
        }

        public bool Modified
        {
            get { return _modified; }
            set { _modified = value; Invalidate(); }
        }

        public bool Active
        {
            get { return _active; }
            set { _active = value; Invalidate(); }
        }

        /// <summary>Progress in percent (0 shows no bar).</summary>
        public int Progress
        {
            get { return _progress; }
            set { _progress = Math.Max(0, Math.Min(100, value)); Invalidate(); }
        }

        public void ProgressMarqueeStart()
        {
            _marqueePosition = 0;
            _marqueeTimer.Start();
        }

        public void ProgressMarqueeStop()
        {
            _marqueeTimer.Stop();
            _marqueePosition = -1;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Color back = _active ? ColorScheme.ZentevikStatusTabColors.ActiveBackground : ColorScheme.ZentevikStatusTabColors.InactiveBackground;
            Color fore = _active ? ColorScheme.ZentevikStatusTabColors.ActiveForeground : ColorScheme.ZentevikStatusTabColors.InactiveForeground;

            using (var backBrush = new SolidBrush(back))
            using (var statusBrush = new SolidBrush(StatusColor(_status)))
            using (var borderPen = new Pen(ColorScheme.ZentevikStatusTabColors.StatusBorder))
            {
                g.FillRectangle(backBrush, ClientRectangle);
                var mark = new Rectangle(4, (Height - 10) / 2, 10, 10);
                g.FillRectangle(statusBrush, mark);
                g.DrawRectangle(borderPen, mark);
            }

            string text = (_modified ? "* " : string.Empty) + _label + (_action != TabAction.None ? " (" + _action + ")" : string.Empty);
            TextRenderer.DrawText(g, text, Font, new Rectangle(18, 0, Width - 18, Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);

            using (var progressBrush = new SolidBrush(ColorScheme.ZentevikStatusTabColors.ProgressBarDark))
            {
                if (_marqueePosition >= 0)
                {
                    g.FillRectangle(progressBrush, _marqueePosition, Height - 3, Width / 5, 3);
                }
                else if (_progress > 0)
                {
                    g.FillRectangle(progressBrush, 0, Height - 3, Width * _progress / 100, 3);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _marqueeTimer.Dispose();
                _toolTip.Dispose();
            }

            base.Dispose(disposing);
        }

        private static Color StatusColor(TabStatus status)
        {
            switch (status)
            {
                case TabStatus.Pending:
                    return ColorScheme.ZentevikStatusTabColors.PendingStatus;
                case TabStatus.InProgress:
                    return ColorScheme.ZentevikStatusTabColors.InProgressStatus;
                case TabStatus.Success:
                    return ColorScheme.ZentevikStatusTabColors.SuccessStatus;
                case TabStatus.Warning:
                    return ColorScheme.ZentevikStatusTabColors.WarningStatus;
                case TabStatus.Failed:
                    return ColorScheme.ZentevikStatusTabColors.ErrorStatus;
                default:
                    return ColorScheme.ZentevikStatusTabColors.InactiveBackground;
            }
        }
    }
}
