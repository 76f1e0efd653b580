/*
 * Draws an editable step graph of light level over the hours of a day, built from a schedule table
 * with integer Hour, Minute and Dimlevel columns. Assigning the schedule rebuilds a list of
 * MarkControl child controls: two per row, plus an optional start mark and a closing end mark. The
 * marks are placed through the value-to-screen helpers, whose pixel scales OnPaint derives from
 * the client size. Mouse handlers hit-test the segments between consecutive marks: press selects a
 * segment and raises SceneEdit, move either highlights or drags it, and release raises
 * SceneChanged. Dragged positions stay in the marks until the schedule getter converts them back
 * into the table rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Utility;

namespace LordeMex
{
    /// <summary>
    /// WidgetStatus satisfies IWidgetStatus, and OnPaint turns its value into the colour of the
    /// two-pixel border.
    /// </summary>
    public class PlotControlTime : UserControl, IWidgetStatus
    {
        /// <summary>
        /// SceneChanged is raised on mouse up, but only when the press had hit a segment; SceneEdit
        /// is raised on that press with the chosen scene, and on every mouse up with fresh default
        /// arguments.
        /// </summary>
        public event EventHandler<EventArgs> SceneChanged;
        public event EventHandler<SceneEditEventArgs> SceneEdit;

        /// <summary>
        /// The column names are shared by CalcGraphPoints, ExtractScenesFromGraph, the hover
        /// tooltips and GetScheduleTable. Cells are read with (int) casts, so each of these columns
        /// must hold int values.
        /// </summary>
        public const string SCENE_HOUR = "Hour";
        public const string SCENE_MINUTE = "Minute";
        public const string SCENE_DIM_LEVEL = "Dimlevel";

        private const float AXIS_WIDTH = 1;
        private const float GRID_WIDTH = 1;
        /// <summary>
        /// StartHour and EndHour ignore any new value that differs from the stored float by no more
        /// than this.
        /// </summary>
        private const float TOLERANCE = 0.0001f;

        /// <summary>
        /// These are pixels reserved on the left and at the bottom for tick labels and axis titles.
        /// The constructor sets both to 50, and the coordinate helpers mix the two.
        /// </summary>
        private readonly int _xAxisIndent;
        private readonly int _yAxisIndent;
        private readonly Color _fillColor = Color.FromArgb(255, 255, 131);
        /// <summary>
        /// These are data units per grid step: hours on the x axis and level units on the y axis.
        /// Each screen scale is pixels per one such step.
        /// </summary>
        private readonly float _xTickValue;
        private readonly float _yTickValue;
        private readonly string _labelX;
        private readonly string _labelY;
        private readonly bool _connectPoints;
        private readonly bool _limitToMinDimLevel;
        private readonly bool _colorGraph;
        private readonly ToolTip _toolTip = new ToolTip();

        /// <summary>
        /// With FillStartOfGraph set, the list holds the start mark, then an A/B pair for each row,
        /// then the end mark, so n rows give 2n+2 marks; without it, 2n+1. Segment i runs from mark
        /// i to mark i+1.
        /// </summary>
        private List<MarkControl> _markControls = new List<MarkControl>();
        /// <summary>
        /// The setter stores the caller's table itself, so ExtractScenesFromGraph writes edited
        /// values straight into that same table.
        /// </summary>
        private DataTable _dimmingSchedule = new DataTable();

        /// <summary>
        /// These are the pixel bounds for vertical drags and the demo line. _dragBottomY lies below
        /// _dragTopY on screen, because y grows downwards.
        /// </summary>
        private int _dragBottomY;
        private int _dragTopY;
        /// <summary>
        /// These are pixels per tick step. They stay 0 until the first paint at a usable size, and
        /// OnPaint sets them to 1 when the control is too small.
        /// </summary>
        private int _xScreenScale;
        private int _yScreenScale;
        /// <summary>
        /// _minDimLevel is in level units and _midnightLine is in minutes after midnight; both are
        /// only drawn, apart from the drag floor that CalcGraphPoints takes from _minDimLevel.
        /// </summary>
        private int _minDimLevel;
        private int _midnightLine;

        private float _fXOrigin;
        private float _fXMax;
        private float _fYOrigin;
        private float _fYMax;
        /// <summary>
        /// While this is set, Refresh and ForceRedraw do nothing, so neither painting nor scale
        /// recalculation happens.
        /// </summary>
        private bool _suspend;
        /// <summary>
        /// _isSelected marks an active drag started by a hit in PlotControlMouseDown; _lastMouseX
        /// is the x of the previous event, used to move time segments by deltas.
        /// </summary>
        private bool _isSelected;
        private int _lastMouseX;

        /// <summary>
        /// This becomes true after the first paint that sized the scales and built marks from a
        /// non-empty schedule. Until then only the axes and the grid are drawn.
        /// </summary>
        private bool _initialized;
        private bool _midnightLineEnabled = true;
        /// <summary>
        /// When set, the next OnPaint recomputes the screen scales and rebuilds the marks. It
        /// starts true so the first paint does this.
        /// </summary>
        private bool _graphChanged = true;
        /// <summary>
        /// This is the index of the first mark of the pressed segment, or -1 when no drag is
        /// active.
        /// </summary>
        private int _markControlsSelected = -1;
        private bool _fillStartGraph = true;

        private BorderStatus _borderStatus = BorderStatus.Valid;
        /// <summary>
        /// This holds a copy of the segment currently drawn in red under the mouse. It lets a
        /// repeated hover over the same segment skip the redraw, and it is disposed whenever the
        /// highlight is cleared.
        /// </summary>
        private Line _previousMouseMoveLine;

        private bool _isTimeBased = false;

        /// <summary>
        /// The demo line's time value; zero means no demo line is drawn.
        /// </summary>
        private int _demoTime;

        /// <summary>
        /// The default graph runs over 0–24 hours with one-hour ticks and 0–100 levels with ticks
        /// of 10. Points are connected and filled, the graph is time based, and the drag floor is 0
        /// rather than the minimum level.
        /// </summary>
        public PlotControlTime()
            : this(0, 24, 0, 100, 1, 10, "Time (h)", "Light level (%)", true, true, true, false)
        {
        }

        /// <summary>
        /// The constructor only stores settings. Scales stay 0 and no marks exist until a schedule
        /// is assigned and a paint happens at a usable size.
        /// </summary>
        public PlotControlTime(float xOrigin, float xMax, float yOrigin, float yMax, float xTickValue, float yTickValue, string labelX, string labelY, bool connectPoints, bool colorBar, bool isTimeBased, bool limitToMinDimLevel)
        {
            _fXOrigin = xOrigin;
            _fYOrigin = yOrigin;
            _fXMax = xMax;
            _fYMax = yMax;
            _xTickValue = xTickValue;
            _yTickValue = yTickValue;
            _connectPoints = connectPoints;
            _labelX = labelX;
            _labelY = labelY;
            _colorGraph = colorBar;
            _isTimeBased = isTimeBased;
            _limitToMinDimLevel = limitToMinDimLevel;
            _xAxisIndent = 50;
            _yAxisIndent = 50;

            _toolTip.UseAnimation = false;
            _toolTip.UseFading = false;

            InitializeComponent();
            BackColor = ColorScheme.ZentevikGraphControlColors.BackColor;

            // These three styles together make WinForms paint into an off-screen buffer in OnPaint
            // only, which prevents flicker while dragging.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Resizing only flags the graph as changed; the scales and marks are recomputed on the
            // next paint.
            Resize += PlotControlTimeResize;
        }

        /// <summary>
        /// The getter first copies the current mark positions back into the table rows, so reading
        /// it commits any drags. The setter compares cell by cell as text. Only on a difference
        /// does it adopt the new table, rebuild the marks and flag a full redraw.
        /// </summary>
        public DataTable DynadimmerSchedule
        {
            get
            {
                CheckDisposedStatus();
                return GetDimmingSchedule();
            }
            set
            {
                CheckDisposedStatus();
                if (!CompareDataTables(_dimmingSchedule, value))
                {
                    SetDimmingSchedule(value);
                    Threading.ExecuteAction(ForceRedraw, this);
                }
            }
        }

        /// <summary>
        /// Changing the flag rebuilds the marks and forces a redraw; setting the same value again
        /// does nothing.
        /// </summary>
        public bool IsTimeBased
        {
            get
            {
                CheckDisposedStatus();
                return _isTimeBased;
            }
            set
            {
                CheckDisposedStatus();
                if (_isTimeBased != value)
                {
                    _isTimeBased = value;

                    Threading.ExecuteAction(() =>
                    {
                        CalcGraphPoints();
                        ForceRedraw();
                    }, this);
                }
            }
        }

        /// <summary>
        /// This switches between the two mark layouts described at _markControls, so the marks must
        /// be rebuilt. The segment parity used for hit-testing and dragging also flips with it.
        /// </summary>
        public bool FillStartOfGraph
        {
            get
            {
                CheckDisposedStatus();
                return _fillStartGraph;
            }
            set
            {
                CheckDisposedStatus();
                if (_fillStartGraph != value)
                {
                    _fillStartGraph = value;

                    Threading.ExecuteAction(() =>
                    {
                        CalcGraphPoints();
                        ForceRedraw();
                    }, this);
                }
            }
        }

        public bool MidnightLineEnabled
        {
            get
            {
                CheckDisposedStatus();
                return _midnightLineEnabled;
            }
            set
            {
                CheckDisposedStatus();
                if (_midnightLineEnabled != value)
                {
                    _midnightLineEnabled = value;
                    Threading.ExecuteAction(Refresh, this);
                }
            }
        }

        /// <summary>
        /// The getter truncates the float range end. The rebuild in the setter runs with the old
        /// scale, and the next paint, flagged by ForceRedraw, recomputes the scales and rebuilds
        /// the marks again with them.
        /// </summary>
        public int EndHour
        {
            get
            {
                CheckDisposedStatus();
                return (int)_fXMax;
            }
            set
            {
                CheckDisposedStatus();
                if (Math.Abs(_fXMax - value) > TOLERANCE)
                {
                    _fXMax = value;

                    Threading.ExecuteAction(() =>
                    {
                        CalcGraphPoints();
                        ForceRedraw();
                    }, this);

                    Threading.ExecuteAction(Refresh, this);
                }
            }
        }

        /// <summary>
        /// This mirrors EndHour for the range start. Scene times earlier than it are drawn on the
        /// following day, see CalculateTimePointX.
        /// </summary>
        public int StartHour
        {
            get
            {
                CheckDisposedStatus();
                return (int)_fXOrigin;
            }
            set
            {
                CheckDisposedStatus();
                if (Math.Abs(_fXOrigin - value) > TOLERANCE)
                {
                    _fXOrigin = value;

                    Threading.ExecuteAction(() =>
                    {
                        CalcGraphPoints();
                        ForceRedraw();
                    }, this);

                    Threading.ExecuteAction(Refresh, this);
                }
            }
        }

        /// <summary>
        /// Only a repaint is requested here. _dragBottomY, which uses this value when
        /// _limitToMinDimLevel is set, is recomputed only by CalcGraphPoints.
        /// </summary>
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
                    Threading.ExecuteAction(Refresh, this);
                }
            }
        }

        /// <summary>
        /// The value is in minutes and is turned into an x position by DrawMidnightLine.
        /// </summary>
        public int MidnightLine
        {
            get
            {
                CheckDisposedStatus();
                return _midnightLine;
            }
            set
            {
                CheckDisposedStatus();
                if (_midnightLine != value)
                {
                    _midnightLine = value;
                    Threading.ExecuteAction(Refresh, this);
                }
            }
        }

        /// <summary>
        /// Invalidate is called directly here rather than through Refresh, so a status change is
        /// painted even while repaint is suspended.
        /// </summary>
        public BorderStatus WidgetStatus
        {
            get
            {
                CheckDisposedStatus();
                return _borderStatus;
            }

            set
            {
                CheckDisposedStatus();
                if (_borderStatus != value)
                {
                    _borderStatus = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Clearing the suspension runs ForceRedraw and then Refresh, so the scales and marks are
        /// recomputed and painted at once. Setting it makes both calls do nothing.
        /// </summary>
        public void SetSuspendRepaint(bool suspend)
        {
            CheckDisposedStatus();
            _suspend = suspend;
            Threading.ExecuteAction(ForceRedraw, this);
            Threading.ExecuteAction(Refresh, this);
        }

        /// <summary>
        /// This keeps explicit refreshes off while suspended; Invalidate calls from elsewhere still
        /// cause paints.
        /// </summary>
        public override void Refresh()
        {
            CheckDisposedStatus();
            if (!_suspend)
            {
                base.Refresh();
            }
        }

        /// <summary>
        /// Each mark is unhooked, disposed and removed from Controls before the list is cleared.
        /// The _graphChanged flag makes the next paint rebuild them from the table.
        /// </summary>
        public void Reset()
        {
            CheckDisposedStatus();
            foreach (MarkControl markControl in _markControls)
            {
                markControl.MouseHover -= MarkMouseHover;
                markControl.Dispose();
                Controls.Remove(markControl);
            }
            _markControls.Clear();
            _graphChanged = true;
        }

        /// <summary>
        /// A value of 0 hides the line. Refresh repaints at once and OnPaint draws it last over the
        /// graph.
        /// </summary>
        public void DrawDemoLine(int time)
        {
            CheckDisposedStatus();
            _demoTime = time;
            Refresh();
        }

        /// <summary>
        /// The stored value is scaled by 0.01 before it is mapped to the x axis, and the line spans
        /// the current drag range.
        /// </summary>
        public void DrawDemoLine(Graphics g)
        {
            CheckDisposedStatus();
            if (_demoTime != 0)
            {
                int demoPosX = XValueToScreen((float)(_demoTime * 0.01));
                using (Pen markerPen = new Pen(ColorScheme.ZentevikGraphControlColors.AxisColor))
                {
                    g.DrawLine(markerPen, demoPosX, _dragTopY, demoPosX, _dragBottomY);
                }
            }
        }

        public void EnabledGui(bool enable)
        {
            CheckDisposedStatus();
            Threading.ExecuteAction(() => { Enabled = enable; }, this);
        }

        /// <summary>
        /// This returns a new empty table with the three int columns this control reads. It is not
        /// attached to the control until it is assigned to the schedule property.
        /// </summary>
        public DataTable GetScheduleTable()
        {
            CheckDisposedStatus();
            DataTable dimmingschedule = new DataTable();
            dimmingschedule.Columns.Add(PlotControlTime.SCENE_HOUR, typeof(int));
            dimmingschedule.Columns.Add(PlotControlTime.SCENE_MINUTE, typeof(int));
            dimmingschedule.Columns.Add(PlotControlTime.SCENE_DIM_LEVEL, typeof(int));

            return dimmingschedule;
        }

        /// <summary>
        /// Any layout pass triggers a repaint.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Invalidate();
        }

        /// <summary>
        /// The hover highlight copy and the tooltip are disposed before the base control. The marks
        /// are children in Controls, so base disposal covers them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _previousMouseMoveLine?.Dispose();
            _toolTip.Dispose();
            base.Dispose(disposing);
        }

        #region Control Callbacks

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Scales are recomputed only when flagged, so plain repaints during a drag reuse them
            // and do not move the marks.
            if (_graphChanged)
            {
                var p = ClientRectangle;

                // The client area must exceed 200 pixels in height (2×50+100) and 175 in width
                // (1.5×50+100) before real scales are used.
                if ((p.Height > 2 * _yAxisIndent + 100) && (p.Width > (1.5 * _xAxisIndent + 100)))
                {
                    // For example, a 775-pixel width over 0–24 hours with one-hour ticks gives
                    // (775−75)×1/24 ≈ 29.2, truncated to 29 pixels per hour. A 400-pixel height
                    // over 0–100 with ticks of 10 gives 325×10/100 = 32 pixels per tick.
                    _xScreenScale = (int)((ClientRectangle.Width - (1.5 * _xAxisIndent)) * _xTickValue / (_fXMax - _fXOrigin));
                    _yScreenScale = (int)((ClientRectangle.Height - (1.5 * _yAxisIndent)) * _yTickValue / (_fYMax - _fYOrigin));

                    // With an empty schedule the flag stays set, so every paint recomputes the
                    // scales until rows arrive.
                    if (_dimmingSchedule.Rows.Count > 0)
                    {
                        CalcGraphPoints();
                        _initialized = true;
                        _graphChanged = false;
                    }
                }
                else
                {
                    // A scale of 1 keeps the grid and axis loops finite on a tiny control.
                    _xScreenScale = 1;
                    _yScreenScale = 1;
                }
            }

            var g = e.Graphics;
            DrawXAxis(g);
            DrawYAxis(g);
            using (SolidBrush gridBackBrush = new SolidBrush(ColorScheme.ZentevikGraphControlColors.GridBackColor))
            {
                // The rectangle runs from the y-axis indent to the range end, and from the top of
                // the value range down to the x axis.
                g.FillRectangle(gridBackBrush, ClientRectangle.Left + _xAxisIndent, YValueToScreen(_fYMax), (XValueToScreen(_fXMax) - _xAxisIndent), (ClientRectangle.Bottom - _yAxisIndent - YValueToScreen(_fYMax)));
            }
            if (_initialized)
            {
                if (_dimmingSchedule.Rows.Count > 0)
                {
                    // The order matters: the gradient fill first, then the dotted grid over it,
                    // then the thick line over both.
                    if (_connectPoints && _markControls.Count > 0)
                    {
                        ColorGraph(g, _colorGraph);
                        DrawGrid(g);
                        DrawLines(g);
                    }
                    DrawMinValue(g);
                    DrawMidnightLine(g);
                    DrawDemoLine(g);
                }
            }
            else
            {
                DrawGrid(g);
            }

            // Only Invalid and Unknown give a visible coloured border; Busy, Valid and anything
            // else use the no-border colour.
            Color statusColor;
            switch (_borderStatus)
            {
                case BorderStatus.Invalid:
                    statusColor = ColorScheme.GeneralColors.StatusBorderError;
                    break;
                case BorderStatus.Unknown:
                    statusColor = ColorScheme.GeneralColors.StatusBorderWarning;
                    break;
                case BorderStatus.Busy:
                case BorderStatus.Valid:
                default:
                    statusColor = ColorScheme.GeneralColors.StatusBorderNoBorder;
                    break;
            }
            ControlPaint.DrawBorder(e.Graphics, DisplayRectangle, statusColor, 2, ButtonBorderStyle.Solid, statusColor, 2, ButtonBorderStyle.Solid, statusColor, 2, ButtonBorderStyle.Solid, statusColor, 2, ButtonBorderStyle.Solid);
        }
        #endregion

        #region Private Methods
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// While suspended this neither flags nor invalidates, so a change made during suspension
        /// is only picked up by SetSuspendRepaint(false) or a later resize.
        /// </summary>
        private void ForceRedraw()
        {
            if (!_suspend)
            {
                _graphChanged = true;
                Invalidate();
            }
        }

        /// <summary>
        /// Two null tables count as equal, and one null counts as different. Otherwise the row and
        /// column counts must match and every cell must give the same ToString text. Column names
        /// and types are not compared.
        /// </summary>
        private bool CompareDataTables(DataTable first, DataTable second)
        {
            if (first == null && second == null)
            {
                return true;
            }
            if (first != null && second != null)
            {
                if (first.Rows.Count == second.Rows.Count)
                {
                    if (first.Columns.Count == second.Columns.Count)
                    {
                        for (int rows = 0; rows < first.Rows.Count; rows++)
                        {
                            for (int columns = 0; columns < first.Columns.Count; columns++)
                            {
                                if (first.Rows[rows][columns].ToString() != second.Rows[rows][columns].ToString())
                                {
                                    return false;
                                }
                            }
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// The rows are overwritten in place from the marks, so the returned table shows the graph
        /// as dragged.
        /// </summary>
        private DataTable GetDimmingSchedule()
        {
            ExtractScenesFromGraph();
            return _dimmingSchedule;
        }

        /// <summary>
        /// Reset and CalcGraphPoints both clear the marks; CalcGraphPoints then rebuilds them from
        /// the new table and repaints.
        /// </summary>
        private void SetDimmingSchedule(DataTable dimmingScheduleDataSet)
        {
            _dimmingSchedule = dimmingScheduleDataSet;

            Threading.ExecuteAction(Reset, this);
            Threading.ExecuteAction(() =>
            {
                CalcGraphPoints();
                Refresh();
            }, this);
        }

        #region Control Events

        private void PlotControlTimeResize(object sender, EventArgs e)
        {
            _graphChanged = true;
            Refresh();
        }

        /// <summary>
        /// Even mark indexes other than 0 show only the level; all others show level and time. The
        /// time comes from the x value in minutes, so 25.5 gives 1530 minutes, whose Hours part of
        /// 1 shows as 01:30.
        /// </summary>
        private void MarkMouseHover(object sender, EventArgs e)
        {
            MarkControl point = (MarkControl)sender;
            int markControlIndex = _markControls.IndexOf(point);

            if (markControlIndex % 2 == 0 && markControlIndex != 0)
            {
                _toolTip.ForeColor = Color.Black;
                _toolTip.SetToolTip(point, "Light level: " + (int)YScreenToValue(point.Center.Y));
            }
            else
            {
                TimeSpan sceneTime = TimeSpan.FromMinutes(Convert.ToInt32(XScreenToValue(point.Center.X) * 60));
                _toolTip.ForeColor = Color.Black;
                _toolTip.SetToolTip(point, "Light level: " + (int)YScreenToValue(point.Center.Y) + Environment.NewLine + "Time: " + String.Format("{0:00}:{1:00}", sceneTime.Hours, sceneTime.Minutes));
            }
        }


        #endregion

        /// <summary>
        /// The loop walks the marks in steps of two and writes one scene per step into the rows, in
        /// order. It relies on the table still having the row count the marks were built from.
        /// </summary>
        private void ExtractScenesFromGraph()
        {
            int scene = 0;
            DateTime today = DateTime.Today;
            // Before the first sized paint the scales are zero, so the marks cannot be mapped back.
            if (_xScreenScale == 0 || _yScreenScale == 0)
            {
                return;
            }
            // With the start mark, step 0 takes its time from mark 1 (A of row 0) and its level
            // from mark 2 (B of row 0). Without it, the time comes from mark 1 (B of row 0) and
            // the level from mark 2 (A of row 1, drawn at row 0's level). Either way n rows give n
            // steps.
            for (int markControlIndex = 0; markControlIndex < _markControls.Count - 2; markControlIndex += 2)
            {
                int level = Convert.ToInt32(YScreenToValue(_markControls[markControlIndex + 2].Center.Y));
                int time = Convert.ToInt32(XScreenToValue(_markControls[markControlIndex + 1].Center.X) * 60);

                // Adding the minutes to today wraps times past midnight: x value 25.5 gives 1530
                // minutes, which stores Hour 1 and Minute 30.
                _dimmingSchedule.Rows[scene][SCENE_HOUR] = today.Add(TimeSpan.FromMinutes(time)).Hour;
                _dimmingSchedule.Rows[scene][SCENE_MINUTE] = today.Add(TimeSpan.FromMinutes(time)).Minute;
                _dimmingSchedule.Rows[scene][SCENE_DIM_LEVEL] = level;
                scene++;
            }
        }

        /// <summary>
        /// Existing marks are removed first, then rebuilt from the rows in table order using the
        /// current scales. Rows are not sorted, so they are expected in time order, which the drag
        /// clamps in PlotControlMouseMove also keep.
        /// </summary>
        private void CalcGraphPoints()
        {
            foreach (MarkControl markControl in _markControls)
            {
                markControl.MouseHover -= MarkMouseHover;
                markControl.Dispose();
                Controls.Remove(markControl);
            }
            _markControls.Clear();

            // With no rows, the graph is left without marks and the drag bounds keep their old
            // values.
            if (_dimmingSchedule.Rows.Count == 0)
            {
                return;
            }

            float currentDimLevel = 0;

            // The drag range runs from _dragBottomY to _dragTopY. When _limitToMinDimLevel is set, the lower
            // edge is the minimum dim level, so a drag cannot go below it.
            _dragBottomY = YValueToScreen(_limitToMinDimLevel ? _minDimLevel : 0);
            _dragTopY = YValueToScreen(_fYMax);

            // The start mark takes the last row's level, so the graph begins at the level carried
            // over from the previous day. That same value becomes the "previous level" for row 0's
            // A mark.
            if (FillStartOfGraph)
            {
                currentDimLevel = (int)_dimmingSchedule.Rows[_dimmingSchedule.Rows.Count - 1][SCENE_DIM_LEVEL];
                MarkControl mark = new MarkControl(true, new Point(XValueToScreen(_fXOrigin), YValueToScreen(currentDimLevel)));
                _markControls.Add(mark);
            }

            // At each scene time an A mark at the previous level and a B mark at the scene's level
            // form a vertical step. Without the start mark, row 0's A mark sits at level 0.
            foreach (DataRow scene in _dimmingSchedule.Rows)
            {
                float hourMarker = CalculateTimePointX((int)scene[SCENE_HOUR], (int)scene[SCENE_MINUTE], 0);

                MarkControl markA = new MarkControl(true, new Point(XValueToScreen(hourMarker), YValueToScreen(currentDimLevel)));
                _markControls.Add(markA);

                MarkControl markB = new MarkControl(true, new Point(XValueToScreen(hourMarker), YValueToScreen((int)scene[SCENE_DIM_LEVEL])));
                _markControls.Add(markB);
                currentDimLevel = (int)scene[SCENE_DIM_LEVEL];
            }
            // The closing mark extends the last level to the right end of the range.
            MarkControl markFinal = new MarkControl(true, new Point(XValueToScreen(_fXMax), YValueToScreen(currentDimLevel)));
            _markControls.Add(markFinal);

            // Marks are added to Controls and hooked only after the whole list is built.
            foreach (MarkControl markControl in _markControls)
            {
                Controls.Add(markControl);
                markControl.MouseHover += MarkMouseHover;
            }
        }

        /// <summary>
        /// This is the inverse of XValueToScreen: with scale 29 and tick 1, pixel 224 gives 0 +
        /// (224 − 50)/29 = 6 hours.
        /// </summary>
        private float XScreenToValue(int value)
        {
            return _fXOrigin + (value - ClientRectangle.Left - _yAxisIndent) * _xTickValue / _xScreenScale;
        }

        /// <summary>
        /// This is the inverse of YValueToScreen: with bottom 400, scale 32 and tick 10, pixel 190
        /// gives (400 − 50 − 190)×10/32 = 50.
        /// </summary>
        private float YScreenToValue(int value)
        {
            return _fYOrigin + (ClientRectangle.Bottom - _xAxisIndent - value) * _yTickValue / _yScreenScale;
        }

        /// <summary>
        /// With scale 29 and tick 1, the value 6 maps to 0 + 50 + 6×29 = 224. Convert.ToInt32
        /// rounds to the nearest pixel.
        /// </summary>
        private int XValueToScreen(float value)
        {
            return Convert.ToInt32(ClientRectangle.Left + _yAxisIndent + (value - _fXOrigin) * _xScreenScale / _xTickValue);
        }

        /// <summary>
        /// With bottom 400, scale 32 and tick 10, the value 50 maps to 400 − (50×3.2 + 50) = 190.
        /// The int-by-float division keeps the fraction.
        /// </summary>
        private int YValueToScreen(float value)
        {
            return Convert.ToInt32((ClientRectangle.Bottom - ((value - _fYOrigin) * (_yScreenScale / _yTickValue) + _xAxisIndent)));
        }

        /// <summary>
        /// The step line is closed down to the x axis and filled with a vertical gradient over the
        /// whole client area. The points array must be non-empty, which OnPaint guarantees by
        /// checking the mark count.
        /// </summary>
        private void ColorGraph(Graphics g, Point[] points, bool fill)
        {
            if (!fill)
            {
                return;
            }

            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(ClientRectangle,
                ColorScheme.ZentevikGraphControlColors.BrightColor, ColorScheme.ZentevikGraphControlColors.DarkColor,
                LinearGradientMode.Vertical))
            {
                // These two points drop from the last x and then from the first x to the axis
                // line, so the figure goes around the area under the line. FillPath closes it back
                // to the first point.
                Point[] baselinePoints = new Point[]
                {
                    new Point(points[points.Length - 1].X,
                        (int)(ClientRectangle.Bottom + (_fYOrigin * _yScreenScale / _yTickValue - _yAxisIndent))),
                    new Point(points[0].X,
                        ClientRectangle.Bottom + ((int)(_fYOrigin * _yScreenScale / _yTickValue) - _yAxisIndent))
                };
                using (GraphicsPath pathGradient = new GraphicsPath())
                {
                    pathGradient.StartFigure();
                    pathGradient.AddLines(points);
                    pathGradient.AddLines(baselinePoints);
                    g.FillPath(gradientBrush, pathGradient);
                }
            }
        }

        /// <summary>
        /// This traces the mark centres in list order as one open 3-pixel path, which is the step
        /// line itself.
        /// </summary>
        private void DrawLines(Graphics g)
        {

            Point[] points = new Point[_markControls.Count];
            for (int i = 0; i < _markControls.Count; i++)
            {
                points[i] = _markControls[i].Center;
            }
            using (GraphicsPath graphicsPath = new GraphicsPath())
            {
                graphicsPath.StartFigure();
                graphicsPath.AddLines(points);
                using (Pen p = new Pen(ColorScheme.ZentevikGraphControlColors.LineColor, 3))
                {
                    g.DrawPath(p, graphicsPath);
                }
            }
        }

        /// <summary>
        /// The mark centres are gathered in list order, so the fill follows the same step shape as
        /// DrawLines.
        /// </summary>
        private void ColorGraph(Graphics g, bool fill)
        {
            Point[] points = new Point[_markControls.Count];

            for (int i = 0; i < _markControls.Count; i++)
            {
                points[i] = _markControls[i].Center;
            }

            ColorGraph(g, points, fill);
        }

        /// <summary>
        /// Vertical lines start at the y-axis indent and step by one x scale across the full width.
        /// Horizontal lines step up from the x axis by one y scale until they pass the top of the
        /// range.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            using (Pen gridPen = new Pen(ColorScheme.ZentevikGraphControlColors.GridColor, GRID_WIDTH) { DashStyle = DashStyle.Dot })
            {
                for (float x = _xAxisIndent; x < ClientRectangle.Width; x += _xScreenScale)
                {
                    g.DrawLine(gridPen, ClientRectangle.Left + x, ClientRectangle.Bottom - _yAxisIndent, x, YValueToScreen(_fYMax));
                }

                for (float y = ClientRectangle.Height - _yAxisIndent; y >= YValueToScreen(_fYMax); y -= _yScreenScale)
                {
                    g.DrawLine(gridPen, ClientRectangle.Left + _xAxisIndent, y, ClientRectangle.Right, y);
                }
            }
        }

        /// <summary>
        /// The translucent band spans from the minimum level down to the origin level over the full
        /// x range, and a dashed line marks the minimum level itself.
        /// </summary>
        private void DrawMinValue(Graphics g)
        {
            float minDimLevelY = (ClientRectangle.Bottom - ((int)((_minDimLevel * _yScreenScale) / _yTickValue) + _yAxisIndent - (int)(_fYOrigin * _yScreenScale / _yTickValue)));
            using (SolidBrush minLevelBrush = new SolidBrush(Color.FromArgb(90, _fillColor)))
            {
                g.FillRectangle(minLevelBrush, ClientRectangle.Left + _xAxisIndent, YValueToScreen(_minDimLevel),
                    XValueToScreen(_fXMax) - XValueToScreen(_fXOrigin), YValueToScreen(_fYOrigin) - YValueToScreen(_minDimLevel));
            }

            using (Pen gridPen = new Pen(Color.FromArgb(234, 236, 255), 2) { DashStyle = DashStyle.Dash })
            {
                g.DrawLine(gridPen, ClientRectangle.Left + _xAxisIndent, minDimLevelY, XValueToScreen(_fXMax), minDimLevelY);
            }
        }

        /// <summary>
        /// The minute count is added to a fixed midnight base to split it into hour and minute.
        /// Hours before noon are moved to the next day so they line up with scene times past 24.
        /// </summary>
        private void DrawMidnightLine(Graphics g)
        {
            if (_midnightLineEnabled)
            {
                DateTime start = new DateTime(1970, 1, 2, 0, 0, 0);
                DateTime midnight = start.AddMinutes(_midnightLine);
                int midnightHour = midnight.Hour;
                int midnightMinute = midnight.Minute;
                // For example, a value of 90 gives 01:30; the hour 1 becomes 25, so time = 25.5. A
                // value of 1320 gives 22:00 and stays at 22.
                if (midnightHour < 12)
                {
                    midnightHour += 24;
                }

                double time = midnightHour + (midnightMinute / 60.0);
                // This is the same mapping as XValueToScreen with the origin offset truncated to
                // whole pixels: 25.5 with scale 29, tick 1 and origin 12 gives 739.5 + 50 − 348 =
                // 441.5.
                float xLinePosition = (float)((time * _xScreenScale) / _xTickValue) + _xAxisIndent - (int)(_fXOrigin * _xScreenScale / _xTickValue);
                using (Pen gridPen = new Pen(ColorScheme.ZentevikGraphControlColors.LineColor, 2) { DashStyle = DashStyle.Dot })
                {
                    g.DrawLine(gridPen, xLinePosition, YValueToScreen(_fYMax), xLinePosition, YValueToScreen(_fYOrigin));
                }
            }
        }

        /// <summary>
        /// One tick is drawn per x scale step from the axis indent to the range end, and every tick
        /// gets a long mark and a label.
        /// </summary>
        private void DrawXAxis(Graphics g)
        {
            using (Font axisFont = new Font("Verdana", 8f))
            {
                g.DrawString(_labelX, axisFont, Brushes.Black, new PointF(ClientRectangle.Width / 2f, ClientRectangle.Bottom - _yAxisIndent / 2));

                float currentValue = _fXOrigin;
                int iTick = 0;
                using (Pen pen = new Pen(ColorScheme.ZentevikGraphControlColors.AxisColor, AXIS_WIDTH))
                {
                    using (SolidBrush blackbrush = new SolidBrush(Color.Black))
                    {
                        for (float x = _xAxisIndent; x < XValueToScreen(_fXMax); x += _xScreenScale)
                        {
                            int length = 3;

                            if ((iTick % 1) == 0)
                            {
                                float value = currentValue;
                                // Values past 24 are shown as clock hours, so 26 is labelled 2.
                                // Only one day is subtracted.
                                if (value > 24)
                                {
                                    value -= 24;
                                }
                                string tickLabel = value.ToString("0.#");
                                g.DrawString(tickLabel, axisFont, blackbrush, x, ClientRectangle.Bottom - (_xAxisIndent - axisFont.Height / 3));


                                length = 6;
                            }
                            g.DrawLine(pen, ClientRectangle.Left + x, ClientRectangle.Bottom - _yAxisIndent - length, ClientRectangle.Left + x,
                                ClientRectangle.Bottom - _yAxisIndent + length);

                            currentValue += _xTickValue;
                            iTick++;
                        }
                    }
                    g.DrawLine(pen, ClientRectangle.Left + _xAxisIndent, ClientRectangle.Bottom - _yAxisIndent, XValueToScreen(_fXMax),
                        ClientRectangle.Bottom - _yAxisIndent);
                }
            }
        }

        /// <summary>
        /// The rotated title is drawn first, and then the ticks are drawn upward from the axis with
        /// right-aligned labels.
        /// </summary>
        private void DrawYAxis(Graphics g)
        {
            using (Pen pen = new Pen(ColorScheme.ZentevikGraphControlColors.AxisColor, AXIS_WIDTH))
            {
                g.DrawLine(pen, ClientRectangle.Left + _xAxisIndent, YValueToScreen(_fYMax), ClientRectangle.Left + _xAxisIndent,
                        ClientRectangle.Bottom - _yAxisIndent);

                using (Font axisFont = new Font("Verdana", 8f))
                {
                    float stringWidth = g.MeasureString(_labelY, Font).Width;
                    float stringHeight = g.MeasureString(_labelY, Font).Height;
                    // move the origin to midway the length and still indent height of the string
                    g.TranslateTransform(stringHeight + 5, (ClientRectangle.Height + (stringWidth / 2.0f)) - 50);
                    // turn 180 to have the text in the proper direction
                    g.RotateTransform(180);
                    using (StringFormat vertical = new StringFormat(StringFormatFlags.DirectionVertical))
                    {
                        g.DrawString(_labelY, axisFont, Brushes.Black, new PointF(ClientRectangle.Left + 4, ClientRectangle.Top + (ClientRectangle.Height / 3)), vertical);
                    }
                    // The transform must be reset before the tick labels, or they would be drawn
                    // rotated and shifted.
                    g.ResetTransform();

                    float currentValue = _fYOrigin;
                    int iTick = 0;
                    using (SolidBrush blackbrush = new SolidBrush(Color.Black))
                    {
                        for (float y = ClientRectangle.Height - _yAxisIndent; y >= YValueToScreen(_fYMax); y -= _yScreenScale)
                        {
                            int length = 3;

                            if ((iTick % 1) == 0)
                            {
                                float value = currentValue;
                                // The labels are padded to four characters, so 10 prints as "  10"
                                // and lines up with 100.
                                string tickLabel = string.Format("{0,4:0.#}", value);
                                g.DrawString(tickLabel, axisFont, blackbrush, ClientRectangle.Left + _xAxisIndent - axisFont.Height - 24, y - axisFont.Height);
                                length = 6;
                            }

                            g.DrawLine(pen, ClientRectangle.Left + _xAxisIndent - length, y, ClientRectangle.Left + _xAxisIndent + length, y);

                            currentValue += _yTickValue;
                            iTick++;
                        }
                    }
                }
            }
        }

        #endregion

        #region Initialize Component

        /// <summary>
        /// Mouse and size handlers are wired here; resize handling is added separately in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "PlotControlTime";
            Size = new Size(128, 120);
            MouseMove += PlotControlMouseMove;
            MouseDown += PlotControlMouseDown;
            MouseUp += PlotControlMouseUp;
            SizeChanged += PlotControlSizeChanged;
            ResumeLayout(false);
        }

        /// <summary>
        /// The control is never left at zero width or height.
        /// </summary>
        private void PlotControlSizeChanged(object sender, EventArgs e)
        {
            if (Width == 0) Width = 1;
            if (Height == 0) Height = 1;
            Invalidate();
        }

        /// <summary>
        /// Segments are tested in order and the first one under the pointer wins. That segment
        /// becomes the drag target, and SceneEdit is raised with the scene it belongs to.
        /// </summary>
        private void PlotControlMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                using (Line line = new Line())
                {
                    for (int i = 0; i < _markControls.Count - 1; i++)
                    {
                        line.Mark1 = _markControls[i];
                        line.Mark2 = _markControls[i + 1];

                        if (line.IsInLine(new Point(e.X, e.Y)))
                        {
                            _lastMouseX = e.X;
                            _isSelected = true;
                            _markControlsSelected = i;

                            SceneEditEventArgs selectScene = new SceneEditEventArgs();
                            // The first segment with a start mark carries the last row's level, so
                            // it maps to the last scene. With 3 rows there are 8 marks, giving (8
                            // − 2)/2 − 1 = 2.
                            if (_markControlsSelected == 0 && FillStartOfGraph)
                            {
                                selectScene.SceneNumber = ((_markControls.Count - 2) / 2) - 1;
                            }
                            else if (_markControlsSelected == 0)
                            {
                                selectScene.SceneNumber = 0;
                            }
                            else
                            {
                                // With a start mark, segment i works out to (i-1)/2, so segments
                                // 1 and 2 select scene 0 and segments 3 and 4 select scene 1.
                                // Without it, segment i belongs to scene i/2.
                                selectScene.SceneNumber = FillStartOfGraph ? (int)((_markControlsSelected / 2.0) - 0.5) : _markControlsSelected / 2;
                            }

                            selectScene.SceneCount = 1;
                            InvokeSceneEdit(selectScene);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SceneChanged only signals that a drag ended; the rows themselves are updated later, when
        /// the schedule getter is read.
        /// </summary>
        private void PlotControlMouseUp(object sender, MouseEventArgs e)
        {
            if (_isSelected)
            {
                InvokeSceneChanged();
            }
            _isSelected = false;
            _markControlsSelected = -1;

            InvokeSceneEdit(new SceneEditEventArgs());
        }

        private void InvokeSceneChanged()
        {
            SceneChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeSceneEdit(SceneEditEventArgs args)
        {
            SceneEdit?.Invoke(this, args);
        }

        #region MouseMove
        /// <summary>
        /// When nothing is pressed, the segment under the pointer is highlighted in red with a
        /// tooltip. During a drag, a level segment moves vertically and a time segment moves
        /// horizontally, both kept inside bounds. Either way only mark positions change.
        /// </summary>
        private void PlotControlMouseMove(object sender, MouseEventArgs e)
        {
            // Pending window messages are processed before the move is handled.
            Application.DoEvents();

            if (_dimmingSchedule.Rows.Count == 0)
            {
                return;
            }
            using (Graphics g = CreateGraphics())
            {
                Point p = new Point(e.X, e.Y);
                using (Line line = new Line())
                {
                    if (_isSelected)
                    {
                        _previousMouseMoveLine?.Dispose();
                        _previousMouseMoveLine = null;
                        // A press that hit no segment sets _isSelected false, but this also guards
                        // against the index still being -1.
                        if (_markControlsSelected == -1) return;

                        line.Mark1 = _markControls[_markControlsSelected];
                        line.Mark2 = _markControls[_markControlsSelected + 1];
                        Cursor.Current = Cursors.Hand;

                        Point pos = Cursor.Position;
                        // When the pointer leaves the drag range, the screen cursor is pushed back
                        // by the overshoot. If e.Y is 10 with _dragTopY at 30, the cursor moves 20
                        // pixels down.
                        if (e.Y < _dragTopY)
                        {
                            pos.Y = pos.Y - (e.Y - _dragTopY);
                        }
                        if (e.Y > _dragBottomY)
                        {
                            pos.Y = pos.Y + (_dragBottomY - e.Y);
                        }
                        Cursor.Position = pos;
                        if (e.Y < _dragTopY)
                        {
                            p.Y = _dragTopY;
                        }
                        if (e.Y > _dragBottomY)
                        {
                            p.Y = _dragBottomY;
                        }

                        // With the start mark, even segments are horizontal and carry a level;
                        // without it, odd segments are. Those are dragged vertically and the
                        // others horizontally.
                        if ((_markControlsSelected % 2 == 0 && FillStartOfGraph) || (_markControlsSelected % 2 == 1 && !FillStartOfGraph))
                        {
                            if ((_markControlsSelected == 0 ||
                                _markControlsSelected == _markControls.Count - 2) && FillStartOfGraph)
                            {
                                // We have selected the first or last "mark" that represents the first or the last "dim level", changing this one will change all dim-levels
                                // Set all dim values (they are the same)
                                _markControls[0].Center = new Point(_markControls[0].Center.X, p.Y);
                                _markControls[1].Center = new Point(_markControls[1].Center.X, p.Y);
                                _markControls[_markControls.Count - 2].Center = new Point(_markControls[_markControls.Count - 2].Center.X, p.Y);
                                _markControls[_markControls.Count - 1].Center = new Point(_markControls[_markControls.Count - 1].Center.X, p.Y);
                            }
                            else
                            {
                                // Just change the dim-value, time is not affected
                                _markControls[_markControlsSelected].Center = new Point(_markControls[_markControlsSelected].Center.X, p.Y);
                                _markControls[_markControlsSelected + 1].Center = new Point(_markControls[_markControlsSelected + 1].Center.X, p.Y);
                            }
                            // The level is shown in red while it is below the minimum level.
                            _toolTip.ForeColor = Convert.ToInt32(YScreenToValue(p.Y)) < _minDimLevel ? Color.Red : Color.Black;
                            _toolTip.SetToolTip(this, "Light level: " + Convert.ToInt32(YScreenToValue(p.Y)));
                        }
                        else
                        {
                            // Both marks of the vertical step move by the pointer's x delta since
                            // the last event, so the step keeps its shape.
                            float newpos = _markControls[_markControlsSelected].Center.X + (e.X - _lastMouseX);
                            float newpos2 = _markControls[_markControlsSelected + 1].Center.X + (e.X - _lastMouseX);
                            // Without the start mark, segment 0 is row 0's step, and its time
                            // cannot be dragged.
                            if (_markControlsSelected == 0)
                            {
                                return;
                            }

                            // The step is kept at least one pixel right of the previous mark and
                            // one pixel left of the mark after it, and within the x range.
                            float minValue = XValueToScreen(_fXOrigin);
                            minValue = Math.Max(minValue, _markControls[_markControlsSelected - 1].Center.X + 1);

                            float maxValue = XValueToScreen(_fXMax);
                            if (_markControls.Count > _markControlsSelected + 2)
                            {
                                maxValue = Math.Min(_markControls[_markControlsSelected + 2].Center.X - 1, maxValue);
                            }

                            // When clamped, both x values are set equal so the step stays
                            // vertical.
                            if (newpos < minValue)
                            {
                                newpos = Math.Max(newpos, minValue);
                                newpos2 = newpos;
                            }
                            if (newpos2 > maxValue)
                            {
                                newpos2 = Math.Min(maxValue, newpos2);
                                newpos = newpos2;
                            }
                            _markControls[_markControlsSelected].Center = new Point((int)newpos, _markControls[_markControlsSelected].Center.Y);
                            _markControls[_markControlsSelected + 1].Center = new Point((int)newpos2, _markControls[_markControlsSelected + 1].Center.Y);
                            _lastMouseX = e.X;
                            // The tooltip shows the new time as clock hours, wrapping past 24 as
                            // in ExtractScenesFromGraph.
                            TimeSpan sceneTime = TimeSpan.FromMinutes(Convert.ToInt32(XScreenToValue((int)newpos) * 60));
                            _toolTip.SetToolTip(this, "Time: " + String.Format("{0:00}:{1:00}", sceneTime.Hours, sceneTime.Minutes));
                        }
                        // The full repaint redraws the line and fill from the moved marks.
                        Refresh();
                    }
                    else
                    {
                        // The segment's centres are copied into the line's own marks, so the
                        // stored highlight copy does not follow later mark changes.
                        for (int i = 0; i < _markControls.Count - 1; i++)
                        {
                            line.Mark1.Center = _markControls[i].Center;
                            line.Mark2.Center = _markControls[i + 1].Center;

                            if (line.IsInLine(p))
                            {
                                // The red highlight is redrawn only when the pointer enters a
                                // different segment; the Refresh first erases the previous
                                // highlight.
                                if (!IsSameLine(_previousMouseMoveLine, line))
                                {
                                    _previousMouseMoveLine?.Dispose();
                                    _previousMouseMoveLine = null;
                                    Refresh();

                                    DataRow scene;
                                    if (_fillStartGraph)
                                    {
                                        // With the start mark, the first segment (i = 0) and the
                                        // last one (i = 2n) both carry the last row's level. Other
                                        // segments map to row (i − 1)/2, so i = 3 and i = 4 both
                                        // give row 1.
                                        if (i == 0 || i / 2 == _dimmingSchedule.Rows.Count)
                                        {
                                            scene = _dimmingSchedule.Rows[_dimmingSchedule.Rows.Count - 1];
                                        }
                                        else
                                        {
                                            scene = _dimmingSchedule.Rows[((i - 1) / 2)];
                                        }
                                    }
                                    else
                                    {
                                        if (i == 0)
                                        {
                                            scene = _dimmingSchedule.Rows[0];
                                        }
                                        else
                                        {
                                            scene = _dimmingSchedule.Rows[i / 2];
                                        }
                                    }

                                    // Equal y values mean a horizontal segment, so its level is
                                    // shown; otherwise the scene time is shown.
                                    if (line.Mark1.Center.Y == line.Mark2.Center.Y)
                                    {
                                        _toolTip.ForeColor = (int)scene[SCENE_DIM_LEVEL] < _minDimLevel ? Color.Red : Color.Black;
                                        _toolTip.SetToolTip(this, "Light level: " + (int)scene[SCENE_DIM_LEVEL]);
                                        _toolTip.InitialDelay = 0;
                                    }
                                    else
                                    {
                                        _toolTip.ForeColor = Color.Black;
                                        _toolTip.SetToolTip(this, "Time: " + new DateTime(1970, 1, 1, (int)scene[SCENE_HOUR], (int)scene[SCENE_MINUTE], 0).ToString("HH:mm"));
                                        _toolTip.InitialDelay = 0;
                                    }
                                    Cursor = Cursors.Hand;

                                    // The highlight is drawn straight onto the control through
                                    // CreateGraphics, so the next Refresh removes it.
                                    _previousMouseMoveLine = new Line(line);
                                    using (Pen markerPen = new Pen(Color.Red, 3f))
                                    {
                                        g.DrawLine(markerPen, _previousMouseMoveLine.Mark1.Center, _previousMouseMoveLine.Mark2.Center);
                                    }
                                }
                                return;
                            }
                        }

                        // After leaving every segment, any highlight is erased once and the cursor
                        // and tooltip are reset.
                        if (_previousMouseMoveLine != null)
                        {
                            Refresh();
                            _previousMouseMoveLine?.Dispose();
                            _previousMouseMoveLine = null;
                        }

                        Cursor = Cursors.Default;
                        _toolTip.RemoveAll();
                    }
                }
            }
        }

        /// <summary>
        /// Two lines match when both endpoint centres are equal; a null on either side never
        /// matches.
        /// </summary>
        private bool IsSameLine(Line lineA, Line lineB)
        {
            if (lineA == null || lineB == null)
            {
                return false;
            }

            return lineA.Mark1.Center == lineB.Mark1.Center && lineA.Mark2.Center == lineB.Mark2.Center;
        }
        #endregion

        /// <summary>
        /// Times before the range start are moved to the next day. With origin 12, a scene at 01:30
        /// gives 1.5, which becomes 25.5 and is drawn to the right of 12.
        /// </summary>
        private float CalculateTimePointX(float hour, float minute, float second)
        {
            double time = hour + (minute / 60.0) + (second / 3600.0);
            if (time < _fXOrigin)
            {
                time += 24;
            }
            return (float)time;
        }
        #endregion

        /// <summary>
        /// A line pairs two MarkControls as segment endpoints for hit-testing. PlotControlMouseDown
        /// points it at the real marks, while the hover path and the copy constructor only copy
        /// centres into the line's own marks.
        /// </summary>
        public class Line : UserControl
        {
            private MarkControl _mark1 = new MarkControl();
            private MarkControl _mark2 = new MarkControl();

            public Line()
            {

            }

            /// <summary>
            /// Only the centres are copied, so the new line keeps its own marks independent of the
            /// source.
            /// </summary>
            public Line(Line line)
            {
                _mark1.Center = line.Mark1.Center;
                _mark2.Center = line.Mark2.Center;
            }

            public MarkControl Mark1
            {
                get
                {
                    CheckDisposedStatus();
                    return _mark1;
                }
                set
                {
                    CheckDisposedStatus();
                    _mark1 = value;
                }
            }

            public MarkControl Mark2
            {
                get
                {
                    CheckDisposedStatus();
                    return _mark2;
                }
                set
                {
                    CheckDisposedStatus();
                    _mark2 = value;
                }
            }

            /// <summary>
            /// The segment is widened with a 5-pixel pen and the point is tested against that area.
            /// Segments of zero length never match.
            /// </summary>
            public bool IsInLine(Point pnt)
            {
                CheckDisposedStatus();
                bool isInLine = false;

                if (Mark1.Center != Mark2.Center)
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        path.AddLine(Mark1.Center, Mark2.Center);
                        using (Pen pn = new Pen(Color.Black, 5f))
                        {
                            path.Widen(pn);
                        }

                        if (path.IsVisible(pnt))
                        {
                            isInLine = true;
                        }
                    }
                }
                return isInLine;
            }

            private void CheckDisposedStatus()
            {
                if (IsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
            }
        }

        public enum ScheduleType
        {
            Simple,
            Full
        }
    }
}
