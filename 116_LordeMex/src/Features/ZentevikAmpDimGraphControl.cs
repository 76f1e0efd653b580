/*
 * Shows and edits a four-point curve of light level against mains voltage inside a WinForms user
 * control. Values enter through the Values setter, which copies them, recomputes each point's drag
 * limits in UpdateBoundaries and repositions the points in PutValuesInGraph. Edits leave when the
 * GraphControl raises GraphChanged: the stop and start points are read back into _values, the
 * limits are recomputed and ValuesChanged is raised. The outer two points are pinned to the ends
 * of the voltage axis and only carry levels. Setup must run in order: the panel first, then the
 * graph, then the points, and the status decorator last, because it wraps the finished graph.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public class ZentevikAmpDimGraphControl : UserControl
    {
        #region Private fields

        /// <summary>
        /// In the parameterless constructor _minLevel and _stepSize stay 0 and the other bounds
        /// keep these initializers; the five-argument constructor overwrites all five.
        /// </summary>
        private readonly int _minLevel;
        private readonly int _maxLevel = 100;
        private readonly int _minVoltage = 70;
        private readonly int _maxVoltage = 277;
        /// <summary>
        /// Smallest voltage gap kept between the stop and start points. For example, with start at
        /// 200 V, a step of 5 and a max stop voltage of 277, the stop point's MaxX becomes 195.
        /// </summary>
        private readonly int _stepSize;

        /// <summary>
        /// Extra limits on the stop point (index 1) and the start point (index 2). Each setter
        /// stores its value and recomputes the boundaries.
        /// </summary>
        private int _minStopVoltage;
        private int _maxStopVoltage;
        private int _minStopLevel;
        private int _minStartVoltage;
        private int _maxStartVoltage;
        private int _minStartLevel;
        private GraphControl _graph;
        /// <summary>
        /// After InitGraphPoints this list holds four entries: 0 is the left end, 1 is stop, 2 is
        /// start and 3 is the right end. Other methods index these positions directly.
        /// </summary>
        private readonly List<GraphPoint> _graphPoints = new List<GraphPoint>();
        private bool _configuringAllowed = true;
        private readonly ZentevikStatusDecorator _graphDecorator;
        /// <summary>
        /// The getter hands out this same instance rather than a copy, and GraphChanged changes it
        /// in place. Only the setter copies its input.
        /// </summary>
        private AmpDimValues _values = new AmpDimValues();
        private Panel graphPanel;
        #endregion

        #region ctor

        /// <summary>
        /// This constructor does not call UpdateBoundaries, so limits are first applied when Values
        /// or one of the limit properties is assigned.
        /// </summary>
        public ZentevikAmpDimGraphControl()
        {
            InitializeComponent();
            InitGraph();
            InitGraphPoints();
            // Created after InitGraph because it takes the already built _graph.
            _graphDecorator = new ZentevikStatusDecorator(_graph);
        }

        public ZentevikAmpDimGraphControl(int minLevel, int maxLevel, int minVoltage, int maxVoltage, int stepSize)
        {
            _minLevel = minLevel;
            _maxLevel = maxLevel;
            _minVoltage = minVoltage;
            _maxVoltage = maxVoltage;
            _stepSize = stepSize;

            // The stop and start ranges begin as the full voltage range at the minimum level, so
            // the points can cover the whole axis until these ranges are narrowed.
            _minStopVoltage = _minVoltage;
            _maxStopVoltage = _maxVoltage;
            _minStartVoltage = _minVoltage;
            _maxStartVoltage = _maxVoltage;
            _minStopLevel = _minLevel;
            _minStartLevel = _minLevel;

            // The fields above must be set before InitGraph, which builds the axes from them.
            InitializeComponent();
            InitGraph();
            InitGraphPoints();
            UpdateBoundaries();
            _graphDecorator = new ZentevikStatusDecorator(_graph);
        }
        #endregion

        #region Public properties

        public event EventHandler ValuesChanged;

        public AmpDimValues Values
        {
            get
            {
                CheckDisposedStatus();
                return _values;
            }
            set
            {
                CheckDisposedStatus();
                // Assigning equal values does nothing. This setter never raises ValuesChanged;
                // only edits in the graph do.
                if (!AmpDimValues.IsEqual(_values, value))
                {
                    _values = new AmpDimValues(value);
                    // Limits are recomputed from the new values before the points are moved to
                    // them.
                    Threading.ExecuteAction(UpdateBoundaries, this);
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }
        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _configuringAllowed;
            }
            set
            {
                CheckDisposedStatus();
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    // ExecuteUpdates enables or disables the whole graph according to the new
                    // flag.
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }

        public BorderStatus ValuesStatus
        {
            get
            {
                CheckDisposedStatus();
                return _graph.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _graph.WidgetStatus = value; }, this);
            }
        }

        public string ValuesStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _graphDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _graphDecorator.StatusMessage = value; }, this);
            }
        }

        public int MinStopLevel
        {
            get
            {
                CheckDisposedStatus();
                return _minStopLevel;
            }
            set
            {
                CheckDisposedStatus();
                // The limit setters recompute boundaries even when the value is unchanged. They
                // neither move points nor raise ValuesChanged.
                _minStopLevel = value;
                Threading.ExecuteAction(UpdateBoundaries, this);
            }
        }

        public int MinStopVoltage
        {
            get
            {
                CheckDisposedStatus();
                return _minStopVoltage;
            }
            set
            {
                CheckDisposedStatus();
                _minStopVoltage = value;
                Threading.ExecuteAction(UpdateBoundaries, this);
            }
        }

        public int MaxStopVoltage
        {
            get
            {
                CheckDisposedStatus();
                return _maxStopVoltage;
            }
            set
            {
                CheckDisposedStatus();
                _maxStopVoltage = value;
                Threading.ExecuteAction(UpdateBoundaries, this);
            }
        }

        public int MinStartLevel
        {
            get
            {
                CheckDisposedStatus();
                return _minStartLevel;
            }

            set
            {
                CheckDisposedStatus();
                _minStartLevel = value;
                Threading.ExecuteAction(UpdateBoundaries, this);
            }
        }

        public int MinStartVoltage
        {
            get
            {
                CheckDisposedStatus();
                return _minStartVoltage;
            }
            set
            {
                CheckDisposedStatus();
                _minStartVoltage = value;
                Threading.ExecuteAction(UpdateBoundaries, this);
            }
        }

        public int MaxStartVoltage
        {
            get
            {
                CheckDisposedStatus();
                return _maxStartVoltage;
            }
            set
            {
                CheckDisposedStatus();
                _maxStartVoltage = value;
                Threading.ExecuteAction(UpdateBoundaries, this);
            }
        }
        #endregion

        #region Destructor

        /// <summary>
        /// The decorator is disposed before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _graphDecorator.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Private methods

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void PutValuesInGraph()
        {
            // The end points copy the stop level (left) and the start level (right), which gives
            // flat segments outside the ramp. For example, stop 50% at 150 V, start 100% at 200 V
            // and an axis of 70–277 give (70,50), (150,50), (200,100) and (277,100).
            _graphPoints[0].Value = new PointF(_minVoltage, _values.StopLevel);
            _graphPoints[1].Value = new PointF(_values.StopVoltage, _values.StopLevel);
            _graphPoints[2].Value = new PointF(_values.StartVoltage, _values.StartLevel);
            _graphPoints[3].Value = new PointF(_maxVoltage, _values.StartLevel);
            _graph.SetGraphPoints(_graphPoints);
        }

        private void UpdateBoundaries()
        {
            // MinX equals MaxX on the end points, so they can only move vertically. Their level is
            // held between the minimum stop level and the lower of the start level and _maxLevel.
            _graphPoints[0].Properties.MinY = _minStopLevel;
            _graphPoints[0].Properties.MaxY = Math.Min(_values.StartLevel, _maxLevel);
            _graphPoints[0].Properties.MaxX = _minVoltage;
            _graphPoints[0].Properties.MinX = _minVoltage;

            //The Stop
            _graphPoints[1].Properties.MinY = _minStopLevel;
            // The stop point may not rise above the start level and must stay at least _stepSize
            // volts left of the start voltage.
            _graphPoints[1].Properties.MaxX = Math.Min(_values.StartVoltage - _stepSize, _maxStopVoltage);
            _graphPoints[1].Properties.MaxY = Math.Min(_values.StartLevel, _maxLevel);
            _graphPoints[1].Properties.MinX = _minStopVoltage;

            //The start
            _graphPoints[2].Properties.MinX = Math.Max(_values.StopVoltage + _stepSize, _minStartVoltage);
            _graphPoints[2].Properties.MaxX = _maxStartVoltage;
            _graphPoints[2].Properties.MinY = Math.Max(_values.StopLevel, _minStartLevel);
            _graphPoints[2].Properties.MaxY = _maxLevel;

            //The last start point.
            _graphPoints[3].Properties.MinY = Math.Max(_values.StopLevel, _minStartLevel);
            _graphPoints[3].Properties.MaxY = _maxLevel;
            _graphPoints[3].Properties.MaxX = _maxVoltage;
            _graphPoints[3].Properties.MinX = _maxVoltage;
            // Sends the updated limits to the graph; only Properties change here, not the Values.
            _graph.SetGraphPoints(_graphPoints);
        }

        private void ExecuteUpdates()
        {
            _graph.Enabled = _configuringAllowed;
        }

        private void InitGraph()
        {
            _graph = new GraphControl(_minVoltage, _maxVoltage, _minLevel, _maxLevel, 20f, 10f, "Mains (V)",
                "Light level (%)", PlotStyle.Line, true, true, ColorScheme.ZentevikGraphControlColors.DarkColor,
                ColorScheme.ZentevikGraphControlColors.BrightColor);
            // Subscribing here routes every edit in the graph back into _values through
            // GraphChanged.
            _graph.GraphChanged += GraphChanged;
            _graph.FillToEnd = true;
            // graphPanel already exists at this point, because InitializeComponent runs first in
            // both constructors.
            graphPanel.Controls.Add(_graph);
            _graph.Dock = DockStyle.Fill;
        }

        private void InitGraphPoints()
        {
            _graphPoints.Clear();
            GraphPoint graphPoint1 = _graph.DefaultGraphPoint;
            // The end points move only up and down and are drawn in the background. The inner stop
            // and start points move in both directions in the foreground. Each outer point links
            // its Y to its inner neighbour, and the inner points link back.
            graphPoint1.Properties.MoveDirection = Direction.UpDown;
            graphPoint1.Properties.LinkedXPoint = LinkedPoint.None;
            graphPoint1.Properties.LinkedYPoint = LinkedPoint.NextPoint;
            graphPoint1.Properties.ZPosition = ZPosition.Background;
            // Before any Values are assigned, the positions come from a default-constructed
            // AmpDimValues.
            graphPoint1.Value = new PointF(_minVoltage, _values.StopLevel);
            _graphPoints.Add(graphPoint1);

            GraphPoint graphPoint2 = _graph.DefaultGraphPoint;
            graphPoint2.Properties.MoveDirection = Direction.Both;
            graphPoint2.Properties.LinkedXPoint = LinkedPoint.None;
            graphPoint2.Properties.LinkedYPoint = LinkedPoint.PrevPoint;
            graphPoint2.Properties.ZPosition = ZPosition.Foreground;
            graphPoint2.Value = new PointF(_values.StopVoltage, _values.StopLevel);
            _graphPoints.Add(graphPoint2);

            GraphPoint graphPoint3 = _graph.DefaultGraphPoint;
            graphPoint3.Properties.MoveDirection = Direction.Both;
            graphPoint3.Properties.LinkedXPoint = LinkedPoint.None;
            graphPoint3.Properties.LinkedYPoint = LinkedPoint.NextPoint;
            graphPoint3.Properties.ZPosition = ZPosition.Foreground;
            graphPoint3.Value = new PointF(_values.StartVoltage, _values.StartLevel);
            _graphPoints.Add(graphPoint3);

            GraphPoint graphPoint4 = _graph.DefaultGraphPoint;
            graphPoint4.Properties.MoveDirection = Direction.UpDown;
            graphPoint4.Properties.LinkedXPoint = LinkedPoint.None;
            graphPoint4.Properties.LinkedYPoint = LinkedPoint.PrevPoint;
            graphPoint4.Properties.ZPosition = ZPosition.Background;
            graphPoint4.Value = new PointF(_maxVoltage, _values.StartLevel);
            _graphPoints.Add(graphPoint4);

            _graph.SetGraphPoints(_graphPoints);
        }

        private void GraphChanged(object sender, GraphChangedEventArgs e)
        {
            //Find the new values of the amp dim points.
            List<GraphPoint> graphPoints = _graph.GraphPoints;
            // If the graph no longer holds four points, _values is left unchanged, but the
            // boundaries are still recomputed and ValuesChanged is still raised.
            if (graphPoints.Count == 4)
            {
                // The graph works in floats, so positions are rounded to whole levels and volts;
                // 149.6 V is stored as 150.
                _values.StopLevel = (int)Math.Round(graphPoints[1].Value.Y);
                _values.StopVoltage = (int)Math.Round(graphPoints[1].Value.X);
                _values.StartLevel = (int)Math.Round(graphPoints[2].Value.Y);
                _values.StartVoltage = (int)Math.Round(graphPoints[2].Value.X);
            }
            // The limits are recomputed from the values just read, so the next drag is constrained
            // by where the partner point now sits.
            UpdateBoundaries();
            InvokeValuesChanged();
        }

        private void InvokeValuesChanged()
        {
            // With no subscribers, nothing is invoked.
            ValuesChanged?.Invoke(this, new EventArgs());
        }
        #endregion

        #region Component initialization

        /// <summary>
        /// Layout in designer style: a panel fills the control and later hosts the graph. This must
        /// run before InitGraph adds the graph to graphPanel.
        /// </summary>
        private void InitializeComponent()
        {
            graphPanel = new Panel();
            SuspendLayout();

            // graphPanel
            graphPanel.Dock = DockStyle.Fill;
            graphPanel.Location = new Point(0, 0);
            graphPanel.Name = "graphPanel";
            graphPanel.Size = new Size(674, 529);
            graphPanel.TabIndex = 0;

            // ZentevikAmpDimGraphControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(graphPanel);
            Name = "ZentevikAmpDimGraphControl";
            Size = new Size(674, 529);
            ResumeLayout(false);
        }

        #endregion
    }
}
