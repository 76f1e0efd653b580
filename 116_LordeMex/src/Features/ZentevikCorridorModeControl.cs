/*
 * Edits the settings of a corridor dimming mode, with sliders and checkboxes that are linked to a
 * draggable graph of light level over time. Each public property checks that the control is not
 * disposed and then reads a child widget directly, or writes through Threading.ExecuteAction with
 * this control. When the level or fade sliders change, PutValuesInGraph rebuilds an eight-point
 * profile from their values. Dragging that profile runs GraphChanged, which writes the values back
 * through the public setters, with _suspendEvents set so the graph is not rebuilt while that
 * happens. Every change to a setting ends by raising ValuesChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public partial class ZentevikCorridorModeControl : UserControl
    {
        /// <summary>
        /// Vertical range of the graph, in the light-level percent it shows; every plotted point is
        /// capped at MAX_Y.
        /// </summary>
        private const int MAX_Y = 100;
        private const int MIN_Y = 0;
        /// <summary>
        /// Horizontal range of the graph. The right-most profile point lies at most at 215 (200
        /// plus the largest fade index of 15), so it stays inside this range.
        /// </summary>
        private const int MAX_X = 220;
        private const int MIN_X = 0;
        /// <summary>
        /// Fixed x positions and widths for the activation, on and prolong phases of the profile.
        /// The ActivationTime and ProlongTime sliders never move them; only FadeTime changes x
        /// positions.
        /// </summary>
        private const int ACTIVATION_PLOT_TIME = 10;
        private const int ON_PLOT_TIME = 100;
        private const int PROLONG_PLOT_TIME = 100;

        /// <summary>
        /// Created in the constructor and placed in plotPanel. The constructor adds no points to
        /// it; they come from PutValuesInGraph.
        /// </summary>
        private readonly GraphControl _graphControl;
        /// <summary>
        /// Each decorator wraps one slider and holds that slider's status message. All of them are
        /// disposed in Dispose.
        /// </summary>
        private readonly ZentevikStatusDecorator _normalLevelDecorator;
        private readonly ZentevikStatusDecorator _backgroundLevelDecorator;
        private readonly ZentevikStatusDecorator _fadeDelayTimeDecorator;
        private readonly ZentevikStatusDecorator _fadeTimeDecorator;
        private readonly ZentevikStatusDecorator _prolongTimeDecorator;
        private readonly ZentevikStatusDecorator _activationTimeDecorator;

        /// <summary>
        /// True while GraphChanged writes dragged values back into the sliders; PutValuesInGraph
        /// does nothing while it is set.
        /// </summary>
        private bool _suspendEvents;
        /// <summary>
        /// Starts true to match the fade delay slider and label, which are shown by default; the
        /// HasFadeDelayTime setter only acts when the value differs from this one.
        /// </summary>
        private bool _hasFadeDelayTime = true;
        /// <summary>
        /// This flag and the next are applied together by UpdateViewState whenever either of them
        /// changes.
        /// </summary>
        private bool _enablingAllowed = true;
        private bool _configuringAllowed = true;

        public ZentevikCorridorModeControl()
        {
            InitializeComponent();

            // The X axis is disabled and both axes are fixed, so users move only the points that
            // PutValuesInGraph marks as movable, snapping in steps of 1.
            _graphControl = new GraphControl(MIN_X, MAX_X, MIN_Y, MAX_Y, 10, 10, string.Empty, "Dim level (%)", PlotStyle.Line, true, true, ColorScheme.ZentevikGraphControlColors.DarkColor, ColorScheme.ZentevikGraphControlColors.BrightColor)
            {
                Dock = DockStyle.Fill,
                XEnabled = false,
                XFixed = true,
                YFixed = true,
                MinXDistance = 0,
                SnapDistanceY = 1,
                SnapDistanceX = 1
            };
            // Is unsubscribed around SetGraphPoints so that loading points from code does not feed
            // back into the sliders.
            _graphControl.GraphChanged += GraphChanged;
            plotPanel.Controls.Add(_graphControl);

            // One decorator per slider, so each setting has its own status message next to its own
            // slider.
            _normalLevelDecorator = new ZentevikStatusDecorator(normLevelSlider);
            _backgroundLevelDecorator = new ZentevikStatusDecorator(backGroundLevelSlider);
            _fadeDelayTimeDecorator = new ZentevikStatusDecorator(fadeDelayTimeSlider);
            _fadeTimeDecorator = new ZentevikStatusDecorator(fadeTimeSlider);
            _prolongTimeDecorator = new ZentevikStatusDecorator(prolongTimeSlider);
            _activationTimeDecorator = new ZentevikStatusDecorator(activationTimeSlider);
        }

        #region public functions

        /// <summary>
        /// Raised after any setting changes, whether the change came from a slider, a checkbox or a
        /// graph drag.
        /// </summary>
        public event EventHandler ValuesChanged;

        /// <summary>
        /// Reflects the Enable checkbox; EnabledCheckedChanged then turns the graph and all sliders
        /// on or off to match.
        /// </summary>
        public bool FeatureEnabled
        {
            get
            {
                CheckDisposedStatus();
                return corridorEnableCheckBox.Checked;
            }
            set
            {
                CheckDisposedStatus();
                // Like every setter here, it first throws if the control is disposed and then
                // hands the assignment to Threading.ExecuteAction.
                Threading.ExecuteAction(() => { corridorEnableCheckBox.Checked = value; }, this);
            }
        }

        public bool ProlongTimeInfinite
        {
            get
            {
                CheckDisposedStatus();
                return prolongInfiniteCheckBox.Checked;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { prolongInfiniteCheckBox.Checked = value; }, this);
            }
        }

        /// <summary>
        /// Besides bounding the slider, this minimum sets the lowest y to which the two
        /// normal-level points of the graph can be dragged.
        /// </summary>
        public int NormalLevelMinValue
        {
            get
            {
                CheckDisposedStatus();
                return normLevelSlider.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { normLevelSlider.Minimum = value; }, this);
            }
        }

        /// <summary>
        /// Holds the arc power value of the slider (85 to 254 as designed); the graph shows it
        /// converted by Dali.ArcPowerToLightLevel.
        /// </summary>
        public int NormalLevel
        {
            get
            {
                CheckDisposedStatus();
                return normLevelSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { normLevelSlider.Value = value; }, this);
            }
        }

        public BorderStatus NormalLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return normLevelSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { normLevelSlider.WidgetStatus = value; }, this);
            }
        }

        /// <summary>
        /// The message is kept by the slider's decorator rather than by the slider itself.
        /// </summary>
        public string NormalLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _normalLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _normalLevelDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Arc power of the background level. Setting it also refreshes the graph and the
        /// horizontal line drawn when the prolong time is infinite.
        /// </summary>
        public int BackGroundLevel
        {
            get
            {
                CheckDisposedStatus();
                return backGroundLevelSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                // The graph is rebuilt before the slider gets its new value, while the infinite
                // line is redrawn afterwards from the new background level.
                Threading.ExecuteAction(PutValuesInGraph, this);
                Threading.ExecuteAction(() => { backGroundLevelSlider.Value = value; }, this);
                Threading.ExecuteAction(() => { DrawProlongTimeInfiniteLine(prolongInfiniteCheckBox.Checked); }, this);
            }
        }

        public int BackgroundLevelMinValue
        {
            get
            {
                CheckDisposedStatus();
                return backGroundLevelSlider.Minimum;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { backGroundLevelSlider.Minimum = value; }, this);
            }
        }

        public BorderStatus BackgroundLevelStatus
        {
            get
            {
                CheckDisposedStatus();
                return backGroundLevelSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { backGroundLevelSlider.WidgetStatus = value; }, this);
            }
        }

        public string BackgroundLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _backgroundLevelDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _backgroundLevelDecorator.StatusMessage = value; }, this);
            }
        }

        public int FadeDelayTime
        {
            get
            {
                CheckDisposedStatus();
                return fadeDelayTimeSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { fadeDelayTimeSlider.Value = value; }, this);
            }
        }

        /// <summary>
        /// When false, the fade delay slider and its label are both disabled and hidden; the fade
        /// delay value itself is left unchanged.
        /// </summary>
        public bool HasFadeDelayTime
        {
            get
            {
                CheckDisposedStatus();
                return _hasFadeDelayTime;
            }
            set
            {
                CheckDisposedStatus();
                // Only a real change touches the widgets, so assigning the same value again does
                // nothing.
                if (_hasFadeDelayTime != value)
                {
                    _hasFadeDelayTime = value;
                    Threading.ExecuteAction(() => { fadeDelayTimeSlider.Enabled = value; }, this);
                    Threading.ExecuteAction(() => { fadeDelayTimeSlider.Visible = value; }, this);
                    Threading.ExecuteAction(() => { fadeDelayTimeLabel.Enabled = value; }, this);
                    Threading.ExecuteAction(() => { fadeDelayTimeLabel.Visible = value; }, this);
                }
            }
        }

        public BorderStatus FadeDelayTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return fadeDelayTimeSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { fadeDelayTimeSlider.WidgetStatus = value; }, this);
            }
        }

        public string FadeDelayTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _fadeDelayTimeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _fadeDelayTimeDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// A fade index from 0 to 15, the slider's designed maximum; it sets the x distance between
        /// the end of the on phase and the start of the background phase.
        /// </summary>
        public int FadeTime
        {
            get
            {
                CheckDisposedStatus();
                return fadeTimeSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { fadeTimeSlider.Value = value; }, this);
                // Updates the seconds text next to the slider, such as the instant text for a zero
                // fade.
                Threading.ExecuteAction(() => { fadeTimeSlider.Unit = FadeIndexToSecond(value); }, this);
            }
        }

        public BorderStatus FadeTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return fadeTimeSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { fadeTimeSlider.WidgetStatus = value; }, this);
            }
        }

        public string FadeTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _fadeTimeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _fadeTimeDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Read and written only through its slider; the graph draws the prolong phase with the
        /// fixed PROLONG_PLOT_TIME width.
        /// </summary>
        public int ProlongTime
        {
            get
            {
                CheckDisposedStatus();
                return prolongTimeSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { prolongTimeSlider.Value = value; }, this);
            }
        }

        public BorderStatus ProlongTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return prolongTimeSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { prolongTimeSlider.WidgetStatus = value; }, this);
            }
        }

        public string ProlongTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _prolongTimeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _prolongTimeDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Read and written only through its slider; the graph draws the activation step at the
        /// fixed ACTIVATION_PLOT_TIME.
        /// </summary>
        public int ActivationTime
        {
            get
            {
                CheckDisposedStatus();
                return activationTimeSlider.Value;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { activationTimeSlider.Value = value; }, this);
            }
        }

        public BorderStatus ActivationTimeStatus
        {
            get
            {
                CheckDisposedStatus();
                return activationTimeSlider.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { activationTimeSlider.WidgetStatus = value; }, this);
            }
        }

        public string ActivationTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _activationTimeDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() => { _activationTimeDecorator.StatusMessage = value; }, this);
            }
        }

        /// <summary>
        /// Gates the settings table and the plot panel as a whole; this is separate from the
        /// per-widget enabling done in EnabledCheckedChanged.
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
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }

        /// <summary>
        /// Gates only the Enable checkbox, so a user can still see the settings but cannot switch
        /// the feature on or off.
        /// </summary>
        public bool EnablingAllowed
        {
            get
            {
                CheckDisposedStatus();
                return _enablingAllowed;
            }
            set
            {
                CheckDisposedStatus();
                if (_enablingAllowed != value)
                {
                    _enablingAllowed = value;
                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }
        #endregion

        #region protected

        /// <summary>
        /// Releases the six slider decorators before the base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _normalLevelDecorator.Dispose();
            _backgroundLevelDecorator.Dispose();
            _fadeDelayTimeDecorator.Dispose();
            _fadeTimeDecorator.Dispose();
            _prolongTimeDecorator.Dispose();
            _activationTimeDecorator.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Called at the start of every public accessor, so any use after disposal throws
        /// ObjectDisposedException carrying the type name.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Applies both permission flags at once, so changing either one leaves the other's state
        /// in place.
        /// </summary>
        private void UpdateViewState()
        {
            corridorEnableCheckBox.Enabled = _enablingAllowed;
            tableLayoutPanel2.Enabled = _configuringAllowed;
            plotPanel.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Only GraphChanged sets this, to guard the write-back from its own dragging.
        /// </summary>
        private void SuspendEvents(bool suspend)
        {
            _suspendEvents = suspend;
        }

        /// <summary>
        /// Builds the eight-point corridor profile: a rise at the activation time, a plateau at the
        /// normal level, a fade down to the background level, a background plateau, and a drop to
        /// zero.
        /// </summary>
        private void PutValuesInGraph()
        {
            // Skipped during a graph drag, so the points the user is holding are not replaced in
            // the middle of the drag.
            if (!_suspendEvents)
            {
                // For example, with FadeTime 5 the x values are 10, 10, 100, 105, 205 and 205,
                // since the fade end is 100 plus 5 and the prolong end is 105 plus 100.
                int[] xPos = new int[6];
                int[] yPos = new int[6];
                xPos[0] = ACTIVATION_PLOT_TIME;
                xPos[1] = ACTIVATION_PLOT_TIME;
                xPos[2] = ON_PLOT_TIME;
                xPos[3] = FadeTime + xPos[2];
                xPos[4] = PROLONG_PLOT_TIME + xPos[3];
                xPos[5] = xPos[4];

                // Levels are converted from arc power to the light-level percent that the graph
                // displays; both ends of the profile sit at 0.
                yPos[0] = 0;
                yPos[1] = Dali.ArcPowerToLightLevel(NormalLevel);
                yPos[2] = Dali.ArcPowerToLightLevel(NormalLevel);
                yPos[3] = Dali.ArcPowerToLightLevel(BackGroundLevel);
                yPos[4] = Dali.ArcPowerToLightLevel(BackGroundLevel);
                yPos[5] = 0;

                List<GraphPoint> listGraphPoints = new List<GraphPoint>();
                // Fixed origin point at (0, 0). Because of it, the list index of each loop point
                // is one more than its array index, and GraphChanged reads the list by those
                // shifted indices.
                GraphPoint graphPoint = _graphControl.DefaultGraphPoint;
                graphPoint.Value = new PointF(0, yPos[0]);
                graphPoint.Properties.MoveDirection = Direction.None;
                graphPoint.Properties.LinkedXPoint = LinkedPoint.None;
                graphPoint.Properties.LinkedYPoint = LinkedPoint.None;
                listGraphPoints.Add(graphPoint);
                GraphPoint newGraphPoint;
                // For a normal level of 80 %, a background of 30 % and FadeTime 5, the list
                // becomes (0,0), (10,0), (10,80), (100,80), (105,30), (205,30), (205,0), (205,0).
                for (int i = 0; i < xPos.Length; i++)
                {
                    newGraphPoint = _graphControl.DefaultGraphPoint;
                    newGraphPoint.Value = new PointF(xPos[i], yPos[i]);
                    GraphPointProperties props = new GraphPointProperties
                    {
                        MoveDirection = i == 0 ? Direction.Left | Direction.Right : Direction.None,
                        LinkedXPoint = LinkedPoint.None,
                        MaxY = MAX_Y
                    };

                    // The start of the rise stays fixed in place.
                    if (i == 0)
                    {
                        props.MoveDirection = Direction.None;
                        props.LinkedYPoint = LinkedPoint.None;
                    }
                    else if (i == 1)
                    {
                        // The two normal-level points are linked to each other in Y, so dragging
                        // either one moves the whole plateau up or down, no lower than the
                        // normal-level minimum.
                        props.MoveDirection = Direction.UpDown;
                        props.LinkedYPoint = LinkedPoint.NextPoint;
                        props.MinY = Dali.ArcPowerToLightLevel(NormalLevelMinValue);
                    }
                    else if (i == 2)
                    {
                        props.MoveDirection = Direction.UpDown;
                        props.LinkedYPoint = LinkedPoint.PrevPoint;
                        props.MinY = Dali.ArcPowerToLightLevel(NormalLevelMinValue);
                    }
                    else if (i == 3)
                    {
                        // The fade end moves in both directions. X is limited to 100 to 115, so
                        // the fade index stays within 0 to 15, and it is linked in Y to the next
                        // point so the background plateau moves as one piece.
                        props.MoveDirection = Direction.Both;
                        props.LinkedYPoint = LinkedPoint.NextPoint;
                        props.MinX = ON_PLOT_TIME;
                        props.MaxX = ON_PLOT_TIME + 15;
                        props.MinY = Dali.ArcPowerToLightLevel(BackgroundLevelMinValue);
                    }
                    else if (i == 4)
                    {
                        props.MoveDirection = Direction.UpDown;
                        props.LinkedYPoint = LinkedPoint.PrevPoint;
                        props.MinY = Dali.ArcPowerToLightLevel(BackgroundLevelMinValue);
                    }
                    else if (i == 5)
                    {
                        // The end of the profile stays fixed and cannot be dragged.
                        props.MoveDirection = Direction.None;
                        props.LinkedYPoint = LinkedPoint.None;
                        props.MinY = Dali.ArcPowerToLightLevel(BackgroundLevelMinValue);
                    }
                    else
                    {
                        props.LinkedYPoint = LinkedPoint.None;
                    }

                    newGraphPoint.Properties = props;
                    listGraphPoints.Add(newGraphPoint);
                }

                // Final point at the end x with y 0, linked in X to the point before it so it
                // follows that point horizontally. It brings the list to eight points, the count
                // GraphChanged requires.
                newGraphPoint = _graphControl.DefaultGraphPoint;
                newGraphPoint.Value = new PointF(xPos[xPos.Length - 1], 0);
                newGraphPoint.Properties.MoveDirection = Direction.None;
                newGraphPoint.Properties.LinkedXPoint = LinkedPoint.PrevPoint;
                newGraphPoint.Properties.LinkedYPoint = LinkedPoint.None;
                listGraphPoints.Add(newGraphPoint);

                // Detaching the handler while the points are replaced keeps SetGraphPoints from
                // calling GraphChanged and writing the same values back into the sliders.
                _graphControl.GraphChanged -= GraphChanged;
                _graphControl.SetGraphPoints(listGraphPoints);
                _graphControl.GraphChanged += GraphChanged;
            }
        }

        /// <summary>
        /// Formats the seconds for a fade index using the invariant culture, so a value such as 0.7
        /// is shown as "(0.7 s)" with a decimal point in every locale. Zero or fewer seconds gives
        /// the instant text.
        /// </summary>
        private string FadeIndexToSecond(int index)
        {
            double seconds = Dali.FadeIndexToSecond(index);

            if (seconds > 0)
                return "(" + seconds.ToString(CultureInfo.InvariantCulture) + " s)";
            return "(Instant/No fade time)";
        }

        #region Events
        /// <summary>
        /// Turns the graph and every slider on or off together with the Enable checkbox.
        /// </summary>
        private void EnabledCheckedChanged(object sender, EventArgs e)
        {
            bool checkedState = corridorEnableCheckBox.Checked;
            _graphControl.Enabled = checkedState;
            normLevelSlider.Enabled = checkedState;
            fadeTimeSlider.Enabled = checkedState;
            backGroundLevelSlider.Enabled = checkedState;
            // The prolong slider also stays disabled while Infinite is checked;
            // ProlongInfiniteCheckBoxCheckedChanged applies the same rule, so the two places must
            // be kept in step.
            prolongTimeSlider.Enabled = checkedState && !ProlongTimeInfinite;
            prolongInfiniteCheckBox.Enabled = checkedState;
            activationTimeSlider.Enabled = checkedState;
            fadeDelayTimeSlider.Enabled = checkedState;
            InvokeValuesChangedEvent();
        }

        /// <summary>
        /// Infinite replaces the prolong time, so the slider is disabled and a horizontal line
        /// marks the background level instead.
        /// </summary>
        private void ProlongInfiniteCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            prolongTimeSlider.Enabled = !ProlongTimeInfinite && FeatureEnabled;
            DrawProlongTimeInfiniteLine(prolongInfiniteCheckBox.Checked);
            InvokeValuesChangedEvent();
        }

        /// <summary>
        /// The line is drawn at the background level in graph percent; an empty array removes it.
        /// Refresh repaints the graph straight away.
        /// </summary>
        private void DrawProlongTimeInfiniteLine(bool drawLine)
        {
            if (drawLine)
            {
                _graphControl.YLines = new float[] { Dali.ArcPowerToLightLevel(BackGroundLevel) };
            }
            else
            {
                _graphControl.YLines = new float[0];
            }

            _graphControl.Refresh();
        }

        /// <summary>
        /// Turns a user drag back into slider values: list point 2 gives the normal level, point 4
        /// gives the background level, and the x gap from point 3 to point 4 gives the fade index.
        /// </summary>
        private void GraphChanged(object sender, GraphChangedEventArgs e)
        {
            SuspendEvents(true);
            List<GraphPoint> graphPoints = _graphControl.GraphPoints;
            // Only a graph of exactly eight points, the shape PutValuesInGraph builds, is read
            // back.
            if (graphPoints.Count != 8)
            {
                return;
            }

            // Float positions are rounded to whole numbers; for example, a fade end dragged to x
            // 104.6 from 100 gives a fade index of 5.
            int normalLightLevel = (int)Math.Round(graphPoints[2].Value.Y);
            int fadeTime = (int)Math.Round(graphPoints[4].Value.X - graphPoints[3].Value.X);
            int backGroundLightLevel = (int)Math.Round(graphPoints[4].Value.Y);
            // Capped at 15, the maximum of the fade slider, which is also the limit set on the
            // fade end point's x movement.
            if (fadeTime > 15)
            {
                fadeTime = 15;
            }

            // Percent values are converted back to arc power. Because _suspendEvents is set, the
            // slider handlers these setters reach do not rebuild the graph.
            NormalLevel = Dali.LightLevelToArcPower(normalLightLevel);
            BackGroundLevel = Dali.LightLevelToArcPower(backGroundLightLevel);
            FadeTime = fadeTime;

            SuspendEvents(false);
        }

        /// <summary>
        /// Shows the approximate percent next to the arc power value, then redraws the graph and
        /// reports the change.
        /// </summary>
        private void NormLevelSliderValueChangedEvent(object sender, EventArgs e)
        {
            // The conversion runs only for values from 0 to 254; outside that range the unit text
            // is left as it was.
            if (normLevelSlider.Value >= 0 && normLevelSlider.Value <= 254)
            {
                int lightLevel = Dali.ArcPowerToLightLevel(normLevelSlider.Value);
                normLevelSlider.Unit = string.Format("({0} {1} %)", '≈', lightLevel);
            }

            Threading.ExecuteAction(PutValuesInGraph, this);
            normLevelSlider.Refresh();
            InvokeValuesChangedEvent();
        }

        /// <summary>
        /// Same as the normal-level handler, but it also moves the infinite-prolong line to the new
        /// background level.
        /// </summary>
        private void BackGroundLevelSliderValueChangedEvent(object sender, EventArgs e)
        {
            if (backGroundLevelSlider.Value >= 0 && backGroundLevelSlider.Value <= 254)
            {
                int lightLevel = Dali.ArcPowerToLightLevel(backGroundLevelSlider.Value);
                backGroundLevelSlider.Unit = string.Format("({0} {1} %)", '≈', lightLevel);
            }

            Threading.ExecuteAction(PutValuesInGraph, this);
            // Redrawn through ExecuteAction after the graph rebuild, with the checkbox state
            // deciding whether the line is shown or removed.
            Threading.ExecuteAction(() => { DrawProlongTimeInfiniteLine(prolongInfiniteCheckBox.Checked); }, this);
            backGroundLevelSlider.Refresh();
            InvokeValuesChangedEvent();
        }

        /// <summary>
        /// Rebuilds the graph because the fade index shifts the last four points, then updates the
        /// seconds text next to the slider.
        /// </summary>
        private void FadeTimeSliderValueChangedEvent(object sender, EventArgs e)
        {
            Threading.ExecuteAction(PutValuesInGraph, this);
            Threading.ExecuteAction(() => { fadeTimeSlider.Unit = FadeIndexToSecond(FadeTime); }, this);

            fadeTimeSlider.Refresh();
            InvokeValuesChangedEvent();
        }

        /// <summary>
        /// The fade delay, prolong and activation sliders are not plotted, so their handlers only
        /// report the change.
        /// </summary>
        private void FadeDelayTimeSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeValuesChangedEvent();
        }

        private void ProlongTimeSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeValuesChangedEvent();
        }

        private void ActivationTimeSliderValueChangedEvent(object sender, EventArgs e)
        {
            InvokeValuesChangedEvent();
        }

        /// <summary>
        /// Uses the null-conditional call, so changes made before any listener subscribes do
        /// nothing.
        /// </summary>
        private void InvokeValuesChangedEvent()
        {
            ValuesChanged?.Invoke(this, new EventArgs());
        }
        #endregion
        #endregion
    }
}
