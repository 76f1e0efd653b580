using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public class ZentevikCloGraphControl : UserControl
    {
        /// <summary>
        /// Stored X values are in hours, while the graph axis is in thousands of hours. For
        /// example, 50000 h is shown at 50 on the axis.
        /// </summary>
        private const Int32 CONVERSION_FACTOR = 1000;

        private readonly GraphControl _graphControl;
        private readonly ZentevikStatusDecorator _graphDecorator;
        /// <summary>
        /// This is fixed at construction. It selects both how points are laid out and how edits are
        /// read back in GraphControlOnGraphChanged.
        /// </summary>
        private readonly Boolean _displayGraphAsBar;

        private List<PointF> _cloValues = new List<PointF>();

        /// <summary>
        /// The parameterless constructor keeps these defaults, giving a 0 to 100 % axis by 0 to 120
        /// working-hour units.
        /// </summary>
        private readonly Int32 _maxPowerLevel = 100;
        private readonly Int32 _maxBurningHours = 120000;
        private Panel graphPanel;
        private Boolean _configuringAllowed = true;

        /// <summary>
        /// Generates a new instance of the <see cref="ZentevikCloGraphControl"/> that does nothing 
        /// more then calling the constructor.
        /// </summary>
        public ZentevikCloGraphControl()
            // The graph is built with the fields' default values, with no snapping on the hours axis.
            : this(100, 120000, 0, false)
        {
        }

        /// <summary>
        /// Generates a new instance of the <see cref="ZentevikCloGraphControl"/> with a given set of constraints and parameters.
        /// </summary>
        /// <param name="maxPowerLevel"></param>
        /// <param name="maxBurningHours"></param>
        /// <param name="stepSize"></param>
        /// <param name="displayGraphAsBar"></param>
        public ZentevikCloGraphControl(Int32 maxPowerLevel, Int32 maxBurningHours, Int32 stepSize, Boolean displayGraphAsBar)
        {
            InitializeComponent();

            _maxPowerLevel = maxPowerLevel;
            _maxBurningHours = maxBurningHours;
            _displayGraphAsBar = displayGraphAsBar;

            Int32 yMax = this._maxPowerLevel;
            Int32 yMin = 0;
            // Integer division drops any remainder. For example, 120500 h gives an axis maximum of
            // 120.
            Int32 xMax = this._maxBurningHours / CONVERSION_FACTOR;
            Int32 xMin = 0;

            this._graphControl = new GraphControl(xMin, xMax, yMin, yMax,
                                                  5, 10,
                                                  "Working hours x1000 (h)",
                                                  "Power level (%)",
                                                  PlotStyle.Line,
                                                  true, true,
                                                  ColorScheme.ZentevikCloColors.BottomColor, ColorScheme.ZentevikCloColors.TopColor);

            this._graphControl.XFixed = true;
            this._graphControl.YFixed = true;

            // Snap distance is converted to axis units. For example, a step of 500 h snaps every
            // 0.5 on the axis.
            this._graphControl.SnapDistanceX = stepSize / (Single)CONVERSION_FACTOR;
            this._graphControl.SnapDistanceY = 1;

            this._graphControl.Dock = DockStyle.Fill;
            this._graphControl.GraphChanged += GraphControlOnGraphChanged;
            this.graphPanel.Controls.Add(_graphControl);

            this._graphDecorator = new ZentevikStatusDecorator(this._graphControl);
        }

        /// <summary>
        /// This gets fired everytime the Clo values have changed.
        /// </summary>
        public event EventHandler ValuesChanged;

        /// <summary>
        /// Gets or sets the Clo values.
        /// </summary>
        public List<PointF> CloValues
        {
            // Returns a copy, so changing the returned list does not alter the stored values.
            get { CheckDisposedStatus(); return this._cloValues.ToList(); }
            set
            { 
                CheckDisposedStatus();

                // The input is copied so that changes the caller makes later do not leak in. A
                // null value throws from SequenceEqual. The graph is redrawn even when the
                // sequence is unchanged.
                if (!this._cloValues.SequenceEqual(value))
                {
                    this._cloValues = value.ToList();
                }

                Threading.ExecuteAction(this.PutValuesInGraph, this);
            }
        }

        /// <summary>
        /// Gets or sets the status of the Clo graph border widget.
        /// </summary>
        public BorderStatus CloValuesStatus
        {
            get
            {
                CheckDisposedStatus();

                return _graphControl.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(() => { _graphControl.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// Gets or sets the status message of the Clo graph border widget.
        /// </summary>
        public string CloValuesStatusMessage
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
        /// Sets a bool to indicate that the Clo values shoud be configurable or not.
        /// </summary>
        public Boolean ConfiguringAllowed
        {
            get 
            {
                CheckDisposedStatus();

                return this._configuringAllowed;
            }
            set
            {
                CheckDisposedStatus();

                if (this._configuringAllowed != value)
                {
                    this._configuringAllowed = value;
                    Threading.ExecuteAction(this.UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            this._graphDecorator.Dispose();

            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        /// <summary>
        /// Disabling the host panel blocks graph edits while the status border remains visible.
        /// </summary>
        private void UpdateViewState()
        {
            this.graphPanel.Enabled = this._configuringAllowed;
        }

        private void PutValuesInGraph()
        {
            List<GraphPoint> graphPoints = this._displayGraphAsBar ? this.GetGraphPointsAsBar() : this.GetGraphPointsAsLine();

            this._graphControl.SetGraphPoints(graphPoints);
        }

        /// <summary>
        /// This generates a list of points of 4 points for each bar that should be displayed.
        /// </summary>
        /// <returns>A list of points.</returns>
        private List<GraphPoint> GetGraphPointsAsBar()
        {
            List<GraphPoint> graphPoints = new List<GraphPoint>();

            // Loop through all values and add the extra points
            for (Int32 i = 0; i < this._cloValues.Count; i++)
            {
                PointF p1 = this._cloValues[i];
                // Get alternative value
                PointF p2 = i < this._cloValues.Count - 1 ? this._cloValues[i + 1] : new PointF(this._maxBurningHours, this._maxPowerLevel);

                GraphPoint pointFirst = this._graphControl.DefaultGraphPoint;
                pointFirst.Value = new PointF(p1.X / CONVERSION_FACTOR, p1.Y);
                pointFirst.Properties.MoveDirection = Direction.Both;
                pointFirst.Properties.LinkedXPoint = LinkedPoint.PrevPoint;
                pointFirst.Properties.LinkedYPoint = LinkedPoint.NextPoint;

                // The first bar's left edge is pinned to X=0 and may only move vertically.
                if (i == 0)
                {
                    pointFirst.Properties.MoveDirection = Direction.UpDown;
                    pointFirst.Properties.LinkedXPoint = LinkedPoint.None;
                }

                graphPoints.Add(pointFirst);

                GraphPoint pointSecond = this._graphControl.DefaultGraphPoint;
                pointSecond.Value = new PointF(p2.X / CONVERSION_FACTOR, p1.Y);
                pointSecond.Properties.MoveDirection = Direction.Both;
                pointSecond.Properties.LinkedXPoint = LinkedPoint.NextPoint;
                pointSecond.Properties.LinkedYPoint = LinkedPoint.PrevPoint;

                graphPoints.Add(pointSecond);
            }

            return graphPoints;
        }

        /// <summary>
        /// This generates a list of points of 1 point for each line that should be displayed. /// The last one has a different MoveDirection to allow adding new ones.
        /// </summary>
        /// <returns>A list of points.</returns>
        private List<GraphPoint> GetGraphPointsAsLine()
        {
            List<GraphPoint> graphPoints = new List<GraphPoint>();

            // Loop through all values and add the extra points
            for (Int32 i = 0; i < this._cloValues.Count; i++)
            {
                PointF p1 = this._cloValues[i];

                GraphPoint point = this._graphControl.DefaultGraphPoint;
                point.Value = new PointF(p1.X / CONVERSION_FACTOR, p1.Y);
                point.Properties.MoveDirection = Direction.Both;

                if (i == 0)
                {
                    point.Properties.MoveDirection = Direction.UpDown;
                }

                graphPoints.Add(point);

                if (i == this._cloValues.Count - 1)
                {
                    point = this._graphControl.DefaultGraphPoint;
                    // Integer division is applied before conversion to float, so the end point
                    // uses the truncated axis maximum.
                    point.Value = new PointF(this._maxBurningHours / CONVERSION_FACTOR, p1.Y);
                    point.Properties.MoveDirection = Direction.None;
                    graphPoints.Add(point);
                }
            }

            return graphPoints;
        }

        /// <summary>
        /// Writes graph edits back into _cloValues by index. Points beyond the stored list are
        /// appended to it.
        /// </summary>
        private void GraphControlOnGraphChanged(Object sender, GraphChangedEventArgs graphChangedEventArgs)
        {
            // Re-take de values
            List<GraphPoint> graphPoints = this._graphControl.GraphPoints;

            if (graphPoints != null)
            {
                Int32 index = 0;

                for (Int32 i = 0; i < graphPoints.Count; i++)
                {
                    // In bar mode, only the even (left-edge) points carry values. In line mode,
                    // every point except the trailing fixed one does.
                    if ((this._displayGraphAsBar && i % 2 == 0) || (!this._displayGraphAsBar && i != graphPoints.Count - 1))
                    {
                        GraphPoint graphPointValue = graphPoints[i];

                        PointF pointValue = graphPointValue.Value;

                        // Axis units are converted back to hours and rounded. For example, 12.3456
                        // becomes 12346 h, and Y is rounded to a whole percent.
                        Int32 xValue = (Int32)Math.Round(pointValue.X * CONVERSION_FACTOR);
                        Int32 yValue = (Int32)Math.Round(pointValue.Y);

                        if (index < this._cloValues.Count)
                        {
                            this._cloValues[index] = new PointF(xValue, yValue);
                        }
                        else
                        {
                            this._cloValues.Add(new PointF(xValue, yValue));
                        }
                        index++;
                    }
                }
            }

            // This fires even when the graph reports no points.
            this.InvokeValuesChanged();
        }

        private void InvokeValuesChanged()
        {
            ValuesChanged?.Invoke(this, new EventArgs());
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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
            this.graphPanel.Size = new System.Drawing.Size(699, 566);
            this.graphPanel.TabIndex = 0;
            // 
            // ZentevikCloGraphControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.graphPanel);
            this.Name = "ZentevikCloGraphControl";
            this.Size = new System.Drawing.Size(699, 566);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
