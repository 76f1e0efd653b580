/*
 * A WinForms user control that lays out five editable settings as sliders (emergency level,
 * prolong time, function test interval, duration test interval and test execution timeout) plus
 * two read-only lamp hour counters. Each setting has a value, a border status and a status message
 * property. Setters store the requested value in a field and push it to the child control through
 * Utility.Threading.ExecuteAction; getters mostly read back from the sliders and decorators.
 * Slider and check box change notifications become public Changed* events, which SuspendEvents and
 * ResumeEvents can silence. The emergency level also has a sentinel value of 255 that is shown by
 * the "Do nothing" check box rather than by the slider.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LordeMex.Features
{
    public class ZentevikDali202Control : UserControl
    {
        /// <summary>
        /// Sentinel emergency level meaning "check box ticked". The emergency slider's maximum is
        /// 254, so 255 can never come from the slider itself and is unambiguous when returned by
        /// EmergencyLevel.
        /// </summary>
        private const Byte MASK = Byte.MaxValue;

        #region Fields
        /// <summary>
        /// Each decorator wraps one slider and holds the status message shown for it. The
        /// decorators are built in the constructor and released in Dispose.
        /// </summary>
        private readonly ZentevikStatusDecorator _decoratorEmergencyLevel;
        private readonly ZentevikStatusDecorator _decoratorProlongTime;
        private readonly ZentevikStatusDecorator _decoratorFunctionTestInterval;
        private readonly ZentevikStatusDecorator _decoratorDurationTestInterval;
        private readonly ZentevikStatusDecorator _decoratorTestExecutionTimeout;

        /// <summary>
        /// When true, every OnChanged* helper returns without raising its event. Changes made while
        /// this is set are dropped, not queued for later.
        /// </summary>
        private Boolean _holdEvents;
        /// <summary>
        /// Starts true to match the table panel, which is enabled by default. The setter only
        /// touches the panel when this value actually changes.
        /// </summary>
        private Boolean _configuringAllowed = true;

        /// <summary>
        /// Each value field is the last value passed to its setter. Getters read the slider
        /// instead, so this field and the slider can differ. For example, the function test slider
        /// starts at 7 while _functionTestInterval is 0. For that reason the setters also compare
        /// against the slider's current value.
        /// </summary>
        private Int32 _emergencyLevel;
        /// <summary>
        /// Status and message fields are compared only against themselves. Setting the same status
        /// twice dispatches to the slider only the first time, even if the slider's status was
        /// changed elsewhere in between.
        /// </summary>
        private BorderStatus _emergencyLevelStatus;
        private String _emergencyLevelMessage;

        private Int32 _prolongTime;
        private BorderStatus _prolongTimeStatus;
        private String _prolongTimeMessage;

        private Int32 _functionTestInterval;
        private BorderStatus _functionTestIntervalStatus;
        private String _functionTestIntervalMessage;

        private Int32 _durationTestInterval;
        private BorderStatus _durationTestIntervalStatus;
        private String _durationTestIntervalStatusMessage;

        private Int32 _testExecutionTimeout;
        private BorderStatus _testExecutionTimeoutStatus;
        private String _testExecutionTimeoutStatusMessage;

        /// <summary>
        /// These two fields are the only source for their getters. The matching labels are
        /// display-only and are never read back.
        /// </summary>
        private Int32 _lampEmergencyTime;
        private Int32 _lampTotalOperationTime;

        private TableLayoutPanel tlpMain;
        private ZentevikLabel lblEmergencyLevel;
        private ZentevikLabel lblProlongTime;
        private ZentevikLabel lblFunctionTestInterval;
        private ZentevikLabel lblDurationTestInterval;
        private ZentevikLabel lblTestExecutionTimeout;
        private ZentevikLabel lblLampEmergencyTime;
        private ZentevikLabel lblLampTotalOperationTime;
        private ZentevikSlider slEmergencyLevel;
        private ZentevikSlider slProlongTime;
        private ZentevikSlider slFunctionTestInterval;
        private ZentevikSlider slDurationTestInterval;
        private ZentevikSlider slTestExecutionTimeout;
        private ZentevikCheckBox chkEmergencyLevel;
        private ZentevikLabel lblLampEmergencyTimeValue;
        private ZentevikLabel lblLampTotalOperationTimeValue;
        #endregion Fields

        #region Constructors
        public ZentevikDali202Control()
        {
            // Must run first: the decorators below take the slider instances, which exist only
            // after InitializeComponent has created them.
            InitializeComponent();

            _decoratorEmergencyLevel = new ZentevikStatusDecorator(slEmergencyLevel);
            _decoratorProlongTime = new ZentevikStatusDecorator(slProlongTime);
            _decoratorFunctionTestInterval = new ZentevikStatusDecorator(slFunctionTestInterval);
            _decoratorDurationTestInterval = new ZentevikStatusDecorator(slDurationTestInterval);
            _decoratorTestExecutionTimeout = new ZentevikStatusDecorator(slTestExecutionTimeout);
        }
        #endregion Constructors

        #region Events
        /// <summary>
        /// Each event is raised with this as sender and EventArgs.Empty, so handlers must read the
        /// matching property to learn the new value.
        /// </summary>
        public event EventHandler ChangedEmergencyLevel;
        public event EventHandler ChangedProlongTime;
        public event EventHandler ChangedFunctionTestInterval;
        public event EventHandler ChangedDurationTestInterval;
        public event EventHandler ChangedTestExecutionTimeout;
        #endregion Events

        #region Public
        public Int32 EmergencyLevel
        {
            get
            {
                CheckDisposedStatus();

                // A ticked box overrides the slider. With the box ticked and the slider at 100,
                // this returns 255; with the box cleared, it returns 100.
                return chkEmergencyLevel.Checked ? MASK : slEmergencyLevel.Value;
            }
            set
            {
                CheckDisposedStatus();

                // The sentinel only ticks the box. The slider and _emergencyLevel are left
                // unchanged, so clearing the box later shows the previous slider position again.
                if (value == MASK)
                {
                    Utility.Threading.ExecuteAction(() => chkEmergencyLevel.Checked = true, this);
                    return;
                }

                if (_emergencyLevel != value || slEmergencyLevel.Value != value)
                {
                    _emergencyLevel = value;
                    Utility.Threading.ExecuteAction(() => slEmergencyLevel.Value = value, this);
                }

                // Any non-sentinel value clears the box. Through EmergencyLevelCheckChangedEvent
                // this re-enables the slider.
                Utility.Threading.ExecuteAction(() => chkEmergencyLevel.Checked = false, this);
            }
        }

        public BorderStatus EmergencyLevelStatus
        {
            get
            {
                CheckDisposedStatus();

                // Reads the slider's live status rather than the cached field, so it reflects the
                // status the widget currently shows.
                return slEmergencyLevel.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_emergencyLevelStatus != value)
                {
                    _emergencyLevelStatus = value;
                    Utility.Threading.ExecuteAction(() => slEmergencyLevel.WidgetStatus = value, this);
                }
            }
        }

        public String EmergencyLevelStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorEmergencyLevel.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_emergencyLevelMessage != value)
                {
                    _emergencyLevelMessage = value;
                    Utility.Threading.ExecuteAction(() => _decoratorEmergencyLevel.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// A straight pass-through with no change check, so every assignment dispatches an update
        /// to the slider. Nothing is cached locally.
        /// </summary>
        public Double ProlongTimeMultiplyFactor
        {
            get
            {
                CheckDisposedStatus();

                return slProlongTime.MultiplyFactorDecimal;
            }
            set
            {
                CheckDisposedStatus();

                Utility.Threading.ExecuteAction(() => slProlongTime.MultiplyFactorDecimal = value, this);
            }
        }

        /// <summary>
        /// Slider range is up to 255, with the unit shown as "min".
        /// </summary>
        public Int32 ProlongTime
        {
            get
            {
                CheckDisposedStatus();

                return slProlongTime.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_prolongTime != value || slProlongTime.Value != value)
                {
                    _prolongTime = value;
                    Utility.Threading.ExecuteAction(() => slProlongTime.Value = value, this);
                }
            }
        }

        public BorderStatus ProlongTimeStatus
        {
            get
            {
                CheckDisposedStatus();

                return slProlongTime.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_prolongTimeStatus != value)
                {
                    _prolongTimeStatus = value;
                    Utility.Threading.ExecuteAction(() => slProlongTime.WidgetStatus = value, this);
                }
            }
        }

        public String ProlongTimeStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorProlongTime.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_prolongTimeMessage != value)
                {
                    _prolongTimeMessage = value;
                    Utility.Threading.ExecuteAction(() => _decoratorProlongTime.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Slider range is up to 255, with the unit shown as "days" and a starting value of 7.
        /// </summary>
        public Int32 FunctionTestInterval
        {
            get
            {
                CheckDisposedStatus();

                return slFunctionTestInterval.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_functionTestInterval != value || slFunctionTestInterval.Value != value)
                {
                    _functionTestInterval = value;
                    Utility.Threading.ExecuteAction(() => slFunctionTestInterval.Value = value, this);
                }
            }
        }

        public BorderStatus FunctionTestIntervalStatus
        {
            get
            {
                CheckDisposedStatus();

                return slFunctionTestInterval.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_functionTestIntervalStatus != value)
                {
                    _functionTestIntervalStatus = value;
                    Utility.Threading.ExecuteAction(() => slFunctionTestInterval.WidgetStatus = value, this);
                }
            }
        }

        public String FunctionTestIntervalStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorFunctionTestInterval.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_functionTestIntervalMessage != value)
                {
                    _functionTestIntervalMessage = value;
                    Utility.Threading.ExecuteAction(() => _decoratorFunctionTestInterval.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Slider range is up to 97, with the unit shown as "weeks" and a starting value of 52.
        /// </summary>
        public Int32 DurationTestInterval
        {
            get
            {
                CheckDisposedStatus();

                return slDurationTestInterval.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_durationTestInterval != value || slDurationTestInterval.Value != value)
                {
                    _durationTestInterval = value;
                    Utility.Threading.ExecuteAction(() => slDurationTestInterval.Value = value, this);
                }
            }
        }

        public BorderStatus DurationTestIntervalStatus
        {
            get
            {
                CheckDisposedStatus();

                return slDurationTestInterval.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_durationTestIntervalStatus != value)
                {
                    _durationTestIntervalStatus = value;
                    Utility.Threading.ExecuteAction(() => slDurationTestInterval.WidgetStatus = value, this);
                }
            }
        }

        public String DurationTestIntervalStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorDurationTestInterval.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_durationTestIntervalStatusMessage != value)
                {
                    _durationTestIntervalStatusMessage = value;
                    Utility.Threading.ExecuteAction(() => _decoratorDurationTestInterval.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Slider range is up to 255, with the unit shown as "days" and a starting value of 7.
        /// </summary>
        public Int32 TestExecutionTimeout
        {
            get
            {
                CheckDisposedStatus();

                return slTestExecutionTimeout.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_testExecutionTimeout != value || slTestExecutionTimeout.Value != value)
                {
                    _testExecutionTimeout = value;
                    Utility.Threading.ExecuteAction(() => slTestExecutionTimeout.Value = value, this);
                }
            }
        }

        public BorderStatus TestExecutionTimeoutStatus
        {
            get
            {
                CheckDisposedStatus();

                return slTestExecutionTimeout.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_testExecutionTimeoutStatus != value)
                {
                    _testExecutionTimeoutStatus = value;
                    Utility.Threading.ExecuteAction(() => slTestExecutionTimeout.WidgetStatus = value, this);
                }
            }
        }

        public String TestExecutionTimeoutStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _decoratorTestExecutionTimeout.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_testExecutionTimeoutStatusMessage != value)
                {
                    _testExecutionTimeoutStatusMessage = value;
                    Utility.Threading.ExecuteAction(() => _decoratorTestExecutionTimeout.StatusMessage = value, this);
                }
            }
        }

        /// <summary>
        /// Only the label text is updated. For example, 12 is shown as "12 hours".
        /// </summary>
        public Int32 LampEmergencyTime
        {
            get
            {
                CheckDisposedStatus();

                return _lampEmergencyTime;
            }
            set
            {
                CheckDisposedStatus();

                if (_lampEmergencyTime != value)
                {
                    _lampEmergencyTime = value;
                    Utility.Threading.ExecuteAction(() => lblLampEmergencyTimeValue.Text = String.Format("{0} hours", value), this);
                }
            }
        }

        public Int32 LampTotalOperationTime
        {
            get
            {
                CheckDisposedStatus();

                return _lampTotalOperationTime;
            }
            set
            {
                CheckDisposedStatus();

                if (_lampTotalOperationTime != value)
                {
                    _lampTotalOperationTime = value;
                    // The label shows four times the stored value, while the getter returns the
                    // raw value. For example, setting 10 displays "40 hours" and reading the
                    // property back returns 10.
                    Utility.Threading.ExecuteAction(() => lblLampTotalOperationTimeValue.Text = String.Format("{0} hours", value * 4), this);
                }
            }
        }

        /// <summary>
        /// Enables or disables the whole table panel, which takes every slider, the check box and
        /// the labels with it.
        /// </summary>
        public Boolean ConfiguringAllowed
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
                    Utility.Threading.ExecuteAction(() => tlpMain.Enabled = value, this);
                }
            }
        }

        /// <summary>
        /// Call before loading several values programmatically so listeners are not notified for
        /// each one. Pair it with ResumeEvents.
        /// </summary>
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            _holdEvents = true;
        }

        /// <summary>
        /// Resuming does not replay anything. Changes made while suspended never raise their
        /// events.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _holdEvents = false;
        }
        #endregion Public

        #region Protected
        /// <summary>
        /// The decorators are disposed whether or not disposing is true. Base disposal runs
        /// afterwards, and once the control is disposed every public member throws.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            _decoratorEmergencyLevel.Dispose();
            _decoratorProlongTime.Dispose();
            _decoratorFunctionTestInterval.Dispose();
            _decoratorDurationTestInterval.Dispose();
            _decoratorTestExecutionTimeout.Dispose();

            base.Dispose(disposing);
        }
        #endregion Protected

        #region Private
        private void CheckDisposedStatus()
        {
            // Guards every public property and the suspend/resume methods. The exception message
            // carries the runtime type name, so a subclass reports its own name.
            if (IsDisposed) throw new ObjectDisposedException(this.GetType().Name);
        }

        /// <summary>
        /// Shared gate for the emergency level event. Both the slider change and the check box
        /// change route through here.
        /// </summary>
        private void OnChangedEmergencyLevel()
        {
            if (_holdEvents) return;

            ChangedEmergencyLevel?.Invoke(this, EventArgs.Empty);
        }

        private void OnChangedProlongTime()
        {
            if (_holdEvents) return;

            ChangedProlongTime?.Invoke(this, EventArgs.Empty);
        }

        private void OnChangedFunctionTestInterval()
        {
            if (_holdEvents) return;

            ChangedFunctionTestInterval?.Invoke(this, EventArgs.Empty);
        }

        private void OnChangedDurationTestInterval()
        {
            if (_holdEvents) return;

            ChangedDurationTestInterval?.Invoke(this, EventArgs.Empty);
        }

        private void OnChangedTestExecutionTimeout()
        {
            if (_holdEvents) return;

            ChangedTestExecutionTimeout?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The unit text is refreshed before the event is raised, so handlers see a slider that
        /// already shows the matching percentage.
        /// </summary>
        private void EmergencyLevelValueChangedEvent(Object sender, EventArgs e)
        {
            UpdateSliderUnits();
            OnChangedEmergencyLevel();
        }

        private void ProlongTimeValueChangedEvent(Object sender, EventArgs e)
        {
            OnChangedProlongTime();
        }

        private void FunctionTestIntervalValueChangedEvent(Object sender, EventArgs e)
        {
            OnChangedFunctionTestInterval();
        }

        private void DurationTestIntervalValueChangedEvent(Object sender, EventArgs e)
        {
            OnChangedDurationTestInterval();
        }

        private void TestExecutionTimeoutValueChangedEvent(Object sender, EventArgs e)
        {
            OnChangedTestExecutionTimeout();
        }

        /// <summary>
        /// The slider is disabled while the box is ticked, so the user cannot edit a value that
        /// EmergencyLevel would ignore. The same event as a slider change is raised, and handlers
        /// get either 255 or the slider value from EmergencyLevel.
        /// </summary>
        private void EmergencyLevelCheckChangedEvent(Object sender, EventArgs e)
        {
            slEmergencyLevel.Enabled = !chkEmergencyLevel.Checked;
            OnChangedEmergencyLevel();
        }

        private void UpdateSliderUnits()
        {
            // Builds text such as "(≈" + result + " %)" from Utility.Dali.ArcPowerToLightLevel
            // applied to the slider value. Until the first slider change, the designer's initial
            // text "(≈100 %)" is shown.
            slEmergencyLevel.Unit = "(≈" + Utility.Dali.ArcPowerToLightLevel(slEmergencyLevel.Value) + " %)";
        }
        #endregion Private

        #region Designer
        /// <summary>
        /// Builds a table of 7 fixed 40-pixel rows and 3 columns: labels in the 136-pixel first
        /// column, sliders and hour labels in the stretching middle column, and only the check box
        /// in the 95-pixel last column. Each slider's Value is assigned before its
        /// ValueChangedEvent handler is attached, so the starting values raise no Changed* events.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            lblEmergencyLevel = new ZentevikLabel();
            lblProlongTime = new ZentevikLabel();
            lblFunctionTestInterval = new ZentevikLabel();
            lblDurationTestInterval = new ZentevikLabel();
            lblTestExecutionTimeout = new ZentevikLabel();
            lblLampEmergencyTime = new ZentevikLabel();
            lblLampTotalOperationTime = new ZentevikLabel();
            slEmergencyLevel = new ZentevikSlider();
            slProlongTime = new ZentevikSlider();
            slFunctionTestInterval = new ZentevikSlider();
            slDurationTestInterval = new ZentevikSlider();
            slTestExecutionTimeout = new ZentevikSlider();
            chkEmergencyLevel = new ZentevikCheckBox();
            lblLampEmergencyTimeValue = new ZentevikLabel();
            lblLampTotalOperationTimeValue = new ZentevikLabel();
            tlpMain.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 3;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 136F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 95F));
            tlpMain.Controls.Add(lblEmergencyLevel, 0, 0);
            tlpMain.Controls.Add(lblProlongTime, 0, 1);
            tlpMain.Controls.Add(lblFunctionTestInterval, 0, 2);
            tlpMain.Controls.Add(lblDurationTestInterval, 0, 3);
            tlpMain.Controls.Add(lblTestExecutionTimeout, 0, 4);
            tlpMain.Controls.Add(lblLampEmergencyTime, 0, 5);
            tlpMain.Controls.Add(lblLampTotalOperationTime, 0, 6);
            tlpMain.Controls.Add(slEmergencyLevel, 1, 0);
            tlpMain.Controls.Add(slProlongTime, 1, 1);
            tlpMain.Controls.Add(slFunctionTestInterval, 1, 2);
            tlpMain.Controls.Add(slDurationTestInterval, 1, 3);
            tlpMain.Controls.Add(slTestExecutionTimeout, 1, 4);
            tlpMain.Controls.Add(chkEmergencyLevel, 2, 0);
            tlpMain.Controls.Add(lblLampEmergencyTimeValue, 1, 5);
            tlpMain.Controls.Add(lblLampTotalOperationTimeValue, 1, 6);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 7;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpMain.Size = new Size(686, 281);
            tlpMain.TabIndex = 0;
            // 
            // lblEmergencyLevel
            // 
            lblEmergencyLevel.AutoSize = true;
            lblEmergencyLevel.BackColor = Color.FromArgb(255, 255, 255);
            lblEmergencyLevel.Dock = DockStyle.Fill;
            lblEmergencyLevel.Font = new Font("Verdana", 8F);
            lblEmergencyLevel.ForeColor = Color.FromArgb(75, 75, 75);
            lblEmergencyLevel.Location = new Point(3, 0);
            lblEmergencyLevel.Name = "lblEmergencyLevel";
            lblEmergencyLevel.Size = new Size(130, 40);
            lblEmergencyLevel.TabIndex = 0;
            lblEmergencyLevel.Text = "Emergency level:";
            lblEmergencyLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblProlongTime
            // 
            lblProlongTime.AutoSize = true;
            lblProlongTime.BackColor = Color.FromArgb(255, 255, 255);
            lblProlongTime.Dock = DockStyle.Fill;
            lblProlongTime.Font = new Font("Verdana", 8F);
            lblProlongTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblProlongTime.Location = new Point(3, 40);
            lblProlongTime.Name = "lblProlongTime";
            lblProlongTime.Size = new Size(130, 40);
            lblProlongTime.TabIndex = 1;
            lblProlongTime.Text = "Prolong time:";
            lblProlongTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFunctionTestInterval
            // 
            lblFunctionTestInterval.AutoSize = true;
            lblFunctionTestInterval.BackColor = Color.FromArgb(255, 255, 255);
            lblFunctionTestInterval.Dock = DockStyle.Fill;
            lblFunctionTestInterval.Font = new Font("Verdana", 8F);
            lblFunctionTestInterval.ForeColor = Color.FromArgb(75, 75, 75);
            lblFunctionTestInterval.Location = new Point(3, 80);
            lblFunctionTestInterval.Name = "lblFunctionTestInterval";
            lblFunctionTestInterval.Size = new Size(130, 40);
            lblFunctionTestInterval.TabIndex = 2;
            lblFunctionTestInterval.Text = "Function test interval:";
            lblFunctionTestInterval.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDurationTestInterval
            // 
            lblDurationTestInterval.AutoSize = true;
            lblDurationTestInterval.BackColor = Color.FromArgb(255, 255, 255);
            lblDurationTestInterval.Dock = DockStyle.Fill;
            lblDurationTestInterval.Font = new Font("Verdana", 8F);
            lblDurationTestInterval.ForeColor = Color.FromArgb(75, 75, 75);
            lblDurationTestInterval.Location = new Point(3, 120);
            lblDurationTestInterval.Name = "lblDurationTestInterval";
            lblDurationTestInterval.Size = new Size(130, 40);
            lblDurationTestInterval.TabIndex = 4;
            lblDurationTestInterval.Text = "Duration test interval:";
            lblDurationTestInterval.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTestExecutionTimeout
            // 
            lblTestExecutionTimeout.AutoSize = true;
            lblTestExecutionTimeout.BackColor = Color.FromArgb(255, 255, 255);
            lblTestExecutionTimeout.Dock = DockStyle.Fill;
            lblTestExecutionTimeout.Font = new Font("Verdana", 8F);
            lblTestExecutionTimeout.ForeColor = Color.FromArgb(75, 75, 75);
            lblTestExecutionTimeout.Location = new Point(3, 160);
            lblTestExecutionTimeout.Name = "lblTestExecutionTimeout";
            lblTestExecutionTimeout.Size = new Size(130, 40);
            lblTestExecutionTimeout.TabIndex = 6;
            lblTestExecutionTimeout.Text = "Test execution timeout:";
            lblTestExecutionTimeout.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblLampEmergencyTime
            // 
            lblLampEmergencyTime.AutoSize = true;
            lblLampEmergencyTime.BackColor = Color.FromArgb(255, 255, 255);
            lblLampEmergencyTime.Dock = DockStyle.Fill;
            lblLampEmergencyTime.Font = new Font("Verdana", 8F);
            lblLampEmergencyTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblLampEmergencyTime.Location = new Point(3, 200);
            lblLampEmergencyTime.Name = "lblLampEmergencyTime";
            lblLampEmergencyTime.Size = new Size(130, 40);
            lblLampEmergencyTime.TabIndex = 7;
            lblLampEmergencyTime.Text = "Lamp emergency time:";
            lblLampEmergencyTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblLampTotalOperationTime
            // 
            lblLampTotalOperationTime.AutoSize = true;
            lblLampTotalOperationTime.BackColor = Color.FromArgb(255, 255, 255);
            lblLampTotalOperationTime.Dock = DockStyle.Fill;
            lblLampTotalOperationTime.Font = new Font("Verdana", 8F);
            lblLampTotalOperationTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblLampTotalOperationTime.Location = new Point(3, 240);
            lblLampTotalOperationTime.Name = "lblLampTotalOperationTime";
            lblLampTotalOperationTime.Size = new Size(130, 41);
            lblLampTotalOperationTime.TabIndex = 8;
            lblLampTotalOperationTime.Text = "Lamp total operation time:";
            lblLampTotalOperationTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // slEmergencyLevel
            // 
            slEmergencyLevel.BackColor = Color.FromArgb(255, 255, 255);
            slEmergencyLevel.Dock = DockStyle.Fill;
            slEmergencyLevel.InnerMaxValue = 254;
            slEmergencyLevel.Location = new Point(139, 3);
            slEmergencyLevel.Maximum = 254;
            slEmergencyLevel.Name = "slEmergencyLevel";
            slEmergencyLevel.Size = new Size(449, 34);
            slEmergencyLevel.TabIndex = 9;
            slEmergencyLevel.Unit = "(≈100 %)";
            slEmergencyLevel.WidgetStatus = BorderStatus.Valid;
            slEmergencyLevel.ValueChangedEvent += EmergencyLevelValueChangedEvent;
            // 
            // slProlongTime
            // 
            slProlongTime.BackColor = Color.FromArgb(255, 255, 255);
            slProlongTime.Dock = DockStyle.Fill;
            slProlongTime.InnerMaxValue = 255;
            slProlongTime.Location = new Point(139, 43);
            slProlongTime.Maximum = 255;
            slProlongTime.Name = "slProlongTime";
            slProlongTime.Size = new Size(449, 34);
            slProlongTime.TabIndex = 10;
            slProlongTime.Unit = "min";
            slProlongTime.WidgetStatus = BorderStatus.Valid;
            slProlongTime.ValueChangedEvent += ProlongTimeValueChangedEvent;
            // 
            // slFunctionTestInterval
            // 
            slFunctionTestInterval.BackColor = Color.FromArgb(255, 255, 255);
            slFunctionTestInterval.Dock = DockStyle.Fill;
            slFunctionTestInterval.InnerMaxValue = 255;
            slFunctionTestInterval.Location = new Point(139, 83);
            slFunctionTestInterval.Maximum = 255;
            slFunctionTestInterval.Name = "slFunctionTestInterval";
            slFunctionTestInterval.Size = new Size(449, 34);
            slFunctionTestInterval.TabIndex = 11;
            slFunctionTestInterval.Unit = "days";
            slFunctionTestInterval.Value = 7;
            slFunctionTestInterval.WidgetStatus = BorderStatus.Valid;
            slFunctionTestInterval.ValueChangedEvent += FunctionTestIntervalValueChangedEvent;
            // 
            // slDurationTestInterval
            // 
            slDurationTestInterval.BackColor = Color.FromArgb(255, 255, 255);
            slDurationTestInterval.Dock = DockStyle.Fill;
            slDurationTestInterval.InnerMaxValue = 97;
            slDurationTestInterval.Location = new Point(139, 123);
            slDurationTestInterval.Maximum = 97;
            slDurationTestInterval.Name = "slDurationTestInterval";
            slDurationTestInterval.Size = new Size(449, 34);
            slDurationTestInterval.TabIndex = 13;
            slDurationTestInterval.Unit = "weeks";
            slDurationTestInterval.Value = 52;
            slDurationTestInterval.WidgetStatus = BorderStatus.Valid;
            slDurationTestInterval.ValueChangedEvent += DurationTestIntervalValueChangedEvent;
            // 
            // slTestExecutionTimeout
            // 
            slTestExecutionTimeout.BackColor = Color.FromArgb(255, 255, 255);
            slTestExecutionTimeout.Dock = DockStyle.Fill;
            slTestExecutionTimeout.InnerMaxValue = 255;
            slTestExecutionTimeout.Location = new Point(139, 163);
            slTestExecutionTimeout.Maximum = 255;
            slTestExecutionTimeout.Name = "slTestExecutionTimeout";
            slTestExecutionTimeout.Size = new Size(449, 34);
            slTestExecutionTimeout.TabIndex = 15;
            slTestExecutionTimeout.Unit = "days";
            slTestExecutionTimeout.Value = 7;
            slTestExecutionTimeout.WidgetStatus = BorderStatus.Valid;
            slTestExecutionTimeout.ValueChangedEvent += TestExecutionTimeoutValueChangedEvent;
            // 
            // chkEmergencyLevel
            // 
            chkEmergencyLevel.Checked = false;
            chkEmergencyLevel.ChildTag = null;
            chkEmergencyLevel.Dock = DockStyle.Fill;
            chkEmergencyLevel.Font = new Font("Verdana", 8F);
            chkEmergencyLevel.LabelText = "Do nothing";
            chkEmergencyLevel.Location = new Point(594, 3);
            chkEmergencyLevel.Name = "chkEmergencyLevel";
            chkEmergencyLevel.ParentTag = null;
            chkEmergencyLevel.Size = new Size(89, 34);
            chkEmergencyLevel.TabIndex = 18;
            chkEmergencyLevel.WidgetStatus = BorderStatus.Valid;
            chkEmergencyLevel.CheckChangedEvent += EmergencyLevelCheckChangedEvent;
            // 
            // lblLampEmergencyTimeValue
            // 
            lblLampEmergencyTimeValue.AutoSize = true;
            lblLampEmergencyTimeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblLampEmergencyTimeValue.Dock = DockStyle.Fill;
            lblLampEmergencyTimeValue.Font = new Font("Verdana", 8F);
            lblLampEmergencyTimeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblLampEmergencyTimeValue.Location = new Point(139, 200);
            lblLampEmergencyTimeValue.Name = "lblLampEmergencyTimeValue";
            lblLampEmergencyTimeValue.Size = new Size(449, 40);
            lblLampEmergencyTimeValue.TabIndex = 21;
            lblLampEmergencyTimeValue.Text = "0 hours";
            lblLampEmergencyTimeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblLampTotalOperationTimeValue
            // 
            lblLampTotalOperationTimeValue.AutoSize = true;
            lblLampTotalOperationTimeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblLampTotalOperationTimeValue.Dock = DockStyle.Fill;
            lblLampTotalOperationTimeValue.Font = new Font("Verdana", 8F);
            lblLampTotalOperationTimeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblLampTotalOperationTimeValue.Location = new Point(139, 240);
            lblLampTotalOperationTimeValue.Name = "lblLampTotalOperationTimeValue";
            lblLampTotalOperationTimeValue.Size = new Size(449, 41);
            lblLampTotalOperationTimeValue.TabIndex = 22;
            lblLampTotalOperationTimeValue.Text = "0 hours";
            lblLampTotalOperationTimeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ZentevikDali202Control
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(tlpMain);
            Name = "ZentevikDali202Control";
            Size = new Size(686, 281);
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ResumeLayout(false);
        }
        #endregion Designer
    }
}
