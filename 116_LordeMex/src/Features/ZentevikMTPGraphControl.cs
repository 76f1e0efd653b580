/*
 * Shows a dim curve of dim level (%) against temperature (°C) on a GraphControl whose points the
 * user can drag, and keeps the temperature and level fields in step with it. Each property setter
 * stores its value and passes PutValuesInGraph to Threading.ExecuteAction with this control, which
 * rebuilds the whole point list. Dragging raises GraphChanged, whose handler reads the points back
 * into the fields and raises ValuesChanged. The points keep fixed positions: 0 is full level at
 * x=0, 1 is dim start, 2 is dim stop, 3 ends the dimmed level, and 4, present only with
 * HasSwitchOff, drops to zero.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Utility;


namespace LordeMex.Features
{
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Control with linked GraphControl needs additional classes.")]
    public partial class ZentevikMTPGraphControl : UserControl
    {
        /// <summary>
        /// Axis limits: Y is always 0–100 %, and X starts at 0 and is 120 °C wide unless MaxTemp is
        /// larger.
        /// </summary>
        private const int MIN_Y = 0;
        private const int MAX_Y = 100;
        private const int MIN_X = 0;
        private const int DEFAULT_MAX_X = 120;

        private readonly GraphControl _graphControl;
        private readonly ZentevikStatusDecorator _graphDecorator;

        /// <summary>
        /// The current X-axis maximum, kept at no less than DEFAULT_MAX_X by the MaxTemp setter;
        /// the last point is pinned here when there is no switch-off.
        /// </summary>
        private int _maxX = DEFAULT_MAX_X;
        private bool _hasSwitchOff;
        private bool _switchOffReadOnly;
        private bool _dimLevelReadOnly;
        private bool _dimPointsReadOnly;

        /// <summary>
        /// The smallest gap in °C between neighbouring draggable points; PutValuesInGraph uses it
        /// to narrow each point's MinX/MaxX and passes it on as the graph's MinXDistance.
        /// </summary>
        private int _minValuesDistance = 5;

        /// <summary>
        /// The temperature window in which the dim points may be placed: point 1 cannot go below
        /// _minTemp and the last movable point cannot go above _maxTemp.
        /// </summary>
        private int _minTemp = 50;
        private int _maxTemp = 90;

        /// <summary>
        /// The curve values in whole °C and whole percent; drags write them back, rounded, in
        /// GraphControlOnGraphChanged.
        /// </summary>
        private int _tDimStart;
        private int _tDimStop;
        private int _tSwitchOff;
        private int _dimLevel;
        private int _minDimLevel = 10;

        private bool _configuringAllowed = true;

        public event EventHandler ValuesChanged;

        /// <summary>
        /// The graph is added to graphPanel, which InitializeComponent creates, so that call must
        /// come first; the decorator wraps the graph only after the first points are set.
        /// </summary>
        public ZentevikMTPGraphControl()
        {
            InitializeComponent();
            _graphControl = new GraphControl(
                MIN_X, DEFAULT_MAX_X, MIN_Y, MAX_Y, 10, 10,
                "Temperature (°C)", "Dim level (%)",
                PlotStyle.Line, true, true, ColorScheme.ZentevikGraphControlColors.DarkColor, ColorScheme.ZentevikGraphControlColors.BrightColor)
            {
                Dock = DockStyle.Fill,
                XFixed = true,
                YFixed = true
            };
            _graphControl.GraphChanged += GraphControlOnGraphChanged;
            graphPanel.Controls.Add(_graphControl);
            PutValuesInGraph();

            _graphDecorator = new ZentevikStatusDecorator(_graphControl);
        }

        /// <summary>
        /// Turning this off disables the graph control so points can no longer be dragged; the
        /// points are not rebuilt.
        /// </summary>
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
                if (_configuringAllowed == value)
                {
                    return;
                }
                _configuringAllowed = value;
                Threading.ExecuteAction(ExecuteUpdates, this);
            }
        }

        /// <summary>
        /// Every value setter below follows the same steps: it rejects use after disposal, ignores
        /// an unchanged value, stores it and queues a full rebuild. Setting a value from code never
        /// raises ValuesChanged; only a drag on the graph does.
        /// </summary>
        public int DimStart
        {
            get
            {
                CheckDisposedStatus();
                return _tDimStart;
            }

            set
            {
                CheckDisposedStatus();
                if (_tDimStart == value)
                {
                    return;
                }
                _tDimStart = value;
                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        public int DimStop
        {
            get
            {
                CheckDisposedStatus();
                return _tDimStop;
            }

            set
            {
                CheckDisposedStatus();
                if (_tDimStop == value)
                {
                    return;
                }
                _tDimStop = value;
                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        public int SwitchOff
        {
            get
            {
                CheckDisposedStatus();
                return _tSwitchOff;
            }

            set
            {
                CheckDisposedStatus();
                if (_tSwitchOff == value)
                {
                    return;
                }
                _tSwitchOff = value;
                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        public int DimLevel
        {
            get
            {
                CheckDisposedStatus();
                return _dimLevel;
            }

            set
            {
                CheckDisposedStatus();
                if (_dimLevel == value)
                {
                    return;
                }
                _dimLevel = value;
                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        public int MinTemp
        {
            get
            {
                CheckDisposedStatus();
                return _minTemp;
            }

            set
            {
                CheckDisposedStatus();
                if (_minTemp == value)
                {
                    return;
                }
                _minTemp = value;
                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        public int MaxTemp
        {
            get
            {
                CheckDisposedStatus();
                return _maxTemp;
            }

            set
            {
                CheckDisposedStatus();
                if (_maxTemp == value)
                {
                    return;
                }
                _maxTemp = value;
                // The axis grows with the allowed range but never shrinks below the default:
                // MaxTemp 130 gives _maxX 130, while MaxTemp 90 gives 120.
                _maxX = _maxTemp > DEFAULT_MAX_X ? _maxTemp : DEFAULT_MAX_X;
                // This is set at once, not in the queued rebuild, and PutValuesInGraph then pins
                // the last point at the new _maxX when there is no switch-off.
                _graphControl.MaxX = _maxX;
                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        public int MinValuesDistance
        {
            get
            {
                CheckDisposedStatus();
                return _minValuesDistance;
            }

            set
            {
                CheckDisposedStatus();
                if (_minValuesDistance == value)
                {
                    return;
                }
                _minValuesDistance = value;
                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        public bool HasSwitchOff
        {
            get
            {
                CheckDisposedStatus();
                return _hasSwitchOff;
            }

            set
            {
                CheckDisposedStatus();
                if (_hasSwitchOff == value)
                {
                    return;
                }
                _hasSwitchOff = value;
                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        public bool SwitchOffReadOnly
        {
            get
            {
                CheckDisposedStatus();
                return _switchOffReadOnly;
            }

            set
            {
                CheckDisposedStatus();
                if (_switchOffReadOnly == value)
                {
                    return;
                }
                _switchOffReadOnly = value;
                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        public bool DimLevelsReadOnly
        {
            get
            {
                CheckDisposedStatus();
                return _dimLevelReadOnly;
            }

            set
            {
                CheckDisposedStatus();
                if (_dimLevelReadOnly == value)
                {
                    return;
                }
                _dimLevelReadOnly = value;
                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        public bool DimPointsReadOnly
        {
            get
            {
                CheckDisposedStatus();
                return _dimPointsReadOnly;
            }

            set
            {
                CheckDisposedStatus();
                if (_dimPointsReadOnly == value)
                {
                    return;
                }
                _dimPointsReadOnly = value;

                // With the dim points read-only the graph draws them at fixed placeholder
                // temperatures, so the X-axis numbers are hidden too.
                _graphControl.ShowXAxisValues = !_dimPointsReadOnly;

                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        public int MinDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return _minDimLevel;
            }

            set
            {
                CheckDisposedStatus();
                if (_minDimLevel == value)
                {
                    return;
                }
                _minDimLevel = value;
                Threading.ExecuteAction(PutValuesInGraph, this);
            }
        }

        /// <summary>
        /// The status is kept on the graph control itself, so the getter reads it straight from
        /// there while the setter is queued through ExecuteAction.
        /// </summary>
        public BorderStatus MtpValuesStatus
        {
            get
            {
                CheckDisposedStatus();
                return _graphControl.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _graphControl.WidgetStatus = value;
                }, this);
            }
        }

        /// <summary>
        /// The message is held by the decorator that wraps the graph.
        /// </summary>
        public string MtpValuesStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _graphDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _graphDecorator.StatusMessage = value;
                }, this);
            }
        }

        /// <summary>
        /// The decorator is disposed before the base control disposes its child controls, the graph
        /// included.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _graphDecorator.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called first by every public property getter and setter, so using the control after
        /// disposal throws instead of touching disposed parts.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Reads the dragged points back by their fixed positions and rounds them with Math.Round,
        /// which by default rounds halves to even, so 72.5 becomes 72 and 73.5 becomes 74.
        /// </summary>
        private void GraphControlOnGraphChanged(object sender, GraphChangedEventArgs graphChangedEventArgs)
        {
            var graphPoints = _graphControl.GraphPoints;
            // When the dim points are read-only the graph shows the placeholders 80 and 90, not
            // the stored temperatures, so reading them back would overwrite the real values.
            if (!_dimPointsReadOnly)
            {
                _tDimStart = (int)Math.Round(graphPoints[1].Value.X);
                _tDimStop = (int)Math.Round(graphPoints[2].Value.X);
                if (_hasSwitchOff)
                {
                    // Point 3's X is linked to the switch-off point 4, so point 3 carries the
                    // switch-off temperature.
                    _tSwitchOff = (int)Math.Round(graphPoints[3].Value.X);
                }
            }

            if (!_dimLevelReadOnly)
            {
                // Points 2 and 3 are linked in Y, so point 3's height is the dimmed level.
                _dimLevel = (int)Math.Round(graphPoints[3].Value.Y);
            }

            // Raised after every graph change, even when both read-only flags kept the fields
            // unchanged.
            InvokeValuesChangedEvent();
        }

        private void ExecuteUpdates()
        {
            _graphControl.Enabled = _configuringAllowed;
        }
        /// <summary>
        /// Method that initializes the Zentevik MTP graph and puts its corresponding points on it 
        /// </summary>
        private void PutValuesInGraph()
        {
            // When the dim points are read-only, fixed placeholder positions at 80 and 90 °C are
            // drawn instead of _tDimStart and _tDimStop.
            int dimStartGraph = _dimPointsReadOnly ? 80 : _tDimStart;
            int dimStopGraph = _dimPointsReadOnly ? 90 : _tDimStop;

            var graphPoints = new List<GraphPoint>();
            // Each point starts as a fresh DefaultGraphPoint whose Properties are then adjusted.
            var point0 = _graphControl.DefaultGraphPoint;
            // Point 0 anchors the curve at full level at 0 °C and cannot be moved.
            point0.Value = new PointF(0, 100);
            point0.Properties.MoveDirection = Direction.None;
            point0.Properties.LinkedXPoint = LinkedPoint.None;
            point0.Properties.LinkedYPoint = LinkedPoint.None;
            graphPoints.Add(point0);
            var point1 = _graphControl.DefaultGraphPoint;
            point1.Value = new PointF(dimStartGraph, 100);
            point1.Properties.MoveDirection = _dimPointsReadOnly ? Direction.Horizontal : Direction.VerticalAndHorizontal;
            point1.Properties.LinkedYPoint = LinkedPoint.None;
            point1.Properties.MinX = _minTemp;
            // Point 1's upper bound leaves room for the points to its right: with _maxTemp 90 and
            // distance 5 it is 80 with switch-off (two gaps) and 85 without (one gap).
            point1.Properties.MaxX = _hasSwitchOff ? _maxTemp - (2 * _minValuesDistance) : _maxTemp - _minValuesDistance;
            graphPoints.Add(point1);
            var point2 = _graphControl.DefaultGraphPoint;
            point2.Value = new PointF(dimStopGraph, _dimLevel);
            if (_dimPointsReadOnly)
            {
                point2.Properties.MoveDirection = _dimLevelReadOnly ? Direction.Horizontal : Direction.Vertical;
            }
            else
            {
                point2.Properties.MoveDirection = _dimLevelReadOnly ? Direction.Horizontal : Direction.VerticalAndHorizontal;
            }
            // Linking point 2's Y to point 3 (which links back) makes the dimmed level a flat
            // segment that moves as one.
            point2.Properties.LinkedYPoint = LinkedPoint.NextPoint;
            point2.Properties.MinY = MinDimLevel;
            // With the defaults (_minTemp 50, distance 5) dim stop cannot go below 55 °C, one gap
            // right of dim start's lowest position.
            point2.Properties.MinX = _minTemp + _minValuesDistance;
            point2.Properties.MaxX = _hasSwitchOff ? _maxTemp - _minValuesDistance : _maxTemp;
            graphPoints.Add(point2);
            var point3 = _graphControl.DefaultGraphPoint;
            if (_hasSwitchOff)
            {
                point3.Value = new PointF(_tSwitchOff, _dimLevel);
                point3.Properties.MinX = _minTemp + 2 * _minValuesDistance;
                point3.Properties.MaxX = _maxTemp;
            }
            else
            {
                // Without switch-off the dimmed level runs to the right edge of the axis, and MinX
                // equal to MaxX pins the point there.
                point3.Value = new PointF(_maxX, _dimLevel);
                point3.Properties.MinX = _maxX;
                point3.Properties.MaxX = _maxX;
            }
            // Point 3 moves in both directions only when a switch-off exists and neither the level
            // nor the switch-off is read-only; otherwise it can move only horizontally or only
            // vertically.
            if (_hasSwitchOff && !_dimLevelReadOnly && !_switchOffReadOnly)
            {
                point3.Properties.MoveDirection = Direction.VerticalAndHorizontal;
            }
            else
            {
                point3.Properties.MoveDirection = _dimLevelReadOnly ? Direction.Horizontal : Direction.Vertical;
            }
            point3.Properties.MinY = MinDimLevel;
            // Its X is linked to point 4, so the drop to zero stays vertical at the switch-off
            // temperature.
            point3.Properties.LinkedYPoint = LinkedPoint.PrevPoint;
            point3.Properties.LinkedXPoint = LinkedPoint.NextPoint;
            graphPoints.Add(point3);
            if (_hasSwitchOff)
            {
                var point4 = _graphControl.DefaultGraphPoint;
                point4.Value = new PointF(_tSwitchOff, 0);
                point4.Properties.MoveDirection = _dimPointsReadOnly ? Direction.Horizontal : Direction.VerticalAndHorizontal;
                // A read-only switch-off overrides the direction chosen above and freezes the drop
                // point completely.
                if (_switchOffReadOnly) 
                { 
                    point4.Properties.MoveDirection = Direction.None; 
                }
                point4.Properties.LinkedXPoint = LinkedPoint.PrevPoint;
                point4.Properties.LinkedYPoint = LinkedPoint.None;
                graphPoints.Add(point4);
            }

            // The whole point list is replaced on each rebuild; the minimum X distance is then
            // applied to the graph.
            _graphControl.SetGraphPoints(graphPoints);

            _graphControl.MinXDistance = _minValuesDistance;
        }

        /// <summary>
        /// Sends plain EventArgs; subscribers read the new values from the control's properties.
        /// </summary>
        private void InvokeValuesChangedEvent()
        {
            ValuesChanged?.Invoke(this, new EventArgs());
        }
    }
}
