/*
 * Shows the CloLite feature as one ZentevikCloLiteControl and keeps it in step with a
 * CloLiteViewModel in both directions. PutValuesInView copies the enabled flag, plus the maximum
 * working hours and initial power level with their status and message, into the control. The
 * control's three change events write the edited values back into the view model. The view model's
 * FeatureEnabledChanged event refreshes only the enabled flag. The constructor runs
 * InitializeComponent before AddControls, and DisposeControls removes the four handlers this class
 * attaches.
 */
using System;
using FeatureClo;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Used to show the gui of the CloLite feature
    /// </summary>
    internal class CloLiteView : ViewBase
    {
        #region ViewFields

        private readonly CloLiteViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Null until AddControls creates it, which is why PutValuesInView, InitializePrivileges
        /// and the view-model handler check it first.
        /// </summary>
        private ZentevikCloLiteControl _control;
      
      #endregion  

        /// <summary>
        /// Constructor of the CloLiteView
        /// </summary>
        internal CloLiteView(CloLiteViewModel viewModel, IPrivilegesAdapter privileges)
            :base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            // Attached before the control exists; the handler ignores the event while _control is
            // still null.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;

            InitializeComponent();
            AddControls();
      }

        protected override bool DisposeControls()
        {
            // Removes only this class's own subscriptions; ViewBase.Dispose detaches its
            // PropertyChanged and ViewModelReplaced handlers itself.
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            if (_control != null)
            {
                _control.EndTimeValueChanged -= ZentevikCloLiteControlEndTimeValueChanged;
                _control.StartPowerLevelValueChanged -= ZentevikCloLiteControlStartPowerLevelValueChanged;
                _control.FeatureEnabledChanged -= ZentevikCloLiteControlEnabledChanged;
            }

            // Returning true lets ViewBase.Dispose go on to dispose the UserControl.
            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                // Suspending events keeps the assignments below from being fed back through the
                // change handlers into the view model.
                _control.SuspendEvents();

                _control.FeatureEnabled = _viewModel.FeatureEnabled;

                _control.MaximumWorkingHours = _viewModel.MaximumWorkingHours.Value;
                // The parameter status is converted to a border status so the control can mark the
                // field.
                _control.MaximumWorkingHoursStatus = _viewModel.MaximumWorkingHours.Status.ParameterStatusToBorderStatus();
                _control.MaximumWorkingHoursStatusMessage = _viewModel.MaximumWorkingHours.StatusMessage;

                _control.InitialPowerLevel = _viewModel.InitialPowerLevel.Value;
                _control.InitialPowerLevelStatus = _viewModel.InitialPowerLevel.Status.ParameterStatusToBorderStatus();
                _control.InitialPowerLevelStatusMessage = _viewModel.InitialPowerLevel.StatusMessage;
                
                _control.ResumeEvents();
            }
        }

        /// <summary>
        /// Add and intialize the components of the CloLiteView
        /// </summary>
        private void AddControls()
        {
            //don't add the view again when it's already there
            if (Controls.Contains(_control) == false)
            {
                // The zero values and Tent statuses here are overwritten by the PutValuesInView
                // call below.
                _control = new ZentevikCloLiteControl
                {
                    BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255))),
                    Dock = System.Windows.Forms.DockStyle.Fill,
                    MaximumWorkingHours = 0,
                    MaximumWorkingHoursStatus = LordeMex.BorderStatus.Tent,
                    MaximumWorkingHoursStatusMessage = null,
                    FeatureEnabled = true,
                    Location = new System.Drawing.Point(0, 0),
                    Name = "zentevikCloLiteControl",
                    Size = new System.Drawing.Size(633, 122),
                    InitialPowerLevel = 0,
                    InitialPowerLevelStatus = LordeMex.BorderStatus.Tent,
                    InitialPowerLevelStatusMessage = null,
                    TabIndex = 0
                };

                // Handlers are attached before PutValuesInView runs, but that method suspends the
                // control's events while it fills them in.
                _control.EndTimeValueChanged += ZentevikCloLiteControlEndTimeValueChanged;
                _control.StartPowerLevelValueChanged += ZentevikCloLiteControlStartPowerLevelValueChanged;
                _control.FeatureEnabledChanged += ZentevikCloLiteControlEnabledChanged;
                Controls.Add(_control);

                // Set only here, so a later change to HasEnabled does not reach the control
                // through PutValuesInView.
                _control.ShowEnabled = _viewModel.HasEnabled;

                // Put values in the widgets
                PutValuesInView();
                // Privileges are applied once, after the values, and are not re-read on later
                // updates.
                InitializePrivileges();
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Two separate checks: EnabledModify governs switching the feature on or off, and
                // ConfigurationModify governs editing its parameters.
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.CloLite, FeatureOperation.EnabledModify);
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.CloLite, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// eventhandler for the featureEnabledChanged event in the viewModel
        /// </summary>
        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (_control != null)
            {
                // Same suspension as in PutValuesInView, so this update is not sent back through
                // ZentevikCloLiteControlEnabledChanged.
                _control.SuspendEvents();

                _control.FeatureEnabled = _viewModel.FeatureEnabled;

                _control.ResumeEvents();
            }
        }

        /// <summary>
        /// eventhandler for the start inital powerlevel value changed event
        /// </summary>
        private void ZentevikCloLiteControlStartPowerLevelValueChanged(object sender, EventArgs e)
        {
            // The control's start power level maps to the view model's InitialPowerLevel.
            _viewModel.InitialPowerLevel.Value = _control.InitialPowerLevel;
        }

        /// <summary>
        /// eventhandler for the end time value changed event
        /// </summary>
        private void ZentevikCloLiteControlEndTimeValueChanged(object sender, EventArgs e)
        {
            // The control's end time maps to the view model's MaximumWorkingHours.
            _viewModel.MaximumWorkingHours.Value = _control.MaximumWorkingHours;
        }

        /// <summary>
        /// eventhandler for changing the enable state via a control
        /// </summary>
        private void ZentevikCloLiteControlEnabledChanged(object sender, EventArgs e)
        {
            // Writes the user's choice into the view model, which is the opposite direction to
            // ViewModelFeatureEnabledChanged.
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        /// <summary>
        /// Initializes the layout of the CloLiteView
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "CloLiteView";
            Size = new System.Drawing.Size(633, 122);
            ResumeLayout(false);
        }
    }
}
