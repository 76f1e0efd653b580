namespace LordeMex
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Plots a list of graph points on fixed axes and lets the user drag the points with the mouse
    /// within the bounds each point's properties give (direction, range, linked neighbours, snap
    /// distance, minimum distance between neighbours). Raises GraphChanged for every moved point.
    /// </summary>
    public class GraphControl : UserControl, IWidgetStatus
    {
        private const int MarginLeft = 40;
        private const int MarginRight = 12;
        private const int MarginTop = 10;
        private const int MarginBottom = 32;

        private readonly float _minX;
        private readonly float _minY;
        private float _maxX;
        private float _maxY;
        private readonly float _tickX;
        private readonly float _tickY;
        private readonly string _labelX;
        private readonly string _labelY;
        private readonly PlotStyle _plotStyle;
        private readonly bool _connectPoints;
        private readonly bool _colorBar;
        private readonly Color _darkColor;
        private readonly Color _brightColor;

        private readonly List<GraphPoint> _graphPoints = new List<GraphPoint>();
        private readonly List<MarkControl> _marks = new List<MarkControl>();
        private BorderStatus _borderStatus = BorderStatus.Valid;
        private float[] _yLines = new float[0];
        private bool _showXAxisValues = true;
        private int _dragIndex = -1;

        public GraphControl(float minX, float maxX, float minY, float maxY, float tickX, float tickY, string labelX, string labelY,
            PlotStyle plotStyle, bool connectPoints, bool colorBar, Color darkColor, Color brightColor)
        {
            _minX = minX;
            _maxX = maxX;
            _minY = minY;
            _maxY = maxY;
            _tickX = tickX;
            _tickY = tickY;
            _labelX = labelX;
            _labelY = labelY;
            _plotStyle = plotStyle;
            _connectPoints = connectPoints;
            _colorBar = colorBar;
            _darkColor = darkColor;
            _brightColor = brightColor;
            XEnabled = true;
            YEnabled = true;

            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = ColorScheme.ZentevikGraphControlColors.BackColor;
        }

        public event EventHandler<GraphChangedEventArgs> GraphChanged;

        /// <summary>Whether the user may move points along x (and y).</summary>
        public bool XEnabled { get; set; }

        public bool YEnabled { get; set; }

        /// <summary>Whether the axis range stays as given, or grows to show every point.</summary>
        public bool XFixed { get; set; }

        public bool YFixed { get; set; }

        /// <summary>The least distance along x between two neighbouring points.</summary>
        public float MinXDistance { get; set; }

        /// <summary>Moved points snap to multiples of these distances (0: no snapping).</summary>
        public float SnapDistanceX { get; set; }

        public float SnapDistanceY { get; set; }

        /// <summary>Whether the area under the line is filled up to the end of the x axis.</summary>
        public bool FillToEnd { get; set; }

        public float MaxX
        {
            get { return _maxX; }
            set { _maxX = value; UpdateMarks(); }
        }

        public bool ShowXAxisValues
        {
            get { return _showXAxisValues; }
            set { _showXAxisValues = value; Invalidate(); }
        }

        /// <summary>Levels drawn as constant horizontal lines.</summary>
        public float[] YLines
        {
            get { return _yLines; }
            set { _yLines = value ?? new float[0]; Invalidate(); }
        }

        public BorderStatus WidgetStatus
        {
            get { return _borderStatus; }
            set
            {
                if (_borderStatus != value)
                {
                    _borderStatus = value;
                    Invalidate();
                }
            }
        }

        /// <summary>A new point at the origin that may move anywhere on the axes.</summary>
        public GraphPoint DefaultGraphPoint
        {
            get
            {
                var point = new GraphPoint(_minX, _minY);
                point.Properties.MoveDirection = Direction.Both;
                point.Properties.LinkedXPoint = LinkedPoint.None;
                point.Properties.LinkedYPoint = LinkedPoint.None;
                point.Properties.MinX = _minX;
                point.Properties.MaxX = _maxX;
                point.Properties.MinY = _minY;
                point.Properties.MaxY = _maxY;
                return point;
            }
        }

        /// <summary>The points as they stand now (the list the control moves).</summary>
        public List<GraphPoint> GraphPoints
        {
            get { return _graphPoints; }
        }

        public void SetGraphPoints(List<GraphPoint> graphPoints)
        {
            _graphPoints.Clear();
            _graphPoints.AddRange(graphPoints);

            if (!XFixed && _graphPoints.Count > 0)
            {
                _maxX = Math.Max(_maxX, _graphPoints.Max(p => p.Value.X));
            }

            if (!YFixed && _graphPoints.Count > 0)
            {
                _maxY = Math.Max(_maxY, _graphPoints.Max(p => p.Value.Y));
            }

            foreach (MarkControl mark in _marks)
            {
                Controls.Remove(mark);
                mark.Dispose();
            }

            _marks.Clear();

            foreach (GraphPoint point in _graphPoints)
            {
                var mark = new MarkControl(point.Properties.MoveDirection != Direction.None, Point.Empty) { Properties = point.Properties };
                mark.MouseDown += MarkMouseDown;
                mark.MouseMove += MarkMouseMove;
                mark.MouseUp += MarkMouseUp;
                _marks.Add(mark);
                Controls.Add(mark);
            }

            UpdateMarks();
        }

        /// <summary>
        /// Moves a point toward a value as its properties and neighbours allow, moves the points
        /// linked to it along, and raises GraphChanged. Returns false when the point may not move.
        /// </summary>
        public bool MovePoint(int index, PointF value)
        {
            GraphPoint point = _graphPoints[index];
            GraphPointProperties properties = point.Properties;
            float x = point.Value.X;
            float y = point.Value.Y;

            if (properties.MoveDirection == Direction.None)
            {
                return false;
            }

            if (XEnabled && (properties.MoveDirection == Direction.Both || (properties.MoveDirection & Direction.LeftRight) != 0))
            {
                x = Clip(Snap(value.X, SnapDistanceX), Math.Max(properties.MinX, _minX), Math.Min(properties.MaxX, _maxX));

                if (index > 0)
                {
                    x = Math.Max(x, _graphPoints[index - 1].Value.X + MinXDistance);
                }

                if (index < _graphPoints.Count - 1)
                {
                    x = Math.Min(x, _graphPoints[index + 1].Value.X - MinXDistance);
                }
            }

            if (YEnabled && (properties.MoveDirection == Direction.Both || (properties.MoveDirection & Direction.UpDown) != 0))
            {
                y = Clip(Snap(value.Y, SnapDistanceY), Math.Max(properties.MinY, _minY), Math.Min(properties.MaxY, _maxY));
            }

            point.Value = new PointF(x, y);

            foreach (int linked in LinkedIndices(index, properties.LinkedXPoint))
            {
                _graphPoints[linked].Value = new PointF(x, _graphPoints[linked].Value.Y);
            }

            foreach (int linked in LinkedIndices(index, properties.LinkedYPoint))
            {
                _graphPoints[linked].Value = new PointF(_graphPoints[linked].Value.X, y);
            }

            UpdateMarks();
            GraphChanged?.Invoke(this, new GraphChangedEventArgs { PointIndex = index });
            return true;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateMarks();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle plot = PlotArea;
            if (plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }

            using (var gridBrush = new SolidBrush(ColorScheme.ZentevikGraphControlColors.GridBackColor))
            using (var gridPen = new Pen(ColorScheme.ZentevikGraphControlColors.GridColor))
            using (var axisPen = new Pen(ColorScheme.ZentevikGraphControlColors.AxisColor))
            using (var textBrush = new SolidBrush(ForeColor))
            {
                g.FillRectangle(gridBrush, plot);
                DrawTicks(g, gridPen, textBrush, plot);
                g.DrawRectangle(axisPen, plot);
                g.DrawString(_labelX ?? string.Empty, Font, textBrush, plot.Left, plot.Bottom + 16);
                g.DrawString(_labelY ?? string.Empty, Font, textBrush, 2, 0);
            }

            DrawCurve(g, plot);

            using (var constantPen = new Pen(ColorScheme.ZentevikGraphControlColors.ConstantLineColor) { DashStyle = DashStyle.Dash })
            {
                foreach (float level in _yLines)
                {
                    int y = ToScreen(new PointF(_minX, level)).Y;
                    g.DrawLine(constantPen, plot.Left, y, plot.Right, y);
                }
            }

            WidgetStatusUtility.DrawBorder(g, ClientRectangle, _borderStatus);
        }

        private Rectangle PlotArea
        {
            get { return new Rectangle(MarginLeft, MarginTop, Width - MarginLeft - MarginRight, Height - MarginTop - MarginBottom); }
        }

        private void DrawTicks(Graphics g, Pen gridPen, Brush textBrush, Rectangle plot)
        {
            if (_tickX > 0)
            {
                for (float x = _minX; x <= _maxX; x += _tickX)
                {
                    int sx = ToScreen(new PointF(x, _minY)).X;
                    g.DrawLine(gridPen, sx, plot.Top, sx, plot.Bottom);
                    if (_showXAxisValues)
                    {
                        g.DrawString(x.ToString(CultureInfo.CurrentCulture), Font, textBrush, sx - 6, plot.Bottom + 2);
                    }
                }
            }

            if (_tickY > 0)
            {
                for (float y = _minY; y <= _maxY; y += _tickY)
                {
                    int sy = ToScreen(new PointF(_minX, y)).Y;
                    g.DrawLine(gridPen, plot.Left, sy, plot.Right, sy);
                    g.DrawString(y.ToString(CultureInfo.CurrentCulture), Font, textBrush, 2, sy - 6);
                }
            }
        }

        private void DrawCurve(Graphics g, Rectangle plot)
        {
            if (_graphPoints.Count == 0)
            {
                return;
            }

            List<Point> points = _graphPoints.Select(p => ToScreen(p.Value)).ToList();
            if (FillToEnd)
            {
                points.Add(new Point(plot.Right, points[points.Count - 1].Y));
            }

            if (_colorBar && points.Count > 1)
            {
                var area = new List<Point>(points) { new Point(points[points.Count - 1].X, plot.Bottom), new Point(points[0].X, plot.Bottom) };
                using (var fill = new LinearGradientBrush(new Point(0, plot.Bottom + 1), new Point(0, plot.Top - 1), _darkColor, _brightColor))
                {
                    g.FillPolygon(fill, area.ToArray());
                }
            }

            using (var linePen = new Pen(ColorScheme.ZentevikGraphControlColors.LineColor, 2))
            {
                if (_plotStyle == PlotStyle.Bar)
                {
                    foreach (Point p in points)
                    {
                        g.DrawLine(linePen, p.X, plot.Bottom, p.X, p.Y);
                    }
                }
                else if ((_connectPoints || _plotStyle != PlotStyle.Dots) && points.Count > 1)
                {
                    g.DrawLines(linePen, points.ToArray());
                }
            }
        }

        private Point ToScreen(PointF value)
        {
            Rectangle plot = PlotArea;
            float spanX = _maxX - _minX == 0 ? 1 : _maxX - _minX;
            float spanY = _maxY - _minY == 0 ? 1 : _maxY - _minY;
            return new Point(
                plot.Left + (int)Math.Round((value.X - _minX) * plot.Width / spanX),
                plot.Bottom - (int)Math.Round((value.Y - _minY) * plot.Height / spanY));
        }

        private PointF ToValue(Point screen)
        {
            Rectangle plot = PlotArea;
            float width = plot.Width == 0 ? 1 : plot.Width;
            float height = plot.Height == 0 ? 1 : plot.Height;
            return new PointF(
                _minX + (screen.X - plot.Left) * (_maxX - _minX) / width,
                _minY + (plot.Bottom - screen.Y) * (_maxY - _minY) / height);
        }

        private void UpdateMarks()
        {
            for (int i = 0; i < _marks.Count && i < _graphPoints.Count; i++)
            {
                _marks[i].Center = ToScreen(_graphPoints[i].Value);
            }

            Invalidate();
        }

        private IEnumerable<int> LinkedIndices(int index, LinkedPoint link)
        {
            if ((link == LinkedPoint.PrevPoint || link == LinkedPoint.Both) && index > 0)
            {
                yield return index - 1;
            }

            if ((link == LinkedPoint.NextPoint || link == LinkedPoint.Both) && index < _graphPoints.Count - 1)
            {
                yield return index + 1;
            }
        }

        private static float Snap(float value, float distance)
        {
            return distance > 0 ? (float)Math.Round(value / distance) * distance : value;
        }

        private static float Clip(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        private void MarkMouseDown(object sender, MouseEventArgs e)
        {
            if (Enabled && e.Button == MouseButtons.Left)
            {
                _dragIndex = _marks.IndexOf((MarkControl)sender);
            }
        }

        private void MarkMouseMove(object sender, MouseEventArgs e)
        {
            if (_dragIndex >= 0)
            {
                var mark = (MarkControl)sender;
                MovePoint(_dragIndex, ToValue(new Point(mark.Left + e.X, mark.Top + e.Y)));
            }
        }

        private void MarkMouseUp(object sender, MouseEventArgs e)
        {
            _dragIndex = -1;
        }
    }
}
