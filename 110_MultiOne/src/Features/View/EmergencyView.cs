/*
 * Hosts a ZentevikEmergencyControl and keeps it in sync with an EmergencyViewModel: the emergency
 * level, the dimming option and the enabled flag. On construction the control is configured from
 * the model (visible options, level range and unit), then filled with values, then gated by
 * privileges, and only then subscribed to. Pushing model values into the control is guarded by
 * _suspendEventHandling, and afterwards the control's values are copied back. Later control edits
 * flow back through PutValuesInViewModel, and the enabled flag is synced separately in both
 * directions.
 */
using System;
using FeatureEmergency;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal partial class EmergencyView : ViewBase
    {
        readonly EmergencyViewModel _viewModel;
        readonly IPrivilegesAdapter _privileges;
        ZentevikEmergencyControl _control;
        /// <summary>
        /// True only while PutValuesInView is assigning control properties; PutValuesInViewModel
        /// checks it, so change events raised mid-fill do not copy half-updated control values back
        /// into the view model.
        /// </summary>
        bool _suspendEventHandling;

        internal EmergencyView(EmergencyViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            // InitializeComponent runs first here, but both fields must still be set before
            // AddControls, which reads them.
            InitializeComponent();
            _privileges = privileges;
            _viewModel = viewModel;
            AddControls();
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
        }

        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            if (_control!=null)
            {
                _control.FeatureEnabledChanged -= EmergencyGuiFeatureEnabledChanged;
                _control.ValuesChanged -= EmergencyGuiOnValuesChanged;
            }

            return true;
        }
        protected sealed override void PutValuesInView()
        {
            if (_control!=null)
            {
                // Raise the flag so that a ValuesChanged fired by any setter below is ignored by
                // PutValuesInViewModel.
                _suspendEventHandling = true;

                _control.EmergencyEnabled = _viewModel.FeatureEnabled;
                _control.EmergencyLevel = _viewModel.EmergencyLevel.Value;
                _control.EmergencyLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.EmergencyLevel.Status);
                _control.EmergencyLevelStatusMessage = _viewModel.EmergencyLevel.StatusMessage;
                _control.EmergencyDimmingEnabled = _viewModel.DimmingEnabled.Value;
                _control.EmergencyDimmingEnabledStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DimmingEnabled.Status);
                _control.EmergencyDimmingEnabledStatusMessage = _viewModel.DimmingEnabled.StatusMessage;

                _suspendEventHandling = false;

                // With the flag cleared, the control's level and dimming flag are copied back, so
                // the view model holds whatever the control reports after receiving the values.
                PutValuesInViewModel();
            }
        }

        void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikEmergencyControl();
                _control.Dock = System.Windows.Forms.DockStyle.Fill;
                Controls.Add(_control);

                // The visible options, level range and unit are set before PutValuesInView, so the
                // level value is assigned after its minimum and maximum are in place.
                InitViewDependingOnModel();
                PutValuesInView();
                InitializePrivileges();

                _control.FeatureEnabledChanged += EmergencyGuiFeatureEnabledChanged;
                _control.ValuesChanged += EmergencyGuiOnValuesChanged;
            }
        }

        void InitViewDependingOnModel()
        {
            if (_control!=null)
            {
                _control.ShowEmergencyDimming = _viewModel.HasDimmingOption;
                _control.ShowEnabled = _viewModel.HasEnabled;
                _control.EmergencyLevelMin = _viewModel.EmergencyLevel.Min;
                _control.EmergencyLevelMax = _viewModel.EmergencyLevel.Max;
                // LevelInArcPower true selects the arc power unit; false selects arc percentage.
                _control.EmergencyLevelUnit = _viewModel.LevelInArcPower ? ZentevikEmergencyControl.LevelUnit.InArcPower : ZentevikEmergencyControl.LevelUnit.InArcPercentage;
            }
        }

        void InitializePrivileges()
        {
            if (_control!=null)
            {
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.Emergency, FeatureOperation.EnabledModify);
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.Emergency, FeatureOperation.ConfigurationModify);
            }
        }
        
        void PutValuesInViewModel()
        {
            // The enabled flag is not copied here; it travels separately through
            // EmergencyGuiFeatureEnabledChanged.
            if (!_suspendEventHandling)
            {
                _viewModel.DimmingEnabled.Value = _control.EmergencyDimmingEnabled;
                _viewModel.EmergencyLevel.Value = _control.EmergencyLevel;
            }
        }

        #region Events from the Model
        void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (_control!=null)
            {
                _control.EmergencyEnabled = _viewModel.FeatureEnabled;
            }
        }
        #endregion Events from the Model

        #region Events from the Control
        void EmergencyGuiFeatureEnabledChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.EmergencyEnabled;
        }
        void EmergencyGuiOnValuesChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel();
        }
        #endregion Events from the Control
    }
}
