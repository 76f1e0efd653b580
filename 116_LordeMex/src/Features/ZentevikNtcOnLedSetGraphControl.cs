/*
 * Shows a four-point line graph of dim level (0 to 100 percent on Y) against dim start and dim
 * stop on X, and lets the user drag those points within bounds taken from the Ohm properties. Each
 * property setter stores its value and, only when it differs, rebuilds the whole point list with
 * PutValuesInGraph through Threading.ExecuteAction. When the user edits the graph,
 * GraphControlOnGraphChanged reads points 1, 2 and 3 back into the fields, so it depends on the
 * point order PutValuesInGraph builds, and then raises ValuesChanged. Every property accessor
 * first checks that the control has not been disposed.
 */
namespace LordeMex.Features
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;
    using Utility;

    /// <summary>
    /// A graphical widget to set NTC on or LED set temperature, 
    /// dim start and dim stop.
    /// </summary>
    public class ZentevikNtcOnLedSetGraphControl : UserControl
    {
        // Constant mostly used to restrict input values.
        private const int MIN_Y = 0;
        /// <summary>
        /// Y axis bounds. The first two points always sit at MAX_Y, and the stop and end points
        /// carry the dim level in percent.
        /// </summary>
        private const int MAX_Y = 100;
        private const int MIN_X = 0;
        /// <summary>
        /// Lower bound for _maxX. MaxOhm can widen the X axis beyond this but never narrow it.
        /// </summary>
        private const int DEFAULT_MAX_X = 7100;

        private int _maxX = DEFAULT_MAX_X;           // Max value for the x axis (graph).
        /// <summary>
        /// Gap kept between the start and stop points, also handed to the graph as MinXDistance on
        /// every rebuild.
        /// </summary>
        private int _minValuesDistance = 1; // Minimum value for a one unit step increase of the x axis (graph).

        /// <summary>
        /// X bounds for the draggable dim points, not for the axis itself; see PutValuesInGraph.
        /// </summary>
        private int _minOhm = 50; // Default min ohm value.
        private int _maxOhm = 90; // Default max ohm value.
        private bool _configuringAllowed = true; // Default value.
        private readonly GraphControl _graphControl;
        /// <summary>
        /// Wraps the graph to show MtpValuesStatusMessage and is disposed in Dispose.
        /// </summary>
        private readonly ZentevikStatusDecorator _graphDecorator;
        private bool _dimLevelReadOnly;
        private bool _dimPointsReadOnly;
        private int _minDimLevel;
        private int _tDimStart;
        private int _tDimStop;
        private int _dimLevel;
        private System.Windows.Forms.Panel graphPanel;

        /// <summary>
        /// Construct the widget.
        /// </summary>
        public ZentevikNtcOnLedSetGraphControl()
        {
            // Must run first, because it creates graphPanel, which the graph is added to below.
            InitializeComponent();
            // The axes are 0..7100 by 0..100 with both fixed. X axis values start hidden.
            _graphControl = new GraphControl(MIN_X, DEFAULT_MAX_X, MIN_Y, MAX_Y,
                1000f, 10f, string.Empty, "Dim level (%)", PlotStyle.Line, true, true,
                ColorScheme.ZentevikGraphControlColors.DarkColor, ColorScheme.ZentevikGraphControlColors.BrightColor)
            {
                Dock = DockStyle.Fill,
                XFixed = true,
                YFixed = true,
                ShowXAxisValues = false
            };
            // Subscribed before the first points are set. User edits reach
            // GraphControlOnGraphChanged through this.
            _graphControl.GraphChanged += GraphControlOnGraphChanged;
            graphPanel.Controls.Add(_graphControl);
            // Called directly rather than through Threading.ExecuteAction. It builds the initial
            // points from the field defaults, with dim start, stop and level all 0.
            PutValuesInGraph();

            _graphDecorator = new ZentevikStatusDecorator(_graphControl);
        }

        /// <summary>
        /// Raised when the values have been changed by the user.
        /// </summary>
        public event EventHandler ValuesChanged;

        /// <summary>
        /// Gets or sets whether configuring is allowed.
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
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    // Only enables or disables the graph. The points are not rebuilt.
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the dim start.
        /// </summary>
        [Category("Values")]
        [Description("The dim start time in 100uSec.")]
        [DefaultValue(0)]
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
                // Equal values are ignored, so reassigning the same value does not rebuild the
                // points. Setters never raise ValuesChanged; only graph edits do.
                if (_tDimStart != value)
                {
                    _tDimStart = value;
                    // While DimPointsReadOnly is true the graph plots a fixed position instead of
                    // this value, but the value is still stored.
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the DimStop of the MTP values.
        /// </summary>
        [Category("Values")]
        [Description("The dim stop time in 100uSec.")]
        [DefaultValue(0)]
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
                if (_tDimStop != value)
                {
                    _tDimStop = value;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the dim level in percentage.
        /// </summary>
        [Category("Values")]
        [Description("The dim level in percentage.")]
        [DefaultValue(0)]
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
                if (_dimLevel != value)
                {
                    _dimLevel = value;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// The minimum allowed Ohm value.
        /// The value will be set to the next possible value when updated.
        /// </summary>
        [Category("Values")]
        [Description("The minimum allowed Ohm value. The value will be set to the next possible value when updated.")]
        [DefaultValue(50)]
        public int MinOhm
        {
            get 
            {
                CheckDisposedStatus();
                return _minOhm; 
            }
            set
            {
                CheckDisposedStatus();
                // The stored dim start and stop are left as they are. Only the drag bounds that
                // PutValuesInGraph gives the points change.
                if (_minOhm != value)
                {
                    _minOhm = value;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// The maximum allowed Ohm value.
        /// The value will be set to the previous possible value when updated.
        /// </summary>
        [Category("Values")]
        [Description("The maximum allowed Ohm value. The value will be set to the previous possible value when updated.")]
        [DefaultValue(90)]
        public int MaxOhm
        {
            get 
            { 
                CheckDisposedStatus(); 
                return _maxOhm; 
            }
            set
            {
                CheckDisposedStatus();
                if (_maxOhm != value)
                {
                    _maxOhm = value;
                    // The X axis grows to fit MaxOhm but never drops below DEFAULT_MAX_X. For
                    // example, MaxOhm 9000 gives 9000, and MaxOhm 90 gives 7100.
                    _maxX = _maxOhm > DEFAULT_MAX_X ? _maxOhm : DEFAULT_MAX_X;
                    // Set directly, outside Threading.ExecuteAction, before the rebuild, so the
                    // end point is pinned to the new maximum.
                    _graphControl.MaxX = _maxX;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum distance between the nodes.
        /// </summary>
        [Category("Values")]
        [Description("The minimum number of nodes between 2 values.")]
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
                if (_minValuesDistance != value)
                {
                    _minValuesDistance = value;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the dim levels read only.
        /// </summary>
        [Category("DimLevels")]
        [Description("The dim levels are read only or can be changed?.")]
        [DefaultValue(false)]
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
                if (_dimLevelReadOnly != value)
                {
                    _dimLevelReadOnly = value;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the dim points read only.
        /// </summary>
        [Category("DimPoints")]
        [Description("The dim points are read only or can be changed?.")]
        [DefaultValue(false)]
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
                if (_dimPointsReadOnly != value)
                {
                    _dimPointsReadOnly = value;
                    // X axis values are hidden while the dim points are fixed. The constructor
                    // also hides them, and the flag starts false, so they first appear only after
                    // this property goes true and back to false.
                    _graphControl.ShowXAxisValues = !_dimPointsReadOnly;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets minimal dim level
        /// </summary>
        [Category("DimLevels")]
        [Description("The minimal dim levels to set ")]
        [DefaultValue(0)]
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
                if (_minDimLevel != value)
                {
                    _minDimLevel = value;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the MTP Values status.
        /// </summary>
        [Browsable(false)]
        public BorderStatus MtpValuesStatus
        {
            get
            {
                CheckDisposedStatus();
                // The status is kept on the graph itself, not in a field.
                return _graphControl.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                // Applied on every set, with no equality check, unlike the value properties.
                Threading.ExecuteAction(() => { _graphControl.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Gets or sets the MTP Values status message.
        /// </summary>
        [Browsable(false)]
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
                Threading.ExecuteAction(() => { _graphDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Hides the x axis values of the graph.
        /// </summary>
        public void HideXAxisForGraph()
        {
            _graphControl.ShowXAxisValues = false;
        }

        /// <summary>
        /// Override dispose to release/unhook events.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Released before base.Dispose tears down the child controls, including the graph
            // inside graphPanel.
            _graphDecorator.Dispose();
            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                // Uses the runtime type name, so a subclass reports its own name.
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Called when the graph has been changed on user action.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="graphChangedEventArgs"></param>
        private void GraphControlOnGraphChanged(object sender, GraphChangedEventArgs graphChangedEventArgs)
        {
            // Index order comes from PutValuesInGraph: 0 is the fixed origin, 1 is dim start, 2 is
            // dim stop and 3 is the end point.
            List<GraphPoint> points = _graphControl.GraphPoints;

            if (!_dimPointsReadOnly)
            {
                // Rounded to the nearest integer, so an X of 1234.6 is stored as 1235. This is
                // skipped while the points are read-only, because the graph then shows the
                // constant positions 80 and 90, which must not overwrite the stored times.
                _tDimStart = (int)Math.Round(points[1].Value.X);
                _tDimStop = (int)Math.Round(points[2].Value.X);
            }

            if (!_dimLevelReadOnly)
            {
                // The level is read from the end point. PutValuesInGraph gives the stop and end
                // points the same Y and links their Y values to each other.
                _dimLevel = (int)Math.Round(points[3].Value.Y);
            }

            // Raised even when both read-only flags are set and no field changed.
            InvokeValuesChangedEvent();
        }

        private void ExecuteUpdates()
        {
            // A disabled graph takes no user input, so points cannot be dragged. The properties
            // can still be set from code.
            _graphControl.Enabled = _configuringAllowed;
        }

        private void PutValuesInGraph()
        {
            // With fixed dim points the stored times are not plotted; X positions 80 and 90 are
            // shown instead and the fields keep their values.
            int dstart = _dimPointsReadOnly ? 80 : _tDimStart;
            int dstop = _dimPointsReadOnly ? 90 : _tDimStop;
            List<GraphPoint> graphPoints = new List<GraphPoint>();

            // Each point starts from the graph's DefaultGraphPoint, then its value and properties
            // are overridden. Point 0 is the origin at (0, 100) and cannot move.
            GraphPoint startPoints = _graphControl.DefaultGraphPoint;
            startPoints.Value = new PointF(MIN_X, MAX_Y);
            startPoints.Properties.MoveDirection = Direction.None;
            startPoints.Properties.LinkedXPoint = LinkedPoint.None;
            startPoints.Properties.LinkedYPoint = LinkedPoint.None;
            graphPoints.Add(startPoints);

            GraphPoint start = _graphControl.DefaultGraphPoint;
            start.Value = new PointF(dstart, MAX_Y);
            // Moves along X only while editable. With fixed dim points it gets Direction.Up.
            start.Properties.MoveDirection = _dimPointsReadOnly ? Direction.Up : Direction.Horizontal;
            start.Properties.LinkedYPoint = LinkedPoint.None;
            // Worked example with MinOhm 50, MaxOhm 90 and a gap of 1: start may move over 50..89
            // and stop over 51..90, so the two can never meet.
            start.Properties.MinX = _minOhm;
            start.Properties.MaxX = _maxOhm - _minValuesDistance;
            graphPoints.Add(start);

            GraphPoint stop = _graphControl.DefaultGraphPoint;
            // Y is the dim level, so the line runs from 100 at the start point down or up to the
            // dim level here.
            stop.Value = new PointF(dstop, _dimLevel);
            // Movement follows both flags. Points and level both fixed gives Up, only points fixed
            // gives Vertical, only level fixed gives Horizontal, and neither fixed gives Free.
            if (_dimPointsReadOnly)
            {
                stop.Properties.MoveDirection = _dimLevelReadOnly ? Direction.Up : Direction.Vertical;
            }
            else
            {
                stop.Properties.MoveDirection = _dimLevelReadOnly ? Direction.Horizontal : Direction.Free;
            }
            stop.Properties.LinkedYPoint = LinkedPoint.NextPoint;
            // Dragging cannot take the level below MinDimLevel. DimLevel itself is not clamped
            // when set from code.
            stop.Properties.MinY = MinDimLevel;
            stop.Properties.MinX = _minOhm + _minValuesDistance;
            stop.Properties.MaxX = _maxOhm;
            graphPoints.Add(stop);

            GraphPoint endPoints = _graphControl.DefaultGraphPoint;
            // Pinned at the right edge: MinX and MaxX both equal _maxX, so only its Y, the dim
            // level, can change.
            endPoints.Value = new PointF(_maxX, _dimLevel);
            endPoints.Properties.MinX = _maxX;
            endPoints.Properties.MaxX = _maxX;
            endPoints.Properties.MoveDirection = _dimLevelReadOnly ? Direction.Horizontal : Direction.Free;
            endPoints.Properties.MinY = MinDimLevel;
            endPoints.Properties.LinkedYPoint = LinkedPoint.PrevPoint;
            endPoints.Properties.LinkedXPoint = LinkedPoint.NextPoint;
            graphPoints.Add(endPoints);

            // Replaces the whole point list. MinXDistance is applied afterwards, from the same
            // _minValuesDistance used in the bounds above.
            _graphControl.SetGraphPoints(graphPoints);

            _graphControl.MinXDistance = _minValuesDistance;
        }

        /// <summary>
        /// Method to invoke the ValueChanged event.
        /// </summary>
        private void InvokeValuesChangedEvent()
        {
            // With no subscribers nothing is raised. A new EventArgs is created each time.
            ValuesChanged?.Invoke(this, new EventArgs());
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.graphPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // graphPanel
            // 
            this.graphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphPanel.Location = new System.Drawing.Point(0, 0);
            this.graphPanel.Name = "graphPanel";
            this.graphPanel.Size = new System.Drawing.Size(655, 503);
            this.graphPanel.TabIndex = 0;
            // 
            // ZentevikNtcOnLedSetGraphControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.graphPanel);
            this.Name = "ZentevikMTPGraphControl";
            this.Size = new System.Drawing.Size(655, 503);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
