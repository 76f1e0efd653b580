/*
 * Hosts a time-of-day graph editor for a dimming schedule, plus an optional demo that plays the
 * schedule back along a trackbar. Callers set DynadimmerSchedule as a table of "Time (hh:mm)"
 * DateTime and "Output level (%)" int rows. That table is copied and converted into the plot's
 * hour, minute, level rows. When the user edits the graph, the plot rows are written back into the
 * copy by position before ValuesChanged fires. The demo trackbar counts 100 ticks per hour and a
 * timer advances it one tick at a time; each step finds the schedule entry covering the current
 * tick and raises DemoPowerLevelChanged when its level differs from the last one seen.
 */
namespace LordeMex.Features
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Utility;

    public class ZentevikDynadimmerGraphControl : UserControl, IWidgetStatus
    {
        private const int MIN_LIGHT_LEVEL = 0;
        /// <summary>
        /// Also used as the number of trackbar ticks per hour, so hour h maps to tick h * 100; the
        /// 2400 in the demo code is 24 of these hours.
        /// </summary>
        private const int MAX_LIGHT_LEVEL = 100;
        private readonly ZentevikStatusDecorator _graphDecorator;
        private PlotControlTime _plotControl;

        private bool _showDemo;
        private bool _demoPlaying;
        /// <summary>
        /// The schedule in the caller's column format; the DynadimmerSchedule setter replaces it
        /// with a copy, PlotControlSceneChanged updates it in place, and the getter hands back this
        /// same instance.
        /// </summary>
        private DataTable _values = new DataTable();
        private bool _configuringAllowed = true;

        private int _previousDimLevel;
        /// <summary>
        /// Starts at 255 so the first schedule entry reached in the demo counts as a change and
        /// raises DemoPowerLevelChanged, unless that entry's level is also 255.
        /// </summary>
        private int _currentDimLevel = 255;

        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikTrackBar trackBar1;
        private Panel panel1;
        private ZentevikGroupBox demoGroupBox;
        private TableLayoutPanel tableLayoutPanel4;
        private ZentevikButton demoPlayButton;
        private Label label1;
        private Label label6;
        private NumericUpDown demoSpeed;
        private Timer demoTimer;

        public ZentevikDynadimmerGraphControl(bool limitToMinDimLevel)
        {
            // InitializeComponent must come first because InitPlotControl adds the graph to
            // panel1. InitDynadimmerDemo reads the plot's StartHour and EndHour, so it must follow
            // InitPlotControl.
            this.InitializeComponent();
            this.InitPlotControl(limitToMinDimLevel);
            this.InitDynadimmerDemo();

            // The decorator wraps the plot control, so it can only be built once the plot exists;
            // its message is read and written through DynadimmerScheduleStatusMessage.
            this._graphDecorator = new ZentevikStatusDecorator(this._plotControl);
        }

        /// <summary>
        /// Fires when the user has changed anything in the graph.
        /// </summary>
        public event EventHandler<EventArgs> ValuesChanged;

        /// <summary>
        /// Fires when the dim level changed while playing the demo.
        /// </summary>
        public event EventHandler<DemoEventArgs> DemoPowerLevelChanged;

        [DefaultValue(true)]
        public bool FillStartOfGraph
        {
            get
            {
                this.CheckDisposedStatus();
                return this._plotControl.FillStartOfGraph;
            }

            set
            {
                this.CheckDisposedStatus();
                this._plotControl.FillStartOfGraph = value;
            }
        }

        [DefaultValue(false)]
        public bool ShowDemo
        {
            get
            {
                this.CheckDisposedStatus();

                return this._showDemo;
            }

            set
            {
                this.CheckDisposedStatus();

                this._showDemo = value;
                // Re-applies the trackbar range from the plot and shows or hides the demo box,
                // giving its row to the graph when hidden.
                this.InitDynadimmerDemo();
            }
        }

        [Browsable(false)]
        public DataTable DynadimmerSchedule
        {
            get
            {
                this.CheckDisposedStatus();

                return this._values;
            }

            set
            {
                this.CheckDisposedStatus();

                // Skips both the copy and the rebuild of the graph when the incoming table matches
                // the current one.
                if (Validation.DataTablesEqual(value, this._values))
                {
                    // No need to convert the values if they are equal.
                    return;
                }

                // DataTable.Copy takes structure and data, so later edits to the caller's table do
                // not reach the graph, and write-backs from the graph do not reach the caller's
                // table.
                this._values = value.Copy();
                this.PutValuesInGraph();
            }
        }

        [Description("Can configure")]
        [Category("Behavior"), DefaultValue(true)]
        public bool ConfiguringAllowed
        {
            get
            {
                this.CheckDisposedStatus();
                return this._configuringAllowed;
            }

            set
            {
                this.CheckDisposedStatus();

                this._configuringAllowed = value;
                // Applies the flag to the plot's Enabled state through ExecuteUpdates, passed to
                // Threading.ExecuteAction with this control.
                Threading.ExecuteAction(this.ExecuteUpdates, this);
            }
        }

        /// <summary>
        /// This property and WidgetStatus both read and write the plot's WidgetStatus; only this
        /// setter goes through Threading.ExecuteAction.
        /// </summary>
        public BorderStatus DynadimmerScheduleStatus
        {
            get
            {
                this.CheckDisposedStatus();

                return this._plotControl.WidgetStatus;
            }

            set
            {
                this.CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    this._plotControl.WidgetStatus = value;
                }, this);
            }
        }

        public string DynadimmerScheduleStatusMessage
        {
            get
            {
                this.CheckDisposedStatus();

                return this._graphDecorator.StatusMessage;
            }

            set
            {
                this.CheckDisposedStatus();

                Threading.ExecuteAction(() =>
                {
                    this._graphDecorator.StatusMessage = value;
                }, this);
            }
        }
        // add min dim level
        public int MinDimLevel
        {
            get
            {
                this.CheckDisposedStatus();

                return this._plotControl.MinDimLevel;
            }

            set
            {
                this.CheckDisposedStatus();
                this._plotControl.MinDimLevel = value;
            }
        }

        // add midnight 
        public int MidnightLine
        {
            get
            {
                this.CheckDisposedStatus();

                return this._plotControl.MidnightLine;
            }

            set
            {
                this.CheckDisposedStatus();
                this._plotControl.MidnightLine = value;
            }
        }

        // add midnight switch

        public bool MidnightLineEnabled
        {
            get
            {
                this.CheckDisposedStatus();

                return this._plotControl.MidnightLineEnabled;
            }

            set
            {
                this.CheckDisposedStatus();
                this._plotControl.MidnightLineEnabled = value;
            }
        }
        // add starthour and limit demo to starthour

        public int StartHour
        {
            get
            {
                this.CheckDisposedStatus();

                return this._plotControl.StartHour;
            }

            set
            {
                this.CheckDisposedStatus();
                this._plotControl.StartHour = value;
                // At 100 ticks per hour, StartHour 18 sets the minimum and the current value to
                // 1800, which the label then shows as 18:00.
                this.trackBar1.Minimum = value * MAX_LIGHT_LEVEL;

                this.trackBar1.Value = value * MAX_LIGHT_LEVEL;
                this.UpdateDemoTimeLabel();
            }
        }

        // add endhour and limit demo to endhour
        public int EndHour
        {
            get
            {
                this.CheckDisposedStatus();

                return this._plotControl.EndHour;
            }

            set
            {
                this.CheckDisposedStatus();
                this._plotControl.EndHour = value;
                // EndHour 30, for example, gives a maximum of 3000; UpdateDemoTimeLabel takes
                // ticks modulo 2400, so tick 3000 displays as 6:00.
                this.trackBar1.Maximum = value * MAX_LIGHT_LEVEL;
            }
        }

        public BorderStatus WidgetStatus
        {
            get
            {
                this.CheckDisposedStatus();
                return this._plotControl.WidgetStatus;
            }

            set
            {
                this.CheckDisposedStatus();
                this._plotControl.WidgetStatus = value;
            }
        }

        /// <summary>
        /// Suspend the repainting of the control.
        /// </summary>
        public void SuspendRepaint()
        {
            this.CheckDisposedStatus();
            this._plotControl.SetSuspendRepaint(true);
        }

        /// <summary>
        /// Resume the repainting of the control.
        /// </summary>
        public void ResumeRepaint()
        {
            this.CheckDisposedStatus();
            this._plotControl.SetSuspendRepaint(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The decorator and plot are disposed whatever the disposing flag is, before the base
            // class runs its own disposal.
            this._graphDecorator.Dispose();
            this._plotControl.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Every public property and method of this control calls this first; any access after
        /// disposal throws ObjectDisposedException naming the runtime type.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        // add limittominimum
        private void InitPlotControl(bool limitToMinDimLevel)
        {
            // The x axis spans hours 0 to 24 and the y axis MIN_LIGHT_LEVEL to MAX_LIGHT_LEVEL;
            // the constructor's limitToMinDimLevel flag is passed straight through.
            this._plotControl = new PlotControlTime(0, 24, MIN_LIGHT_LEVEL, MAX_LIGHT_LEVEL, 1, 10, "Time (h)", "Output level (%)", true, true, true, limitToMinDimLevel) { Name = "plotControl" };
            // SceneChanged drives the write-back into _values, while the SceneEdit handler does
            // nothing; UnsubscribeToEvents detaches both.
            this._plotControl.SceneChanged += this.PlotControlSceneChanged;
            this._plotControl.SceneEdit += this.PlotControlSceneEdit;
            this.panel1.Controls.Add(this._plotControl);
            this._plotControl.Dock = DockStyle.Fill;
        }

        private void ExecuteUpdates()
        {
            // Sets only the plot's Enabled state; the demo controls are not touched here.
            this._plotControl.Enabled = this._configuringAllowed;
        }

        private void PutValuesInGraph()
        {
            // Rows are appended to the table returned by the plot in _values order, and the whole
            // table is then assigned back as the plot's schedule.
            var table = this._plotControl.GetScheduleTable();

            foreach (DataRow row in this._values.Rows)
            {
                // Each _values row must hold a DateTime under this column and an int under the
                // level column, or the casts throw InvalidCastException; only the hour and minute
                // of the time are kept.
                var time = (DateTime)row["Time (hh:mm)"];
                var level = (int)row["Output level (%)"];

                // PlotConrol uses convention with hour, minute, level.
                table.Rows.Add(time.Hour, time.Minute, level);
            }

            this._plotControl.DynadimmerSchedule = table;
        }

        private void InitDynadimmerDemo()
        {
            // limit to the starthour an endhour of plotcontrol
            this.trackBar1.Minimum = this._plotControl.StartHour * MAX_LIGHT_LEVEL;
            this.trackBar1.Maximum = this._plotControl.EndHour * MAX_LIGHT_LEVEL;
            this.UpdateDemoTimeLabel();

            const int GraphOnly = 2;
            const int GraphAndDemo = 1;

            // The graph panel spans one row when the demo box shows beneath it. When the demo is
            // hidden it spans both rows, so the graph also fills the 66-pixel demo row.
            int rows = this._showDemo ? GraphAndDemo : GraphOnly;

            this.demoGroupBox.Visible = this._showDemo;
            this.demoGroupBox.Enabled = this._showDemo;

            this.tableLayoutPanel1.SetRowSpan(
                this.panel1,
                rows);
        }

        #region Control event handlers

        private void DemoPlayButtonClick(object sender, EventArgs e)
        {
            // Pausing restores the plot's Enabled state from ConfiguringAllowed and disables the
            // trackbar, so time can only be moved by hand while playing.
            if (this._demoPlaying)
            {
                this.demoPlayButton.Text = "Play";

                this.demoTimer.Stop();
                this._demoPlaying = false;

                this._plotControl.Enabled = this._configuringAllowed;

                this.trackBar1.Enabled = false;
            }
            else
            {
                this.demoPlayButton.Text = "Pause";

                this.trackBar1.Enabled = true;

                // If the trackbar sits at its maximum, playback restarts from the minimum.
                if (this.trackBar1.Value == this.trackBar1.Maximum)
                {
                    this.trackBar1.Value = this.trackBar1.Minimum;
                }

                // Graph editing is blocked during playback, so the schedule read on each trackbar
                // change stays fixed.
                this._plotControl.Enabled = false;
                this.demoTimer.Start();
                this._demoPlaying = true;
            }
        }

        #endregion

        #region Graph events handling

        /// <summary>
        /// Called when the graph scene has been changed.
        /// </summary>
        private void PlotControlSceneChanged(object sender, EventArgs e)
        {
            // Maps row i of the plot table onto row i of _values. Both tables must share the same
            // order, and _values needs at least as many rows, or the index lookup throws.
            var dt = this._plotControl.DynadimmerSchedule;

            // When the user has changed anything in the graph, we must update
            // internal representation
            int i = 0;
            foreach (DataRow row in dt.Rows)
            {
                int hour = (int)row[PlotControlTime.SCENE_HOUR];
                int minute = (int)row[PlotControlTime.SCENE_MINUTE];
                int level = (int)row[PlotControlTime.SCENE_DIM_LEVEL];

                var time = (DateTime)this._values.Rows[i]["Time (hh:mm)"];
                // Shifting by the difference keeps the date part of the stored DateTime; 18:30
                // edited to 20:15 becomes AddHours(2) then AddMinutes(-15).
                if (time.Hour != hour)
                {
                    time = time.AddHours(hour - time.Hour);
                }

                if (time.Minute != minute)
                {
                    time = time.AddMinutes(minute - time.Minute);
                }

                this._values.Rows[i]["Output level (%)"] = level;
                this._values.Rows[i]["Time (hh:mm)"] = time;
                i++;
            }

            this.InvokeValuesChanged();
        }

        private void PlotControlSceneEdit(object sender, SceneEditEventArgs e)
        {
            // Nothing is done here
        }

        #endregion
        #region Demo handling

        /// <summary>
        /// Called when timer ticks, i.e. when one second has passed in the demo.
        /// </summary>
        private void DemoTimerTick(object sender, System.EventArgs e)
        {
            // Wraps one tick early: with maximum 2400 the value steps to 2399, then goes back to
            // the minimum, so the timer never reaches the maximum itself.
            if (this.trackBar1.Value + 1 >= this.trackBar1.Maximum)
            {
                // We have reached the end of the clock
                this.trackBar1.Value = this.trackBar1.Minimum;
            }
            else
            {
                this.trackBar1.Value = this.trackBar1.Value + 1;
            }
        }

        private void DemoSpeedValueChanged(object sender, System.EventArgs e)
        {
            // With 100 ticks per demo hour, an interval of speed × 10 ms gives speed seconds per
            // hour; the default 10 yields 100 ms, and 100 ticks take 10 s, matching the sec/h
            // label.
            this.demoTimer.Interval = (int)this.demoSpeed.Value * 10;
        }

        private void UpdateDemoTimeLabel()
        {
            double trackBarTotal = this.trackBar1.Value;
            // Tick 2650 leaves remainder 250, so hour 2 and minute floor(0.6 × 50) = 30, shown as
            // 2:30; the minute is zero-padded but the hour is not.
            double remainder = trackBarTotal % 2400; // 2400 is the total count of trackBar ticks in the whole day
            int hour = (int)remainder / 100;
            int minute = (int)System.Math.Floor((0.6 * (remainder - (hour * 100))));
            Threading.ExecuteAction(() =>
            {
                this.label1.Text = hour + ":" + string.Format("{0:d2}", minute);
            }, this);
        }

        /// <summary>
        /// Called when the trackbar is modified, i.e. when the time is changed
        /// in the demo.
        /// </summary>
        private void TrackBar1ValueChanged(object sender, System.EventArgs e)
        {
            this.UpdateDemoTimeLabel();

            // Make the line visible only while playing the demo
            if (this._demoPlaying)
            {
                this._plotControl.DrawDemoLine(this.trackBar1.Value);

                // Row i covers ticks from its own start up to the next row's start; the first row
                // whose interval holds the current tick decides the level.
                DataTable dt = this._plotControl.DynadimmerSchedule;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // First schedule the start time, then the end time.
                    var startTime = new DateTime();
                    startTime = startTime.AddHours((int)dt.Rows[i][PlotControlTime.SCENE_HOUR]);
                    startTime = startTime.AddMinutes((int)dt.Rows[i][PlotControlTime.SCENE_MINUTE]);
                    // 18:30 converts to 1800 + 50 = 1850; minutes are truncated to whole ticks, so
                    // 18:01 gives 1801 and 18:59 gives 1898.
                    int trackbarformattedStartTime = (startTime.Hour * 100) + (int)((startTime.Minute / 60.0) * 100);

                    // Stays 0 for the last row, whose branch returns before any end time is
                    // compared.
                    int trackbarformattedEndTime = 0;

                    // Compensate for trackbar offset of 24 hours, if trackbar has a different minimum than 0. 
                    if ((trackbarformattedStartTime < 1000) && (this.trackBar1.Minimum != 0))
                    {
                        // For example, an entry at 02:15 is tick 225 and becomes 2625, so it sorts
                        // after evening entries such as 1850.
                        trackbarformattedStartTime = trackbarformattedStartTime + 2400;
                    }

                    // Block to find end time of a demo schedule entry. i.e. the point where the schedule starts to fade to the next light level.
                    if (i != dt.Rows.Count - 1) // indexes start at 0
                    {
                        var endTime = new DateTime();
                        endTime = endTime.AddHours((int)dt.Rows[i + 1][PlotControlTime.SCENE_HOUR]);
                        endTime = endTime.AddMinutes((int)dt.Rows[i + 1][PlotControlTime.SCENE_MINUTE]);
                        trackbarformattedEndTime = (endTime.Hour * 100) + (int)((endTime.Minute / 60.0) * 100);
                    }

                    // Compensate for trackbar offset of 24 hours, if trackbar has a different minimum than 0. 
                    if ((trackbarformattedEndTime < 1000) && (this.trackBar1.Minimum != 0))
                    {
                        trackbarformattedEndTime = trackbarformattedEndTime + 2400;
                    }

                    // Handles the last iteration, as there is no end time in schedule for this iteration.
                    if (i == dt.Rows.Count - 1)
                    {
                        // Reaching the last row means no earlier interval held the tick, so the
                        // final entry's level applies to every tick outside those intervals.
                        this._previousDimLevel = this._currentDimLevel;
                        this._currentDimLevel = (int)dt.Rows[i]["DimLevel"];
                        if (this._currentDimLevel != this._previousDimLevel)
                        {
                            this.InvokeDemoPowerLevelChanged();
                        }

                        return;
                    }

                    // Handles if trackbar is in between two schedule entries i.e, no event, so do nothing.
                    if ((this.trackBar1.Value < trackbarformattedStartTime) || (this.trackBar1.Value >= trackbarformattedEndTime))
                    {
                        continue;
                    }

                    // Only a matched row updates the previous and current levels; rows skipped by
                    // continue leave both unchanged.
                    this._previousDimLevel = this._currentDimLevel;
                    this._currentDimLevel = (int)dt.Rows[i]["DimLevel"];

                    // Handles if trackbar is in between two schedule entries with the same dimlevel, so do nothing.
                    if (this._currentDimLevel == this._previousDimLevel)
                    {
                        break;
                    }

                    // Handles if the current trackbar point matches the schedule and the schedules i dim level is different, raise event.
                    this.InvokeDemoPowerLevelChanged();
                    break;
                }
            }
        }

        #endregion

        #region Events

        private void InvokeValuesChanged()
        {
            // Handlers receive null as the EventArgs argument, not EventArgs.Empty.
            this.ValuesChanged?.Invoke(this, null);
        }

        private void InvokeDemoPowerLevelChanged()
        {
            // Carries _currentDimLevel, so callers update the current level before invoking this.
            this.DemoPowerLevelChanged?.Invoke(this, new DemoEventArgs() { LightLevel = this._currentDimLevel });
        }

        #endregion

        #region Form events

        /// <summary>
        /// Called when the form has closed.
        /// </summary>
        private void ControlClosed(object sender, FormClosedEventArgs eventArgs)
        {
            // Detaches the handlers and stops the timer when the hosting form closes, so no tick
            // or scene event runs against a closed form.
            this.UnsubscribeToEvents();

            if (this.demoTimer.Enabled)
            {
                this.demoTimer.Stop();
            }
        }

        private void UnsubscribeToEvents()
        {
            // The null check lets this run even if the plot control was never assigned.
            if (this._plotControl != null)
            {
                this._plotControl.SceneChanged -= this.PlotControlSceneChanged;
                this._plotControl.SceneEdit -= this.PlotControlSceneEdit;
            }

            Form formHolder = this.ParentForm;
            if (formHolder != null)
            {
                formHolder.FormClosed -= this.ControlClosed;
            }
        }

        #endregion

        private void ZentevikDynaDimmmerGraphLoad(object sender, EventArgs e)
        {
            // The form is looked up on Load because ParentForm is not yet set in the constructor;
            // if the control has no form, ControlClosed is never hooked.
            Form formHolder = this.ParentForm;
            if (formHolder != null)
            {
                formHolder.FormClosed += this.ControlClosed;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds a two-row layout: the graph panel in a 100% row and the demo box in a 66-pixel
        /// row below it. The demo box holds the trackbar, play button, time label, speed box and
        /// sec/h label. The trackbar starts disabled with maximum 0, and label1 holds placeholder
        /// text until InitDynadimmerDemo sets the real range and label. The demoTimer Interval
        /// keeps the WinForms default of 100 ms, which matches the default speed of 10 under the
        /// speed × 10 rule.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.demoTimer = new Timer();
            this.demoGroupBox = new ZentevikGroupBox();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.trackBar1 = new ZentevikTrackBar();
            this.demoPlayButton = new ZentevikButton();
            this.label1 = new Label();
            this.label6 = new Label();
            this.demoSpeed = new NumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            this.demoGroupBox.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((ISupportInitialize)this.demoSpeed).BeginInit();
            this.SuspendLayout();

            // tableLayoutPanel1
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.demoGroupBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(9, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 66F));
            this.tableLayoutPanel1.Size = new Size(594, 447);
            this.tableLayoutPanel1.TabIndex = 27;

            // panel1
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(588, 375);
            this.panel1.TabIndex = 26;

            // demoTimer
            this.demoTimer.Tick += this.DemoTimerTick;

            // demoGroupBox
            this.demoGroupBox.BackColor = Color.FromArgb(255, 255, 255);
            this.demoGroupBox.Controls.Add(this.tableLayoutPanel4);
            this.demoGroupBox.Dock = DockStyle.Fill;
            this.demoGroupBox.Font = new Font("Verdana", 8F, FontStyle.Bold);
            this.demoGroupBox.Location = new Point(3, 384);
            this.demoGroupBox.Name = "demoGroupBox";
            this.demoGroupBox.Size = new Size(588, 60);
            this.demoGroupBox.TabIndex = 36;
            this.demoGroupBox.TabStop = false;
            this.demoGroupBox.Text = "Demo";
            this.demoGroupBox.WidgetStatus = BorderStatus.Valid;

            // tableLayoutPanel4
            this.tableLayoutPanel4.BackColor = Color.Transparent;
            this.tableLayoutPanel4.ColumnCount = 5;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel4.Controls.Add(this.trackBar1, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.demoPlayButton, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label1, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.label6, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.demoSpeed, 3, 0);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new Size(582, 41);
            this.tableLayoutPanel4.TabIndex = 3;

            // trackBar1
            this.trackBar1.BackColor = Color.FromArgb(255, 255, 255);
            this.trackBar1.Dock = DockStyle.Fill;
            this.trackBar1.Enabled = false;
            this.trackBar1.ForeColor = Color.FromArgb(0, 0, 0);
            this.trackBar1.Location = new Point(63, 3);
            this.trackBar1.Maximum = 0;
            this.trackBar1.Name = "trackBar1";
            this.tableLayoutPanel4.SetRowSpan(this.trackBar1, 2);
            this.trackBar1.Size = new Size(366, 35);
            this.trackBar1.TabIndex = 0;
            this.trackBar1.ValueChangedEvent += this.TrackBar1ValueChanged;

            // demoPlayButton
            this.demoPlayButton.BackColor = Color.FromArgb(234, 236, 255);
            this.demoPlayButton.BorderColor = Color.Transparent;
            this.demoPlayButton.DialogResult = DialogResult.None;
            this.demoPlayButton.Dock = DockStyle.Fill;
            this.demoPlayButton.FocusRectangleEnabled = true;
            this.demoPlayButton.Font = new Font("Verdana", 8F);
            this.demoPlayButton.ForeColor = Color.FromArgb(32, 54, 124);
            this.demoPlayButton.Image = null;
            this.demoPlayButton.ImageBorderColor = Color.DarkBlue;
            this.demoPlayButton.ImageBorderEnabled = true;
            this.demoPlayButton.ImageDropShadow = true;
            this.demoPlayButton.ImageFocused = null;
            this.demoPlayButton.ImageInactive = null;
            this.demoPlayButton.ImageMouseOver = null;
            this.demoPlayButton.ImageNormal = null;
            this.demoPlayButton.ImagePressed = null;
            this.demoPlayButton.InnerBorderColor = Color.LightGray;
            this.demoPlayButton.InnerBorderColor_Focus = Color.LightBlue;
            this.demoPlayButton.InnerBorderColor_MouseOver = Color.Gold;
            this.demoPlayButton.Location = new Point(3, 3);
            this.demoPlayButton.Name = "demoPlayButton";
            this.demoPlayButton.OffsetPressedContent = true;
            this.demoPlayButton.Pressed = false;
            this.tableLayoutPanel4.SetRowSpan(this.demoPlayButton, 2);
            this.demoPlayButton.Size = new Size(54, 35);
            this.demoPlayButton.StretchImage = false;
            this.demoPlayButton.TabIndex = 2;
            this.demoPlayButton.Text = "Play";
            this.demoPlayButton.TextDropShadow = false;
            this.demoPlayButton.UseVisualStyleBackColor = true;
            this.demoPlayButton.Click += this.DemoPlayButtonClick;

            // label1
            this.label1.Anchor = AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(435, 14);
            this.label1.Name = "label1";
            this.tableLayoutPanel4.SetRowSpan(this.label1, 2);
            this.label1.Size = new Size(43, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "18:00";

            // label6
            this.label6.Anchor = AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(538, 7);
            this.label6.Name = "label6";
            this.tableLayoutPanel4.SetRowSpan(this.label6, 2);
            this.label6.Size = new Size(37, 26);
            this.label6.TabIndex = 7;
            this.label6.Text = "sec/h";

            // demoSpeed
            this.demoSpeed.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.demoSpeed.Location = new Point(485, 10);
            this.demoSpeed.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.demoSpeed.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.demoSpeed.Name = "demoSpeed";
            this.tableLayoutPanel4.SetRowSpan(this.demoSpeed, 2);
            this.demoSpeed.Size = new Size(44, 20);
            this.demoSpeed.TabIndex = 0;
            this.demoSpeed.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.demoSpeed.ValueChanged += this.DemoSpeedValueChanged;

            // ZentevikDynadimmerGraphControl
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ZentevikDynadimmerGraphControl";
            this.Padding = new Padding(9);
            this.Size = new Size(612, 465);
            this.Load += this.ZentevikDynaDimmmerGraphLoad;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.demoGroupBox.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((ISupportInitialize)this.demoSpeed).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
