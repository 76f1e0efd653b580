/*
 * Shows the AOC value and its enabled state in one ZentevikAocControl and syncs them with an
 * AocViewModel both ways. Turning the feature on or off in the control also sets the view model's
 * PwmEnabled. When the view model is replaced, the view refills the control through
 * Threading.ExecuteAction. During that refill the control's events are suspended and the view's
 * update state is marked. The view model's enabling mode is mapped to the control's own enum, and
 * an unknown mode throws.
 */
using System;
using System.Windows.Forms;
using FeatureAoc;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    /// <summary>
    ///     The view to display AOC settings.
    /// </summary>
    internal class AocView : ViewBase
    {
        /// <summary>
        /// View for AOC settings, shown as a single ZentevikAocControl.
        /// </summary>
        private readonly AocViewModel _viewModel;
        /// <summary>
        /// Queried once, in InitializePrivileges, for the AOC enabling and configuring rights.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        private ZentevikAocControl _control;

        internal AocView(AocViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            // Subscribed before the control exists; the handler's null check covers an event
            // raised before AddControls.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
            InitializeComponent();
            AddControls();
        }

        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            // Control handlers are detached only when the control is still among this view's
            // controls.
            if (Controls.Contains(_control))
            {
                _control.ValueChanged -= ZentevikAocValueChanged;
                _control.FeatureEnabledChanged -= ZentevikAocEnabledChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            bool featureEnabled = _viewModel.FeatureEnabled;
            int minimum = _viewModel.AocValue.Min;
            int maximum = _viewModel.AocValue.Max;
            int value = _viewModel.AocValue.Value;

            _control.FeatureEnabled = featureEnabled;
            // Minimum and maximum are set before Value so the value is applied within the new
            // range.
            _control.Minimum = minimum;
            _control.Maximum = maximum;
            _control.Value = value;
            _control.ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.AocValue.Status);
            _control.ValueStatusMessage = _viewModel.AocValue.StatusMessage;
            // The NTC-on-LED-set warning flag is refreshed together with the values.
            _control.SetShowNtcOnLedSetWarning(_viewModel.ShowNtcOnLedSetWarning);
        }

        protected override void OnViewModelReplaced(object sender, EventArgs e)
        {
            // Before the view is created, a replacement is ignored here; the refill relies on
            // AddControls having already filled the control.
            if (Created)
            {
                // The refill is handed to Threading.ExecuteAction together with this view rather
                // than run inline.
                Threading.ExecuteAction(UpdateOnViewModelReplaced, this);
            }
        }

        private void UpdateOnViewModelReplaced()
        {
            if (_control != null)
            {
                // Update state is on while refilling, and control events are suspended so the
                // refilled values are not written back. Completion is raised last, after the
                // update state is cleared.
                SetUpdateState(true);
                _control.SuspendEvents();
                PutValuesInView();
                _control.ResumeEvents();
                SetUpdateState(false);
                InvokeViewUpdateCompleted();
            }
        }

        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikAocControl { Dock = DockStyle.Fill };
                Controls.Add(_control);
                // Mapped through GetAocEnablingMode, so an unknown mode makes AddControls, and
                // with it the constructor, throw.
                _control.EnablingMode = GetAocEnablingMode(_viewModel.EnablingMode);
                _control.ShowEnabled = _viewModel.HasEnabled;
                PutValuesInView();
                InitializePrivileges();
                // Handlers are attached after the initial fill, so filling does not write back to
                // the view model.
                _control.ValueChanged += ZentevikAocValueChanged;
                _control.FeatureEnabledChanged += ZentevikAocEnabledChanged;
            }
        }

        private void InitializePrivileges()
        {
            if (_control == null)
            {
                return;
            }
            _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.Aoc, FeatureOperation.EnabledModify);
            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.Aoc, FeatureOperation.ConfigurationModify);
        }

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (_control != null)
            {
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
            }
        }

        private void ZentevikAocValueChanged(object sender, EventArgs e)
        {
            _viewModel.AocValue.Value = _control.Value;
        }

        private void ZentevikAocEnabledChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
            // Reads FeatureEnabled back from the view model, so PwmEnabled matches the value held
            // after the assignment.
            _viewModel.PwmEnabled = _viewModel.FeatureEnabled;
        }

        private ZentevikAocControl.AocEnablingMode GetAocEnablingMode(AocViewModelData.AocEnablingMode enablingMode)
        {
            // Off maps to Off and After to After; any other value throws ArgumentException.
            switch (enablingMode)
            {
                case AocViewModelData.AocEnablingMode.Off:
                    return ZentevikAocControl.AocEnablingMode.Off;
                case AocViewModelData.AocEnablingMode.After:
                    return ZentevikAocControl.AocEnablingMode.After;
                default:
                    throw new ArgumentException("Unknown AocEnablingMode");
            }
        }

        #region Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AocView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AocView";
            this.Size = new System.Drawing.Size(616, 125);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
