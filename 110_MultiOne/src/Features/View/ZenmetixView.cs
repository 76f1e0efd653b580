/*
 * Binds a ZenmetixViewModel to a ZentevikZenmetixControl that edits a mode, active and inactive
 * dim levels, polarity, fade-on and fade-off times, hold-off and switch-off delays, and an
 * output-off flag. The constructor subscribes to the view model's FeatureEnabledChanged before
 * building the control, so that handler must tolerate a missing control. AddControls fills the
 * mode list and pushes every parameter with its range, border status and message. It then applies
 * the Zenmetix privileges and attaches one handler per parameter, each copying the control's value
 * into the matching view-model parameter. The enabled flag is kept in step in both directions
 * through the FeatureEnabledChanged events of the view model and the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using static FeatureZenmetix.ZenmetixViewModel;
using PrivilegesWrapper;
using static FeatureZenmetix.ZenmetixViewModelDefaults;
using FeatureZenmetix;

namespace MultiOne.Features.View
{
    internal class ZenmetixView : ViewBase
    {
        #region Private members

        private readonly ZenmetixViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikZenmetixControl _control;

        #endregion Private members

        #region Constructor / destructor

        internal ZenmetixView(
            ZenmetixViewModel viewModel,
            IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();

            // Attached before AddControls creates _control, which is why
            // ViewModelFeatureEnabledChanged checks _control for null.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;

            AddControls();
        }

        protected override bool DisposeControls()
        {
            // Detaching this handler stops the view model from calling into this view once its
            // controls are disposed.
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;

            if (_control != null)
            {
                _control.ModeChanged -= ZentevikZenmetixControlModeChanged;
                _control.ActiveDimLevelChanged -= ZentevikZenmetixActiveDimLevelChanged;
                _control.InactiveDimLevelChanged -= ZentevikZenmetixInactiveDimLevelChanged;
                _control.PolarityChanged -= ZentevikZenmetixControlPolarityChanged;
                _control.FadeOnTimeChanged -= ZentevikZenmetixControlFadeOnTimeChanged;
                _control.HoldOffDelayChanged -= ZentevikZenmetixControlHoldOffDelayChanged;
                _control.FadeOffTimeChanged -= ZentevikZenmetixControlFadeOffTimeChanged;
                _control.SwitchOffDelayChanged -= ZentevikZenmetixControlSwitchOffDelayChanged;
                _control.EnableOutputOffChanged -= ZentevikZenmetixControlEnableOutputOffChanged;
            }

            return true;
        }

        #endregion Constructor / destructor

        #region Protected methods

        /// <summary>
        /// Copies each parameter's value, range, border status and status message into the control;
        /// this method itself never writes to the view model.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                // The control's FeatureEnabledChanged is already attached at this point. If the
                // control raises it for this assignment, the same value is copied back into the
                // view model.
                _control.FeatureEnabled = _viewModel.FeatureEnabled;

                _control.Mode = _viewModel.Mode.Value;
                _control.ModeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Mode.Status);
                _control.ModeStatusMessage = _viewModel.Mode.StatusMessage;

                // The multiply factor is passed to the control before the active dim level and its
                // range are assigned; the inactive dim level follows the same order.
                _control.SetActiveDimLevelMultiplyFactor(_viewModel.ActiveDimLevelMultiplyFactor);
                _control.ActiveDimLevel = _viewModel.ActiveDimLevel.Value;
                _control.MinActiveDimLevel = _viewModel.ActiveDimLevel.Min;
                _control.MaxActiveDimLevel = _viewModel.ActiveDimLevel.Max;
                _control.ActiveDimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ActiveDimLevel.Status);
                _control.ActiveDimLevelStatusMessage = _viewModel.ActiveDimLevel.StatusMessage;

                _control.SetInactiveDimLevelMultiplyFactor(_viewModel.InactiveDimLevelMultiplyFactor);
                _control.InactiveDimLevel = _viewModel.InactiveDimLevel.Value;
                _control.MinInactiveDimLevel = _viewModel.InactiveDimLevel.Min;
                _control.MaxInactiveDimLevel = _viewModel.InactiveDimLevel.Max;
                _control.InactiveDimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.InactiveDimLevel.Status);
                _control.InactiveDimLevelStatusMessage = _viewModel.InactiveDimLevel.StatusMessage;

                _control.Polarity = _viewModel.Polarity.Value;
                _control.PolarityStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Polarity.Status);
                _control.PolarityStatusMessage = _viewModel.Polarity.StatusMessage;

                _control.FadeOnTime = _viewModel.FadeOnTime.Value;
                _control.MinFadeOnTime = _viewModel.FadeOnTime.Min;
                _control.MaxFadeOnTime = _viewModel.FadeOnTime.Max;
                _control.FadeOnTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FadeOnTime.Status);
                _control.FadeOnTimeStatusMessage = _viewModel.FadeOnTime.StatusMessage;

                _control.HoldOffDelay = _viewModel.HoldOffDelay.Value;
                _control.MinHoldOffDelay = _viewModel.HoldOffDelay.Min;
                _control.MaxHoldOffDelay = _viewModel.HoldOffDelay.Max;
                _control.HoldOffDelayStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.HoldOffDelay.Status);
                _control.HoldOffDelayStatusMessage = _viewModel.HoldOffDelay.StatusMessage;

                _control.FadeOffTime = _viewModel.FadeOffTime.Value;
                _control.MinFadeOffTime = _viewModel.FadeOffTime.Min;
                _control.MaxFadeOffTime = _viewModel.FadeOffTime.Max;
                _control.FadeOffTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FadeOffTime.Status);
                _control.FadeOffTimeStatusMessage = _viewModel.FadeOffTime.StatusMessage;

                _control.SwitchOffDelay = _viewModel.SwitchOffDelay.Value;
                _control.MinSwitchOffDelay = _viewModel.SwitchOffDelay.Min;
                _control.MaxSwitchOffDelay = _viewModel.SwitchOffDelay.Max;
                _control.SwitchOffDelayStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SwitchOffDelay.Status);
                _control.SwitchOffDelayStatusMessage = _viewModel.SwitchOffDelay.StatusMessage;

                _control.EnableOutputOff = _viewModel.EnableOutputOff.Value;
                _control.EnableOutputOffStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.EnableOutputOff.Status);
                _control.EnableOutputOffStatusMessage = _viewModel.EnableOutputOff.StatusMessage;
            }
        }

        #endregion Protected methods

        #region Private methods

        /// <summary>
        /// Controls does not contain a null _control, so on the first call the control is created.
        /// </summary>
        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikZenmetixControl
                {
                    BackColor = Color.FromArgb(255, 255, 255),
                    Dock = DockStyle.Top,
                    Location = new Point(0, 0),
                    Name = "_zentevikZenmetixControl",
                    Size = new Size(860, 448),
                    TabIndex = 0
                };
                // Unlike the other control events, this one is attached before Controls.Add and
                // before the initial values are pushed.
                _control.FeatureEnabledChanged += ZentevikZenmetixEnabledChanged;

                Controls.Add(_control);

                // The mode list is loaded before PutValuesInView, so the combo box already has its
                // entries when Mode is assigned.
                _control.InitializeModesComboBox(Modes);
                PutValuesInView();
                InitializePrivileges();
                // The parameter handlers are attached only after the initial push and the
                // privileges, so setup changes are not echoed into the view model.
                _control.ModeChanged += ZentevikZenmetixControlModeChanged;
                _control.ActiveDimLevelChanged += ZentevikZenmetixActiveDimLevelChanged;
                _control.InactiveDimLevelChanged += ZentevikZenmetixInactiveDimLevelChanged;
                _control.PolarityChanged += ZentevikZenmetixControlPolarityChanged;
                _control.FadeOnTimeChanged += ZentevikZenmetixControlFadeOnTimeChanged;
                _control.HoldOffDelayChanged += ZentevikZenmetixControlHoldOffDelayChanged;
                _control.FadeOffTimeChanged += ZentevikZenmetixControlFadeOffTimeChanged;
                _control.SwitchOffDelayChanged += ZentevikZenmetixControlSwitchOffDelayChanged;
                _control.EnableOutputOffChanged += ZentevikZenmetixControlEnableOutputOffChanged;
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Enabling and configuring are separate privileges on the Zenmetix feature.
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.Zenmetix,
                    FeatureOperation.EnabledModify);

                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.Zenmetix,
                    FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Keeps the control's enabled state in step when the view model changes it. The null check
        /// covers notifications that arrive before AddControls has run.
        /// </summary>
        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (_control != null)
            {
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
            }
        }

        #region Event Handling

        private void ZentevikZenmetixEnabledChanged(object sender, EventArgs e)
        {
            // Together with ViewModelFeatureEnabledChanged, this copies a change to the enabled
            // flag on either side to the other side when its event fires.
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        private void ZentevikZenmetixControlModeChanged(object sender, EventArgs e)
        {
            // Each handler below copies one control property into the Value of the matching
            // view-model parameter; none of them refreshes the control.
            _viewModel.Mode.Value = _control.Mode;
        }

        private void ZentevikZenmetixActiveDimLevelChanged(object sender, EventArgs e)
        {
            _viewModel.ActiveDimLevel.Value = _control.ActiveDimLevel;
        }

        private void ZentevikZenmetixInactiveDimLevelChanged(object sender, EventArgs e)
        {
            _viewModel.InactiveDimLevel.Value = _control.InactiveDimLevel;
        }

        private void ZentevikZenmetixControlPolarityChanged(object sender, EventArgs e)
        {
            _viewModel.Polarity.Value = _control.Polarity;
        }

        private void ZentevikZenmetixControlFadeOnTimeChanged(object sender, EventArgs e)
        {
            _viewModel.FadeOnTime.Value = _control.FadeOnTime;
        }

        private void ZentevikZenmetixControlHoldOffDelayChanged(object sender, EventArgs e)
        {
            _viewModel.HoldOffDelay.Value = _control.HoldOffDelay;
        }

        private void ZentevikZenmetixControlFadeOffTimeChanged(object sender, EventArgs e)
        {
            _viewModel.FadeOffTime.Value = _control.FadeOffTime;
        }

        private void ZentevikZenmetixControlSwitchOffDelayChanged(object sender, EventArgs e)
        {
            _viewModel.SwitchOffDelay.Value = _control.SwitchOffDelay;
        }

        private void ZentevikZenmetixControlEnableOutputOffChanged(object sender, EventArgs e)
        {
            _viewModel.EnableOutputOff.Value = _control.EnableOutputOff;
        }

        #endregion Event Handling

        /// <summary>
        /// The view's size matches the control's initial size of 860 by 448.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ZenmetixView";
            Size = new Size(860, 448);
            ResumeLayout(false);
        }

        #endregion Private methods
    }
}
