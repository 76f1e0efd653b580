/*
 * Shows a five-point fan curve of fan level against temperature inside pnlGraph and keeps five
 * integer settings in step with it. Each setting setter stores a changed value and rebuilds the
 * whole point list through PutValuesInGraph, run via Threading.ExecuteAction with this control.
 * When the graph raises GraphChanged, the handler reads the points back into the fields, rebuilds
 * the list with new limits and raises ValuesChanged. Status and status message go to the graph
 * widget and to a decorator around it. Every public accessor first throws ObjectDisposedException
 * once the control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    /// <summary>
    /// This control represents a zentevik active cooling with graph control
    /// </summary>
    public partial class ZentevikActiveCoolingGraphControl : UserControl
    {
        #region Private Constants

        /// <summary>
        /// The X axis is temperature from 0 to 150 and the Y axis is fan level from 0 to 100. X_MAX
        /// also pins the fifth curve point to the right edge.
        /// </summary>
        private const int X_MIN = 0;
        private const int X_MAX = 150;

        private const int Y_MIN = 0;
        private const int Y_MAX = 100;

        private const string X_AXIS = "Temperature (ºC)";
        private const string Y_AXIS = "Fan level (%)";

        #endregion
        #region Private Variables

        private readonly GraphControl _graphControl;
        private readonly ZentevikStatusDecorator _graphDecorator;

        /// <summary>
        /// Starting settings. With these defaults the curve points are (0,10), (40,10), (40,20),
        /// (80,80) and (150,80).
        /// </summary>
        private int _fanMinDimLevel = 10;
        private int _fanStartLevel = 20;
        private int _fanMaxLevel = 80;
        private int _fanStartTemp = 40;
        private int _fanMaxTemp = 80;
        /// <summary>
        /// UpdateViewState copies this flag into pnlGraph.Enabled, which enables or disables the
        /// hosted graph along with the panel.
        /// </summary>
        private bool _configuringAllowed = true;

        #endregion
        #region Constructor

        /// <summary>
        /// ZentevikActiveCoolingGraphControl constructor
        /// </summary>
        public ZentevikActiveCoolingGraphControl()
        {
            InitializeComponent();

            // The graph fills the panel and uses the axis range and labels from the constants
            // above.
            _graphControl = new GraphControl(X_MIN, X_MAX, 
                                             Y_MIN, Y_MAX, 
                                             10, 10, 
                                             X_AXIS, Y_AXIS,
                                             PlotStyle.Line, true, 
                                             true, ColorScheme.ZentevikGraphControlColors.DarkColor, 
                                             ColorScheme.ZentevikGraphControlColors.BrightColor)
            {
                Dock = DockStyle.Fill,
                XFixed = true,
                YFixed = true
            };
            
            // The points are placed before GraphChanged is subscribed, so nothing raised while the
            // first list is built reaches the handler, and ValuesChanged cannot fire from the
            // constructor.
            PutValuesInGraph();
            _graphControl.GraphChanged += GraphControlOnGraphChanged;
            // The decorator wraps the graph for GraphStatusMessage and is disposed in Dispose.
            _graphDecorator = new ZentevikStatusDecorator(_graphControl);

            pnlGraph.Controls.Add(_graphControl);
        }

        #endregion
        #region Events

        /// <summary>
        /// Values changed event.
        /// </summary>
        public event EventHandler ValuesChanged;

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the fan min dim level.
        /// </summary>
        /// <value>The fan min dim level.</value>
        public int FanMinDimLevel
        {
            get
            {
                CheckDisposedStatus();
                return _fanMinDimLevel;
            }
            set
            {
                CheckDisposedStatus();
                // Setting an equal value does nothing. A new value is stored as given and the full
                // point list is rebuilt, but ValuesChanged is not raised. The other four setting
                // setters follow the same pattern.
                if (value != _fanMinDimLevel)
                {
                    _fanMinDimLevel = value;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the fan start level.
        /// </summary>
        /// <value>The fan start level.</value>
        public int FanStartLevel
        {
            get
            {
                CheckDisposedStatus();
                return _fanStartLevel;
            }
            set
            {
                CheckDisposedStatus();
                if (value != _fanStartLevel)
                {
                    _fanStartLevel = value;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the fan max level.
        /// </summary>
        /// <value>The fan max level.</value>
        public int FanMaxLevel
        {
            get
            {
                CheckDisposedStatus();
                return _fanMaxLevel;
            }
            set
            {
                CheckDisposedStatus();
                if (value != _fanMaxLevel)
                {
                    _fanMaxLevel = value;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the fan start temp.
        /// </summary>
        /// <value>The fan start temp.</value>
        public int FanStartTemp
        {
            get
            {
                CheckDisposedStatus();
                return _fanStartTemp;
            }
            set
            {
                CheckDisposedStatus();
                if (value != _fanStartTemp)
                {
                    _fanStartTemp = value;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the fan max temp.
        /// </summary>
        /// <value>The fan max temp.</value>
        public int FanMaxTemp 
        {
            get
            {
                CheckDisposedStatus();
                return _fanMaxTemp;
            }
            set
            {
                CheckDisposedStatus();
                if (value != _fanMaxTemp)
                {
                    _fanMaxTemp = value;
                    Threading.ExecuteAction(PutValuesInGraph, this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the current status for the graph control.
        /// </summary>
        /// <value>The current status.</value>
        public BorderStatus GraphStatus
        {
            get
            {
                CheckDisposedStatus();
                return _graphControl.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                // Unlike the setting setters, this always forwards the value, even when it equals
                // the current status.
                Threading.ExecuteAction(() => _graphControl.WidgetStatus = value, this);
            }
        }

        /// <summary>
        /// Gets or sets the current status message for the graph control.
        /// </summary>
        /// <value>The current status message.</value>
        public string GraphStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _graphDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => _graphDecorator.StatusMessage = value, this);
            }
        }

        /// <summary>
        /// Get and set property that determines if the widget is configurable or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is configurable; otherwise, <c>false</c>.
        /// </value>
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
                    // Only a real change re-applies the panel's Enabled state.
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        #endregion
        #region Private Methods

        protected override void Dispose(bool disposing)
        {
            // The decorator is disposed whatever the disposing flag is, and before the base class
            // disposes the child controls.
            _graphDecorator.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Updates state in view
        /// </summary>
        private void UpdateViewState()
        {
            pnlGraph.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Checks the disposed status.
        /// </summary>
        /// <exception cref="ObjectDisposedException"></exception>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                // The type name is used as the object name in the exception, for example
                // "ZentevikActiveCoolingGraphControl".
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Invoke values changed event.
        /// </summary>
        private void InvokeValuesChanged()
        {
            // Handlers get this control as sender. The event is skipped when nobody is subscribed.
            if (ValuesChanged != null)
                ValuesChanged.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Puts the values in graph.
        /// </summary>
        private void PutValuesInGraph()
        {
            // Builds the curve as five points: flat at the minimum dim level from 0 to the start
            // temperature, a vertical step up to the start level, a slope to the max temperature
            // and level, then flat to X_MAX. Linked coordinates tie points 1–2 by Y, 2–3 by X and
            // 4–5 by Y. Min and max limits come from the current settings. This reads the public
            // properties, so it throws once the control is disposed.
            var graphPoints = new List<GraphPoint>();

            #region Create first graph point

            // DefaultGraphPoint supplies the base for each point, and every value and property
            // that matters is then set on it.
            var graphPoint1 = _graphControl.DefaultGraphPoint;
            graphPoint1.Value = new System.Drawing.PointF(0, FanMinDimLevel);
            // MaxX of 0 together with up/down-only movement keeps the first point on the Y axis.
            // Its Y is capped at the start level and shared with point 2.
            graphPoint1.Properties.MaxX = 0;
            graphPoint1.Properties.MoveDirection = Direction.UpDown;
            graphPoint1.Properties.LinkedXPoint = LinkedPoint.None;
            graphPoint1.Properties.LinkedYPoint = LinkedPoint.NextPoint;
            graphPoint1.Properties.MaxY = FanStartLevel;

            graphPoints.Add(graphPoint1);

            #endregion
            #region Create second graph point

            var graphPoint2 = _graphControl.DefaultGraphPoint;
            // Point 2 may move in both directions, but X stays at or below the max temperature and
            // Y at or below the start level. Its Y follows point 1 and its X is shared with point
            // 3.
            graphPoint2.Value = new System.Drawing.PointF(FanStartTemp, FanMinDimLevel);
            graphPoint2.Properties.MoveDirection = Direction.Both;
            graphPoint2.Properties.LinkedYPoint = LinkedPoint.PrevPoint;
            graphPoint2.Properties.LinkedXPoint = LinkedPoint.NextPoint;
            graphPoint2.Properties.MaxY = FanStartLevel;
            graphPoint2.Properties.MaxX = FanMaxTemp;

            graphPoints.Add(graphPoint2); 

            #endregion
            #region Create third graph point

            var graphPoint3 = _graphControl.DefaultGraphPoint;
            // Point 3 shares its X with point 2, which keeps the step vertical. Its Y is limited
            // to the range between the minimum dim level and the max level, for example 10 to 80
            // with the defaults.
            graphPoint3.Value = new System.Drawing.PointF(FanStartTemp, FanStartLevel);
            graphPoint3.Properties.MoveDirection = Direction.Both;
            graphPoint3.Properties.LinkedXPoint = LinkedPoint.PrevPoint;
            graphPoint3.Properties.LinkedYPoint = LinkedPoint.None;
            graphPoint3.Properties.MaxY = FanMaxLevel;
            graphPoint3.Properties.MinY = FanMinDimLevel;
            graphPoint3.Properties.MaxX = FanMaxTemp;

            graphPoints.Add(graphPoint3);

            #endregion
            #region Create fourth graph point

            var graphPoint4 = _graphControl.DefaultGraphPoint;
            // Point 4 cannot go below the start temperature or the start level, so the slope never
            // runs backward or downward. Its Y is shared with point 5.
            graphPoint4.Value = new System.Drawing.PointF(FanMaxTemp, FanMaxLevel);
            graphPoint4.Properties.MoveDirection = Direction.Both;
            graphPoint4.Properties.LinkedYPoint = LinkedPoint.NextPoint;
            graphPoint4.Properties.LinkedXPoint = LinkedPoint.None;
            graphPoint4.Properties.MinY = FanStartLevel; 
            graphPoint4.Properties.MinX = FanStartTemp;

            graphPoints.Add(graphPoint4); 

            #endregion
            #region Create fifth graph point

            var graphPoint5 = _graphControl.DefaultGraphPoint;
            // Point 5 stays at X_MAX and moves only up or down. It follows point 4's level and may
            // not drop below the start level.
            graphPoint5.Value = new System.Drawing.PointF(X_MAX, FanMaxLevel);
            graphPoint5.Properties.MoveDirection = Direction.UpDown;
            graphPoint5.Properties.LinkedXPoint = LinkedPoint.None;
            graphPoint5.Properties.LinkedYPoint = LinkedPoint.PrevPoint;
            graphPoint5.Properties.MinY = FanStartLevel; 

            graphPoints.Add(graphPoint5); 

            #endregion

            // Points 2 and 3 always share an X value, so their horizontal distance is zero.
            _graphControl.SetGraphPoints(graphPoints);
            _graphControl.MinXDistance = 0;
        }

        /// <summary>
        /// Graph control on graph changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">GraphChangedEventArgs</param>
        private void GraphControlOnGraphChanged(object sender, GraphChangedEventArgs e)
        {
            // The settings are read by position: point 1 gives the minimum dim level, point 2 the
            // start temperature, point 3 the start level, point 4 the max temperature and point 5
            // the max level. Math.Round uses banker's rounding, so 39.6 becomes 40 and 40.5 also
            // becomes 40.
            var graphPoints = _graphControl.GraphPoints;
            _fanMinDimLevel = (int)Math.Round(graphPoints[0].Value.Y);
            _fanStartTemp   = (int)Math.Round(graphPoints[1].Value.X);
            _fanStartLevel  = (int)Math.Round(graphPoints[2].Value.Y);
            _fanMaxTemp     = (int)Math.Round(graphPoints[3].Value.X);
            _fanMaxLevel    = (int)Math.Round(graphPoints[4].Value.Y);

            // The rebuild snaps points to the rounded values and refreshes every limit. For
            // example, dragging point 2 to x 52.4 sets the start temperature to 52, which puts
            // point 3 at x 52 and makes 52 point 4's MinX. The fields are already updated before
            // ValuesChanged is raised.
            PutValuesInGraph();
            InvokeValuesChanged();
        }

        #endregion
    }
}
