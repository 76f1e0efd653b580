/*
 * Builds a read-only Windows Forms panel that shows the motor control settings of one view model
 * as caption and value label pairs for tilt, pan and zoom. The constructor first calls
 * InitializeComponent to create a group box holding a three-column, 25-row table, then keeps the
 * view model, sets the row layout type and calls InitValues to write the value labels.
 * InitializeComponent must run before InitValues, because the value labels are null until it
 * creates them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MultiOne.Forms.Summary.Views
{
    /// <summary>
    /// Used to Initiate the summary view part 
    /// </summary>
    class MotorControlSummary : SummaryBase
    {
        #region data members

        /// <summary>
        /// Source of every displayed value; InitValues is the only method that reads it.
        /// </summary>
        private readonly FeatureMotorControl.MotorControlViewModel _viewModel;
        private LordeMex.ZentevikGroupBox grpOccupancyDaylightSummary;
        private System.Windows.Forms.TableLayoutPanel tlpOccupancyDaylightSummaryControl;
        private LordeMex.ZentevikLabel lblMaxPanSpeed;
        private LordeMex.ZentevikLabel lblMaxTiltSpeed;
        private LordeMex.ZentevikLabel lblMaxZoomSpeed;
        private LordeMex.ZentevikLabel lblMinTiltSpeed;
        private LordeMex.ZentevikLabel lblMinZoomSpeed;
        private LordeMex.ZentevikLabel lblMinPanSpeed;
        private LordeMex.ZentevikLabel lblTiltFullRangeSteps;
        private LordeMex.ZentevikLabel lblZoomFullRangeSteps;
        private LordeMex.ZentevikLabel lblPanFullRangeSteps;
        private LordeMex.ZentevikLabel lblMaxTiltRange;
        private LordeMex.ZentevikLabel lblMaxZoomRange;
        private LordeMex.ZentevikLabel lblMaPanRange;
        private LordeMex.ZentevikLabel lblMinTiltRange;
        private LordeMex.ZentevikLabel lblMinZoomRange;
        private LordeMex.ZentevikLabel lblMinPanRange;
        private LordeMex.ZentevikLabel lblEnablePan;
        private LordeMex.ZentevikLabel lblEnableZoom;
        private LordeMex.ZentevikLabel lblEnableTilt;
        private LordeMex.ZentevikLabel lblCurrentTiltSpeed;
        private LordeMex.ZentevikLabel lblCurrentPanSpeed;
        private LordeMex.ZentevikLabel lblCurrentZoomSpeed;

        /// <summary>
        /// Value labels get no text from InitializeComponent, so they stay blank until InitValues
        /// runs.
        /// </summary>
        private LordeMex.ZentevikLabel lblCurrentZoomSpeedValue;
        private LordeMex.ZentevikLabel lblCurrentPanSpeedValue;
        private LordeMex.ZentevikLabel lblCurrentTiltSpeedValue;
        private LordeMex.ZentevikLabel lblMaxZoomSpeedValue;
        private LordeMex.ZentevikLabel lblMaxPanSpeedValue;
        private LordeMex.ZentevikLabel lblMaxTiltSpeedValue;
        private LordeMex.ZentevikLabel lblMinZoomSpeedValue;
        private LordeMex.ZentevikLabel lblMinPanSpeedValue;
        private LordeMex.ZentevikLabel lblMinTiltSpeedValue;
        private LordeMex.ZentevikLabel lblZoomFullRangeSpeedValue;
        private LordeMex.ZentevikLabel lblPanFullRangeStepsValue;
        private LordeMex.ZentevikLabel lblTiltFullRangeStepsValue;
        private LordeMex.ZentevikLabel lblMaxZoomRangeValue;
        private LordeMex.ZentevikLabel lblMaxPanRangeValue;
        private LordeMex.ZentevikLabel lblMaxTiltRangeValue;
        private LordeMex.ZentevikLabel lblMinZoomRangeValue;
        private LordeMex.ZentevikLabel lblMinPanRangeValue;
        private LordeMex.ZentevikLabel lblMinTiltRangeValue;
        private LordeMex.ZentevikLabel lblEnableZoomValue;
        private LordeMex.ZentevikLabel lblEnablePanValue;
        private LordeMex.ZentevikLabel lblEnableTiltValue;
        #endregion

        /// <summary>
        /// The view model also goes to the base class; InitValues reads it from this class's own
        /// field, so that field must be set before InitValues is called.
        /// </summary>
        public MotorControlSummary(FeatureMotorControl.MotorControlViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            InitValues();
        }

        /// <summary>
        /// Sealed, so derived classes cannot replace how the labels are filled. Each axis shows the
        /// same fields: its enable flag as Yes or No, min and max range multiplied by
        /// RangeMultiplyFactor and followed by the degree unit, full-range steps unscaled, and
        /// speeds looked up through GetSpeedValue. For example, with a MinTiltRange of 10 and a
        /// factor of 2, the label reads "20" followed by the degree unit.
        /// </summary>
        protected sealed override void InitValues()
        {
            lblEnableTiltValue.Text = _viewModel.EnableTilt.Value ? SummaryStrings.Yes : SummaryStrings.No;
            lblMinTiltRangeValue.Text = string.Format("{0} {1}", _viewModel.MinTiltRange.Value * _viewModel.RangeMultiplyFactor, SummaryStrings.Degree);
            lblMaxTiltRangeValue.Text = string.Format("{0} {1}", _viewModel.MaxTiltRange.Value * _viewModel.RangeMultiplyFactor, SummaryStrings.Degree);
            lblTiltFullRangeStepsValue.Text = string.Format("{0} {1}", _viewModel.TiltFullRangeSteps.Value, SummaryStrings.Steps);
            lblMinTiltSpeedValue.Text = GetSpeedValue(_viewModel.MinTiltSpeed.Value) + " " + SummaryStrings.DegreesPerSecond;
            lblMaxTiltSpeedValue.Text = GetSpeedValue(_viewModel.MaxTiltSpeed.Value) + " " + SummaryStrings.DegreesPerSecond;
            lblCurrentTiltSpeedValue.Text = GetSpeedValue(_viewModel.CurrentTiltSpeed.Value) + " " + SummaryStrings.DegreesPerSecond;
            lblEnablePanValue.Text = _viewModel.EnablePan.Value ? SummaryStrings.Yes : SummaryStrings.No;
            lblMinPanRangeValue.Text = string.Format("{0} {1}", _viewModel.MinPanRange.Value * _viewModel.RangeMultiplyFactor, SummaryStrings.Degree);
            lblMaxPanRangeValue.Text = string.Format("{0} {1}", _viewModel.MaxPanRange.Value * _viewModel.RangeMultiplyFactor, SummaryStrings.Degree);
            lblPanFullRangeStepsValue.Text = string.Format("{0} {1}", _viewModel.PanFullRangeSteps.Value, SummaryStrings.Steps);
            lblMinPanSpeedValue.Text = GetSpeedValue(_viewModel.MinPanSpeed.Value) + " " + SummaryStrings.DegreesPerSecond;
            lblMaxPanSpeedValue.Text = GetSpeedValue(_viewModel.MaxPanSpeed.Value) + " " + SummaryStrings.DegreesPerSecond;
            lblCurrentPanSpeedValue.Text = GetSpeedValue(_viewModel.CurrentPanSpeed.Value) + " " + SummaryStrings.DegreesPerSecond;
            lblEnableZoomValue.Text = _viewModel.EnableZoom.Value ? SummaryStrings.Yes : SummaryStrings.No;
            lblMinZoomRangeValue.Text = string.Format("{0} {1}", _viewModel.MinZoomRange.Value * _viewModel.RangeMultiplyFactor, SummaryStrings.Degree);
            lblMaxZoomRangeValue.Text = string.Format("{0} {1}", _viewModel.MaxZoomRange.Value * _viewModel.RangeMultiplyFactor, SummaryStrings.Degree);
            // lblZoomFullRangeSpeedValue shows the zoom step count, not a speed.
            lblZoomFullRangeSpeedValue.Text =string.Format("{0} {1}", _viewModel.ZoomFullRangeSteps.Value, SummaryStrings.Steps);
            lblMinZoomSpeedValue.Text = GetSpeedValue(_viewModel.MinZoomSpeed.Value) + " " + SummaryStrings.DegreesPerSecond;
            lblMaxZoomSpeedValue.Text = GetSpeedValue(_viewModel.MaxZoomSpeed.Value) + " " + SummaryStrings.DegreesPerSecond;
            lblCurrentZoomSpeedValue.Text = GetSpeedValue(_viewModel.CurrentZoomSpeed.Value) + " " + SummaryStrings.DegreesPerSecond;

        }
        /// <summary>
        /// Turns a stored speed index into display text through the SpeedUnitsDefaults table. In
        /// C#'s default unchecked context, the cast to byte keeps only the low 8 bits, so 257
        /// becomes 1. No range check is done here, so each index must be a valid key of that table.
        /// </summary>
        private string GetSpeedValue(int index)
        {
            return FeatureMotorControl.MotorControlViewModelDefaults.SpeedUnitsDefaults[(byte)index];
        }
        /// <summary>
        /// Places tilt in rows 1 to 7, pan in rows 9 to 15 and zoom in rows 17 to 23, with captions
        /// in column 0 and values in column 1. Row 0 is 5 px, rows 8 and 16 are 10 px gaps, and the
        /// other fixed rows are 20 px. This sets each label's Y position: row 7 starts at 5 + 6 ×
        /// 20 = 125, and row 9 at 5 + 7 × 20 + 10 = 155. If rows are added or moved, the RowStyles
        /// list and the cell positions must change together.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpOccupancyDaylightSummary = new LordeMex.ZentevikGroupBox();
            this.tlpOccupancyDaylightSummaryControl = new System.Windows.Forms.TableLayoutPanel();
            this.lblCurrentZoomSpeedValue = new LordeMex.ZentevikLabel();
            this.lblCurrentPanSpeedValue = new LordeMex.ZentevikLabel();
            this.lblCurrentTiltSpeedValue = new LordeMex.ZentevikLabel();
            this.lblMaxZoomSpeedValue = new LordeMex.ZentevikLabel();
            this.lblMaxPanSpeedValue = new LordeMex.ZentevikLabel();
            this.lblMaxTiltSpeedValue = new LordeMex.ZentevikLabel();
            this.lblMinZoomSpeedValue = new LordeMex.ZentevikLabel();
            this.lblMinPanSpeedValue = new LordeMex.ZentevikLabel();
            this.lblMinTiltSpeedValue = new LordeMex.ZentevikLabel();
            this.lblZoomFullRangeSpeedValue = new LordeMex.ZentevikLabel();
            this.lblPanFullRangeStepsValue = new LordeMex.ZentevikLabel();
            this.lblTiltFullRangeStepsValue = new LordeMex.ZentevikLabel();
            this.lblMaxZoomRangeValue = new LordeMex.ZentevikLabel();
            this.lblMaxPanRangeValue = new LordeMex.ZentevikLabel();
            this.lblMaxTiltRangeValue = new LordeMex.ZentevikLabel();
            this.lblMinZoomRangeValue = new LordeMex.ZentevikLabel();
            this.lblMinPanRangeValue = new LordeMex.ZentevikLabel();
            this.lblMinTiltRangeValue = new LordeMex.ZentevikLabel();
            this.lblEnableZoomValue = new LordeMex.ZentevikLabel();
            this.lblEnablePanValue = new LordeMex.ZentevikLabel();
            this.lblEnableTiltValue = new LordeMex.ZentevikLabel();
            this.lblCurrentTiltSpeed = new LordeMex.ZentevikLabel();
            this.lblCurrentZoomSpeed = new LordeMex.ZentevikLabel();
            this.lblMaxTiltSpeed = new LordeMex.ZentevikLabel();
            this.lblMaxZoomSpeed = new LordeMex.ZentevikLabel();
            this.lblMinTiltSpeed = new LordeMex.ZentevikLabel();
            this.lblMinZoomSpeed = new LordeMex.ZentevikLabel();
            this.lblTiltFullRangeSteps = new LordeMex.ZentevikLabel();
            this.lblZoomFullRangeSteps = new LordeMex.ZentevikLabel();
            this.lblMaxTiltRange = new LordeMex.ZentevikLabel();
            this.lblMaxZoomRange = new LordeMex.ZentevikLabel();
            this.lblMinTiltRange = new LordeMex.ZentevikLabel();
            this.lblMinZoomRange = new LordeMex.ZentevikLabel();
            this.lblEnableZoom = new LordeMex.ZentevikLabel();
            this.lblEnableTilt = new LordeMex.ZentevikLabel();
            this.lblEnablePan = new LordeMex.ZentevikLabel();
            this.lblMinPanRange = new LordeMex.ZentevikLabel();
            this.lblMaPanRange = new LordeMex.ZentevikLabel();
            this.lblPanFullRangeSteps = new LordeMex.ZentevikLabel();
            this.lblMinPanSpeed = new LordeMex.ZentevikLabel();
            this.lblMaxPanSpeed = new LordeMex.ZentevikLabel();
            this.lblCurrentPanSpeed = new LordeMex.ZentevikLabel();
            this.grpOccupancyDaylightSummary.SuspendLayout();
            this.tlpOccupancyDaylightSummaryControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOccupancyDaylightSummary
            // 
            this.grpOccupancyDaylightSummary.Controls.Add(this.tlpOccupancyDaylightSummaryControl);
            this.grpOccupancyDaylightSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpOccupancyDaylightSummary.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpOccupancyDaylightSummary.Location = new System.Drawing.Point(0, 0);
            this.grpOccupancyDaylightSummary.Name = "grpOccupancyDaylightSummary";
            this.grpOccupancyDaylightSummary.Size = new System.Drawing.Size(349, 469);
            this.grpOccupancyDaylightSummary.TabIndex = 2;
            this.grpOccupancyDaylightSummary.TabStop = false;
            this.grpOccupancyDaylightSummary.Text = "Motor Control";
            this.grpOccupancyDaylightSummary.WidgetStatus = LordeMex.BorderStatus.Editable;
            // 
            // tlpOccupancyDaylightSummaryControl
            // 
            this.tlpOccupancyDaylightSummaryControl.ColumnCount = 3;
            this.tlpOccupancyDaylightSummaryControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tlpOccupancyDaylightSummaryControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpOccupancyDaylightSummaryControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblCurrentZoomSpeedValue, 1, 23);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblCurrentPanSpeedValue, 1, 15);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblCurrentTiltSpeedValue, 1, 7);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaxZoomSpeedValue, 1, 22);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaxPanSpeedValue, 1, 14);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaxTiltSpeedValue, 1, 6);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinZoomSpeedValue, 1, 21);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinPanSpeedValue, 1, 13);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinTiltSpeedValue, 1, 5);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblZoomFullRangeSpeedValue, 1, 20);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblPanFullRangeStepsValue, 1, 12);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblTiltFullRangeStepsValue, 1, 4);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaxZoomRangeValue, 1, 19);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaxPanRangeValue, 1, 11);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaxTiltRangeValue, 1, 3);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinZoomRangeValue, 1, 18);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinPanRangeValue, 1, 10);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinTiltRangeValue, 1, 2);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblEnableZoomValue, 1, 17);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblEnablePanValue, 1, 9);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblEnableTiltValue, 1, 1);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblCurrentTiltSpeed, 0, 7);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblCurrentZoomSpeed, 0, 23);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaxTiltSpeed, 0, 6);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaxZoomSpeed, 0, 22);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinTiltSpeed, 0, 5);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinZoomSpeed, 0, 21);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblTiltFullRangeSteps, 0, 4);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblZoomFullRangeSteps, 0, 20);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaxTiltRange, 0, 3);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaxZoomRange, 0, 19);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinTiltRange, 0, 2);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinZoomRange, 0, 18);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblEnableZoom, 0, 17);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblEnableTilt, 0, 1);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblEnablePan, 0, 9);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinPanRange, 0, 10);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaPanRange, 0, 11);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblPanFullRangeSteps, 0, 12);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMinPanSpeed, 0, 13);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblMaxPanSpeed, 0, 14);
            this.tlpOccupancyDaylightSummaryControl.Controls.Add(this.lblCurrentPanSpeed, 0, 15);
            this.tlpOccupancyDaylightSummaryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOccupancyDaylightSummaryControl.Location = new System.Drawing.Point(3, 16);
            this.tlpOccupancyDaylightSummaryControl.Name = "tlpOccupancyDaylightSummaryControl";
            this.tlpOccupancyDaylightSummaryControl.RowCount = 25;
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOccupancyDaylightSummaryControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOccupancyDaylightSummaryControl.Size = new System.Drawing.Size(343, 450);
            this.tlpOccupancyDaylightSummaryControl.TabIndex = 0;
            // 
            // lblCurrentZoomSpeedValue
            // 
            this.lblCurrentZoomSpeedValue.AutoSize = true;
            this.lblCurrentZoomSpeedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCurrentZoomSpeedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentZoomSpeedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCurrentZoomSpeedValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCurrentZoomSpeedValue.Location = new System.Drawing.Point(163, 425);
            this.lblCurrentZoomSpeedValue.Name = "lblCurrentZoomSpeedValue";
            this.lblCurrentZoomSpeedValue.Size = new System.Drawing.Size(174, 20);
            this.lblCurrentZoomSpeedValue.TabIndex = 56;
            this.lblCurrentZoomSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentPanSpeedValue
            // 
            this.lblCurrentPanSpeedValue.AutoSize = true;
            this.lblCurrentPanSpeedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCurrentPanSpeedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentPanSpeedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCurrentPanSpeedValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCurrentPanSpeedValue.Location = new System.Drawing.Point(163, 275);
            this.lblCurrentPanSpeedValue.Name = "lblCurrentPanSpeedValue";
            this.lblCurrentPanSpeedValue.Size = new System.Drawing.Size(174, 20);
            this.lblCurrentPanSpeedValue.TabIndex = 55;
            this.lblCurrentPanSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentTiltSpeedValue
            // 
            this.lblCurrentTiltSpeedValue.AutoSize = true;
            this.lblCurrentTiltSpeedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCurrentTiltSpeedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentTiltSpeedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCurrentTiltSpeedValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCurrentTiltSpeedValue.Location = new System.Drawing.Point(163, 125);
            this.lblCurrentTiltSpeedValue.Name = "lblCurrentTiltSpeedValue";
            this.lblCurrentTiltSpeedValue.Size = new System.Drawing.Size(174, 20);
            this.lblCurrentTiltSpeedValue.TabIndex = 54;
            this.lblCurrentTiltSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxZoomSpeedValue
            // 
            this.lblMaxZoomSpeedValue.AutoSize = true;
            this.lblMaxZoomSpeedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxZoomSpeedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxZoomSpeedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxZoomSpeedValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxZoomSpeedValue.Location = new System.Drawing.Point(163, 405);
            this.lblMaxZoomSpeedValue.Name = "lblMaxZoomSpeedValue";
            this.lblMaxZoomSpeedValue.Size = new System.Drawing.Size(174, 20);
            this.lblMaxZoomSpeedValue.TabIndex = 53;
            this.lblMaxZoomSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxPanSpeedValue
            // 
            this.lblMaxPanSpeedValue.AutoSize = true;
            this.lblMaxPanSpeedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxPanSpeedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxPanSpeedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxPanSpeedValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxPanSpeedValue.Location = new System.Drawing.Point(163, 255);
            this.lblMaxPanSpeedValue.Name = "lblMaxPanSpeedValue";
            this.lblMaxPanSpeedValue.Size = new System.Drawing.Size(174, 20);
            this.lblMaxPanSpeedValue.TabIndex = 51;
            this.lblMaxPanSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxTiltSpeedValue
            // 
            this.lblMaxTiltSpeedValue.AutoSize = true;
            this.lblMaxTiltSpeedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxTiltSpeedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxTiltSpeedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxTiltSpeedValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxTiltSpeedValue.Location = new System.Drawing.Point(163, 105);
            this.lblMaxTiltSpeedValue.Name = "lblMaxTiltSpeedValue";
            this.lblMaxTiltSpeedValue.Size = new System.Drawing.Size(174, 20);
            this.lblMaxTiltSpeedValue.TabIndex = 50;
            this.lblMaxTiltSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinZoomSpeedValue
            // 
            this.lblMinZoomSpeedValue.AutoSize = true;
            this.lblMinZoomSpeedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinZoomSpeedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinZoomSpeedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinZoomSpeedValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinZoomSpeedValue.Location = new System.Drawing.Point(163, 385);
            this.lblMinZoomSpeedValue.Name = "lblMinZoomSpeedValue";
            this.lblMinZoomSpeedValue.Size = new System.Drawing.Size(174, 20);
            this.lblMinZoomSpeedValue.TabIndex = 49;
            this.lblMinZoomSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinPanSpeedValue
            // 
            this.lblMinPanSpeedValue.AutoSize = true;
            this.lblMinPanSpeedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinPanSpeedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinPanSpeedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinPanSpeedValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinPanSpeedValue.Location = new System.Drawing.Point(163, 235);
            this.lblMinPanSpeedValue.Name = "lblMinPanSpeedValue";
            this.lblMinPanSpeedValue.Size = new System.Drawing.Size(174, 20);
            this.lblMinPanSpeedValue.TabIndex = 48;
            this.lblMinPanSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinTiltSpeedValue
            // 
            this.lblMinTiltSpeedValue.AutoSize = true;
            this.lblMinTiltSpeedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinTiltSpeedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinTiltSpeedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinTiltSpeedValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinTiltSpeedValue.Location = new System.Drawing.Point(163, 85);
            this.lblMinTiltSpeedValue.Name = "lblMinTiltSpeedValue";
            this.lblMinTiltSpeedValue.Size = new System.Drawing.Size(174, 20);
            this.lblMinTiltSpeedValue.TabIndex = 47;
            this.lblMinTiltSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblZoomFullRangeSpeedValue
            // 
            this.lblZoomFullRangeSpeedValue.AutoSize = true;
            this.lblZoomFullRangeSpeedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblZoomFullRangeSpeedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblZoomFullRangeSpeedValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblZoomFullRangeSpeedValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblZoomFullRangeSpeedValue.Location = new System.Drawing.Point(163, 365);
            this.lblZoomFullRangeSpeedValue.Name = "lblZoomFullRangeSpeedValue";
            this.lblZoomFullRangeSpeedValue.Size = new System.Drawing.Size(174, 20);
            this.lblZoomFullRangeSpeedValue.TabIndex = 46;
            this.lblZoomFullRangeSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPanFullRangeStepsValue
            // 
            this.lblPanFullRangeStepsValue.AutoSize = true;
            this.lblPanFullRangeStepsValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblPanFullRangeStepsValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPanFullRangeStepsValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblPanFullRangeStepsValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPanFullRangeStepsValue.Location = new System.Drawing.Point(163, 215);
            this.lblPanFullRangeStepsValue.Name = "lblPanFullRangeStepsValue";
            this.lblPanFullRangeStepsValue.Size = new System.Drawing.Size(174, 20);
            this.lblPanFullRangeStepsValue.TabIndex = 45;
            this.lblPanFullRangeStepsValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTiltFullRangeStepsValue
            // 
            this.lblTiltFullRangeStepsValue.AutoSize = true;
            this.lblTiltFullRangeStepsValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblTiltFullRangeStepsValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTiltFullRangeStepsValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTiltFullRangeStepsValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblTiltFullRangeStepsValue.Location = new System.Drawing.Point(163, 65);
            this.lblTiltFullRangeStepsValue.Name = "lblTiltFullRangeStepsValue";
            this.lblTiltFullRangeStepsValue.Size = new System.Drawing.Size(174, 20);
            this.lblTiltFullRangeStepsValue.TabIndex = 44;
            this.lblTiltFullRangeStepsValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxZoomRangeValue
            // 
            this.lblMaxZoomRangeValue.AutoSize = true;
            this.lblMaxZoomRangeValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxZoomRangeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxZoomRangeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxZoomRangeValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxZoomRangeValue.Location = new System.Drawing.Point(163, 345);
            this.lblMaxZoomRangeValue.Name = "lblMaxZoomRangeValue";
            this.lblMaxZoomRangeValue.Size = new System.Drawing.Size(174, 20);
            this.lblMaxZoomRangeValue.TabIndex = 43;
            this.lblMaxZoomRangeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxPanRangeValue
            // 
            this.lblMaxPanRangeValue.AutoSize = true;
            this.lblMaxPanRangeValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxPanRangeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxPanRangeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxPanRangeValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxPanRangeValue.Location = new System.Drawing.Point(163, 195);
            this.lblMaxPanRangeValue.Name = "lblMaxPanRangeValue";
            this.lblMaxPanRangeValue.Size = new System.Drawing.Size(174, 20);
            this.lblMaxPanRangeValue.TabIndex = 42;
            this.lblMaxPanRangeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxTiltRangeValue
            // 
            this.lblMaxTiltRangeValue.AutoSize = true;
            this.lblMaxTiltRangeValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxTiltRangeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxTiltRangeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxTiltRangeValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxTiltRangeValue.Location = new System.Drawing.Point(163, 45);
            this.lblMaxTiltRangeValue.Name = "lblMaxTiltRangeValue";
            this.lblMaxTiltRangeValue.Size = new System.Drawing.Size(174, 20);
            this.lblMaxTiltRangeValue.TabIndex = 41;
            this.lblMaxTiltRangeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinZoomRangeValue
            // 
            this.lblMinZoomRangeValue.AutoSize = true;
            this.lblMinZoomRangeValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinZoomRangeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinZoomRangeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinZoomRangeValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinZoomRangeValue.Location = new System.Drawing.Point(163, 325);
            this.lblMinZoomRangeValue.Name = "lblMinZoomRangeValue";
            this.lblMinZoomRangeValue.Size = new System.Drawing.Size(174, 20);
            this.lblMinZoomRangeValue.TabIndex = 40;
            this.lblMinZoomRangeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinPanRangeValue
            // 
            this.lblMinPanRangeValue.AutoSize = true;
            this.lblMinPanRangeValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinPanRangeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinPanRangeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinPanRangeValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinPanRangeValue.Location = new System.Drawing.Point(163, 175);
            this.lblMinPanRangeValue.Name = "lblMinPanRangeValue";
            this.lblMinPanRangeValue.Size = new System.Drawing.Size(174, 20);
            this.lblMinPanRangeValue.TabIndex = 39;
            this.lblMinPanRangeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinTiltRangeValue
            // 
            this.lblMinTiltRangeValue.AutoSize = true;
            this.lblMinTiltRangeValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinTiltRangeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinTiltRangeValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinTiltRangeValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinTiltRangeValue.Location = new System.Drawing.Point(163, 25);
            this.lblMinTiltRangeValue.Name = "lblMinTiltRangeValue";
            this.lblMinTiltRangeValue.Size = new System.Drawing.Size(174, 20);
            this.lblMinTiltRangeValue.TabIndex = 38;
            this.lblMinTiltRangeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnableZoomValue
            // 
            this.lblEnableZoomValue.AutoSize = true;
            this.lblEnableZoomValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnableZoomValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnableZoomValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnableZoomValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnableZoomValue.Location = new System.Drawing.Point(163, 305);
            this.lblEnableZoomValue.Name = "lblEnableZoomValue";
            this.lblEnableZoomValue.Size = new System.Drawing.Size(174, 20);
            this.lblEnableZoomValue.TabIndex = 37;
            this.lblEnableZoomValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnablePanValue
            // 
            this.lblEnablePanValue.AutoSize = true;
            this.lblEnablePanValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnablePanValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnablePanValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnablePanValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnablePanValue.Location = new System.Drawing.Point(163, 155);
            this.lblEnablePanValue.Name = "lblEnablePanValue";
            this.lblEnablePanValue.Size = new System.Drawing.Size(174, 20);
            this.lblEnablePanValue.TabIndex = 36;
            this.lblEnablePanValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnableTiltValue
            // 
            this.lblEnableTiltValue.AutoSize = true;
            this.lblEnableTiltValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnableTiltValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnableTiltValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnableTiltValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnableTiltValue.Location = new System.Drawing.Point(163, 5);
            this.lblEnableTiltValue.Name = "lblEnableTiltValue";
            this.lblEnableTiltValue.Size = new System.Drawing.Size(174, 20);
            this.lblEnableTiltValue.TabIndex = 35;
            this.lblEnableTiltValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentTiltSpeed
            // 
            this.lblCurrentTiltSpeed.AutoSize = true;
            this.lblCurrentTiltSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCurrentTiltSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentTiltSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCurrentTiltSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCurrentTiltSpeed.Location = new System.Drawing.Point(3, 125);
            this.lblCurrentTiltSpeed.Name = "lblCurrentTiltSpeed";
            this.lblCurrentTiltSpeed.Size = new System.Drawing.Size(154, 20);
            this.lblCurrentTiltSpeed.TabIndex = 34;
            this.lblCurrentTiltSpeed.Text = "Current tilt speed:";
            this.lblCurrentTiltSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentZoomSpeed
            // 
            this.lblCurrentZoomSpeed.AutoSize = true;
            this.lblCurrentZoomSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCurrentZoomSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentZoomSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCurrentZoomSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCurrentZoomSpeed.Location = new System.Drawing.Point(3, 425);
            this.lblCurrentZoomSpeed.Name = "lblCurrentZoomSpeed";
            this.lblCurrentZoomSpeed.Size = new System.Drawing.Size(154, 20);
            this.lblCurrentZoomSpeed.TabIndex = 32;
            this.lblCurrentZoomSpeed.Text = "Current zoom speed:";
            this.lblCurrentZoomSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxTiltSpeed
            // 
            this.lblMaxTiltSpeed.AutoSize = true;
            this.lblMaxTiltSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxTiltSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxTiltSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxTiltSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxTiltSpeed.Location = new System.Drawing.Point(3, 105);
            this.lblMaxTiltSpeed.Name = "lblMaxTiltSpeed";
            this.lblMaxTiltSpeed.Size = new System.Drawing.Size(154, 20);
            this.lblMaxTiltSpeed.TabIndex = 30;
            this.lblMaxTiltSpeed.Text = "Maximum tilt speed:";
            this.lblMaxTiltSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxZoomSpeed
            // 
            this.lblMaxZoomSpeed.AutoSize = true;
            this.lblMaxZoomSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxZoomSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxZoomSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxZoomSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxZoomSpeed.Location = new System.Drawing.Point(3, 405);
            this.lblMaxZoomSpeed.Name = "lblMaxZoomSpeed";
            this.lblMaxZoomSpeed.Size = new System.Drawing.Size(154, 20);
            this.lblMaxZoomSpeed.TabIndex = 29;
            this.lblMaxZoomSpeed.Text = "Maximum zoom speed:";
            this.lblMaxZoomSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinTiltSpeed
            // 
            this.lblMinTiltSpeed.AutoSize = true;
            this.lblMinTiltSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinTiltSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinTiltSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinTiltSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinTiltSpeed.Location = new System.Drawing.Point(3, 85);
            this.lblMinTiltSpeed.Name = "lblMinTiltSpeed";
            this.lblMinTiltSpeed.Size = new System.Drawing.Size(154, 20);
            this.lblMinTiltSpeed.TabIndex = 28;
            this.lblMinTiltSpeed.Text = "Minimum tilt speed:";
            this.lblMinTiltSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinZoomSpeed
            // 
            this.lblMinZoomSpeed.AutoSize = true;
            this.lblMinZoomSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinZoomSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinZoomSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinZoomSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinZoomSpeed.Location = new System.Drawing.Point(3, 385);
            this.lblMinZoomSpeed.Name = "lblMinZoomSpeed";
            this.lblMinZoomSpeed.Size = new System.Drawing.Size(154, 20);
            this.lblMinZoomSpeed.TabIndex = 27;
            this.lblMinZoomSpeed.Text = "Minimum zoom speed:";
            this.lblMinZoomSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTiltFullRangeSteps
            // 
            this.lblTiltFullRangeSteps.AutoSize = true;
            this.lblTiltFullRangeSteps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblTiltFullRangeSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTiltFullRangeSteps.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTiltFullRangeSteps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblTiltFullRangeSteps.Location = new System.Drawing.Point(3, 65);
            this.lblTiltFullRangeSteps.Name = "lblTiltFullRangeSteps";
            this.lblTiltFullRangeSteps.Size = new System.Drawing.Size(154, 20);
            this.lblTiltFullRangeSteps.TabIndex = 25;
            this.lblTiltFullRangeSteps.Text = "Tilt full range steps:";
            this.lblTiltFullRangeSteps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblZoomFullRangeSteps
            // 
            this.lblZoomFullRangeSteps.AutoSize = true;
            this.lblZoomFullRangeSteps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblZoomFullRangeSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblZoomFullRangeSteps.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblZoomFullRangeSteps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblZoomFullRangeSteps.Location = new System.Drawing.Point(3, 365);
            this.lblZoomFullRangeSteps.Name = "lblZoomFullRangeSteps";
            this.lblZoomFullRangeSteps.Size = new System.Drawing.Size(154, 20);
            this.lblZoomFullRangeSteps.TabIndex = 24;
            this.lblZoomFullRangeSteps.Text = "Zoom full range steps:";
            this.lblZoomFullRangeSteps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxTiltRange
            // 
            this.lblMaxTiltRange.AutoSize = true;
            this.lblMaxTiltRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxTiltRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxTiltRange.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxTiltRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxTiltRange.Location = new System.Drawing.Point(3, 45);
            this.lblMaxTiltRange.Name = "lblMaxTiltRange";
            this.lblMaxTiltRange.Size = new System.Drawing.Size(154, 20);
            this.lblMaxTiltRange.TabIndex = 22;
            this.lblMaxTiltRange.Text = "Maximum tilt range:";
            this.lblMaxTiltRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxZoomRange
            // 
            this.lblMaxZoomRange.AutoSize = true;
            this.lblMaxZoomRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxZoomRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxZoomRange.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxZoomRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxZoomRange.Location = new System.Drawing.Point(3, 345);
            this.lblMaxZoomRange.Name = "lblMaxZoomRange";
            this.lblMaxZoomRange.Size = new System.Drawing.Size(154, 20);
            this.lblMaxZoomRange.TabIndex = 21;
            this.lblMaxZoomRange.Text = "Maximum zoom range:";
            this.lblMaxZoomRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinTiltRange
            // 
            this.lblMinTiltRange.AutoSize = true;
            this.lblMinTiltRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinTiltRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinTiltRange.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinTiltRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinTiltRange.Location = new System.Drawing.Point(3, 25);
            this.lblMinTiltRange.Name = "lblMinTiltRange";
            this.lblMinTiltRange.Size = new System.Drawing.Size(154, 20);
            this.lblMinTiltRange.TabIndex = 19;
            this.lblMinTiltRange.Text = "Minimum tilt range:";
            this.lblMinTiltRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinZoomRange
            // 
            this.lblMinZoomRange.AutoSize = true;
            this.lblMinZoomRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinZoomRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinZoomRange.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinZoomRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinZoomRange.Location = new System.Drawing.Point(3, 325);
            this.lblMinZoomRange.Name = "lblMinZoomRange";
            this.lblMinZoomRange.Size = new System.Drawing.Size(154, 20);
            this.lblMinZoomRange.TabIndex = 18;
            this.lblMinZoomRange.Text = "Minimum zoom range:";
            this.lblMinZoomRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnableZoom
            // 
            this.lblEnableZoom.AutoSize = true;
            this.lblEnableZoom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnableZoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnableZoom.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnableZoom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnableZoom.Location = new System.Drawing.Point(3, 305);
            this.lblEnableZoom.Name = "lblEnableZoom";
            this.lblEnableZoom.Size = new System.Drawing.Size(154, 20);
            this.lblEnableZoom.TabIndex = 15;
            this.lblEnableZoom.Text = "Enable zoom:";
            this.lblEnableZoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnableTilt
            // 
            this.lblEnableTilt.AutoSize = true;
            this.lblEnableTilt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnableTilt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnableTilt.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnableTilt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnableTilt.Location = new System.Drawing.Point(3, 5);
            this.lblEnableTilt.Name = "lblEnableTilt";
            this.lblEnableTilt.Size = new System.Drawing.Size(154, 20);
            this.lblEnableTilt.TabIndex = 14;
            this.lblEnableTilt.Text = "Enable tilt:";
            this.lblEnableTilt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnablePan
            // 
            this.lblEnablePan.AutoSize = true;
            this.lblEnablePan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnablePan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnablePan.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnablePan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnablePan.Location = new System.Drawing.Point(3, 155);
            this.lblEnablePan.Name = "lblEnablePan";
            this.lblEnablePan.Size = new System.Drawing.Size(154, 20);
            this.lblEnablePan.TabIndex = 16;
            this.lblEnablePan.Text = "Enable pan:";
            this.lblEnablePan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinPanRange
            // 
            this.lblMinPanRange.AutoSize = true;
            this.lblMinPanRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinPanRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinPanRange.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinPanRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinPanRange.Location = new System.Drawing.Point(3, 175);
            this.lblMinPanRange.Name = "lblMinPanRange";
            this.lblMinPanRange.Size = new System.Drawing.Size(154, 20);
            this.lblMinPanRange.TabIndex = 17;
            this.lblMinPanRange.Text = "Minimum pan range:";
            this.lblMinPanRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaPanRange
            // 
            this.lblMaPanRange.AutoSize = true;
            this.lblMaPanRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaPanRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaPanRange.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaPanRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaPanRange.Location = new System.Drawing.Point(3, 195);
            this.lblMaPanRange.Name = "lblMaPanRange";
            this.lblMaPanRange.Size = new System.Drawing.Size(154, 20);
            this.lblMaPanRange.TabIndex = 20;
            this.lblMaPanRange.Text = "Maximum pan range:";
            this.lblMaPanRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPanFullRangeSteps
            // 
            this.lblPanFullRangeSteps.AutoSize = true;
            this.lblPanFullRangeSteps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblPanFullRangeSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPanFullRangeSteps.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblPanFullRangeSteps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPanFullRangeSteps.Location = new System.Drawing.Point(3, 215);
            this.lblPanFullRangeSteps.Name = "lblPanFullRangeSteps";
            this.lblPanFullRangeSteps.Size = new System.Drawing.Size(154, 20);
            this.lblPanFullRangeSteps.TabIndex = 23;
            this.lblPanFullRangeSteps.Text = "Pan full range steps:";
            this.lblPanFullRangeSteps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinPanSpeed
            // 
            this.lblMinPanSpeed.AutoSize = true;
            this.lblMinPanSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMinPanSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinPanSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMinPanSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMinPanSpeed.Location = new System.Drawing.Point(3, 235);
            this.lblMinPanSpeed.Name = "lblMinPanSpeed";
            this.lblMinPanSpeed.Size = new System.Drawing.Size(154, 20);
            this.lblMinPanSpeed.TabIndex = 26;
            this.lblMinPanSpeed.Text = "Minimum pan speed:";
            this.lblMinPanSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxPanSpeed
            // 
            this.lblMaxPanSpeed.AutoSize = true;
            this.lblMaxPanSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblMaxPanSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMaxPanSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblMaxPanSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMaxPanSpeed.Location = new System.Drawing.Point(3, 255);
            this.lblMaxPanSpeed.Name = "lblMaxPanSpeed";
            this.lblMaxPanSpeed.Size = new System.Drawing.Size(154, 20);
            this.lblMaxPanSpeed.TabIndex = 31;
            this.lblMaxPanSpeed.Text = "Maximum pan speed:";
            this.lblMaxPanSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentPanSpeed
            // 
            this.lblCurrentPanSpeed.AutoSize = true;
            this.lblCurrentPanSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblCurrentPanSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentPanSpeed.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblCurrentPanSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblCurrentPanSpeed.Location = new System.Drawing.Point(3, 275);
            this.lblCurrentPanSpeed.Name = "lblCurrentPanSpeed";
            this.lblCurrentPanSpeed.Size = new System.Drawing.Size(154, 20);
            this.lblCurrentPanSpeed.TabIndex = 33;
            this.lblCurrentPanSpeed.Text = "Current pan speed:";
            this.lblCurrentPanSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MotorControlSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpOccupancyDaylightSummary);
            this.Name = "MotorControlSummary";
            this.Size = new System.Drawing.Size(349, 469);
            this.grpOccupancyDaylightSummary.ResumeLayout(false);
            this.tlpOccupancyDaylightSummaryControl.ResumeLayout(false);
            this.tlpOccupancyDaylightSummaryControl.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
