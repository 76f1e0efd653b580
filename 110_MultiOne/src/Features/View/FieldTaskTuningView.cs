/*
 * Edits the single field task tuning value of a FieldTaskTuningViewModel with a
 * ZentevikSingleSliderControl. The slider is created with placeholder settings, then given the
 * view model's HasEnabled flag, Min/Max range and a percent unit. PutValuesInView then copies the
 * value, border status and message. Privileges are applied next, and the ValueChanged handler,
 * attached last, writes slider moves back into the parameter.
 */
using FeatureFieldTaskTuning;
using FeatureGenerics.ViewModel;
using LordeMex;
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.Drawing;
using System.Windows.Forms;
using static FeatureFieldTaskTuning.FieldTaskTuningViewModel;

namespace MultiOne.Features.View
{
    internal class FieldTaskTuningView : ViewBase
    {
        #region Private members

        private readonly FieldTaskTuningViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikSingleSliderControl _control;

        #endregion Private members

        #region Constructor / destructor

        public FieldTaskTuningView(
            FieldTaskTuningViewModel viewModel,
            IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.ValueChanged -= ValueChanged;
            }

            return true;
        }

        #endregion Constructor / destructor

        #region Protected methods

        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                _control.Value = _viewModel.FieldTaskTuningValue.Value;
                _control.ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FieldTaskTuningValue.Status);
                _control.ValueStatusMessage = _viewModel.FieldTaskTuningValue.StatusMessage;
            }
        }

        #endregion Protected methods

        #region Private methods

        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                // The initializer values are placeholders: HasEnabled, MinValue, MaxValue and Unit
                // are replaced from the view model right after the control is added.
                _control = new ZentevikSingleSliderControl
                {
                    BackColor = Color.White,
                    ConfiguringAllowed = true,
                    Dock = DockStyle.Fill,
                    EnablingAllowed = true,
                    FeatureEnabled = true,
                    HasEnabled = false,
                    Location = new Point(0, 0),
                    MaxValue = 100,
                    MinValue = 0,
                    Name = "zentevikSingleSliderControl1",
                    Size = new Size(701, 82),
                    TabIndex = 0,
                    Unit = "DefaultUnit",
                    Value = 0,
                    ValueStatus = BorderStatus.BORDERSTATUS_UNKNOWN,
                    ValueStatusMessage = null,
                };

                Controls.Add(_control);

                _control.HasEnabled = _viewModel.HasEnabled;
                // The range is set before PutValuesInView assigns Value, so the value meets the
                // view model's bounds rather than the placeholder range of 0 to 100.
                _control.MinValue = _viewModel.FieldTaskTuningValue.Min;
                _control.MaxValue = _viewModel.FieldTaskTuningValue.Max;
                _control.Unit = "%";

                PutValuesInView();
                InitializePrivileges();
                // Attached after the initial value is pushed, so a change event raised by that
                // assignment finds no handler and is not written back.
                _control.ValueChanged += ValueChanged;
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Enabling and configuring are checked separately, so a user may be allowed one
                // without the other.
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.FieldTaskTuning,
                    FeatureOperation.EnabledModify);

                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.FieldTaskTuning,
                    FeatureOperation.ConfigurationModify);
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            _viewModel.FieldTaskTuningValue.Value = _control.Value;
        }

        /// <summary>
        /// The white BackColor matches the background given to the slider in AddControls.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Name = "FieldTaskTuningView";
            Size = new Size(701, 82);
            ResumeLayout(false);
        }

        #endregion Private methods
    }
}
