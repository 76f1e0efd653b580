/*
 * Shows the burn-in level, time, the two use-default flags and the enabled state in one
 * ZentevikBurnInControl, synced with a BurnInViewModel. The control's value edits go through
 * PutValuesInViewModel, which copies all four values at once. The _suspendEventHandling flag
 * blocks that copy while PutValuesInView is refilling the control. The enabled state is synced
 * separately, in both directions, through the FeatureEnabledChanged events of the control and the
 * view model.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FeatureBurnIn;
using FeaturesHandler;
using FeatureGenerics.ViewModel;
using PrivilegesWrapper;
using LordeMex.Features;

namespace MultiOne.Features.View
{
    /// <summary>
    ///     The view to display burn-in setting.
    /// </summary>
    internal class BurnInView : ViewBase
    {
        private readonly BurnInViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        private ZentevikBurnInControl _control;
        /// <summary>
        /// True only inside PutValuesInView; while set, PutValuesInViewModel does nothing.
        /// </summary>
        private bool _suspendEventHandling;

        internal BurnInView(BurnInViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();

            // Subscribed after AddControls, so the handler's null check only matters for later
            // events.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
        }

        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;

            // Detaches both control handlers attached in AddControls, then always allows disposal.
            if (_control != null)
            {
                _control.FeatureEnabledChanged -= BurnInGuiFeatureEnabledChanged;
                _control.ValuesChanged -= BurnInGuiOnValuesChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // Set before any control property changes, so value events raised by the refill cannot
            // copy half-refilled values back.
            _suspendEventHandling = true;

            // The flag guards only the value copy; the enabled state is set here without going
            // through PutValuesInViewModel.
            _control.BurnInEnabled = _viewModel.FeatureEnabled;
            _control.BurnInLevel = _viewModel.BurnInLevel.Value;
            _control.BurnInLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.BurnInLevel.Status);
            _control.BurnInLevelStatusMessage = _viewModel.BurnInLevel.StatusMessage;
            _control.BurnInTime = _viewModel.BurnInTime.Value;
            _control.BurnInTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.BurnInTime.Status);
            _control.BurnInTimeStatusMessage = _viewModel.BurnInTime.StatusMessage;
            // The use-default flags are pushed after the level and time they relate to.
            _control.UseDefaultBurnInLevel = _viewModel.DefaultLevel.Value;
            _control.UseDefaultBurnInTime = _viewModel.DefaultTime.Value;

            // The control's values are copied back before events resume, so the refill's guard
            // keeps a load, including the one during construction, from changing the view model.
            PutValuesInViewModel();

            // resume value changed events
            _suspendEventHandling = false;
        }

        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikBurnInControl { Dock = DockStyle.Fill };
                Controls.Add(_control);
                PutValuesInView();
                InitializePrivileges();

                // Attached after the initial fill and privileges, so the construction-time fill
                // reaches no handler.
                _control.FeatureEnabledChanged += BurnInGuiFeatureEnabledChanged;
                _control.ValuesChanged += BurnInGuiOnValuesChanged;
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.BurnIn, FeatureOperation.EnabledModify);
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.BurnIn, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Copies level, time and both default flags from the control. Example: when the user
        /// changes the time to 30 outside a refill, BurnInTime becomes 30, and the other three are
        /// rewritten with the control's current values.
        /// </summary>
        private void PutValuesInViewModel()
        {
            if (!_suspendEventHandling)
            {
                _viewModel.BurnInLevel.Value = _control.BurnInLevel;
                _viewModel.BurnInTime.Value = _control.BurnInTime;
                _viewModel.DefaultLevel.Value = _control.UseDefaultBurnInLevel;
                _viewModel.DefaultTime.Value = _control.UseDefaultBurnInTime;
            }
        }

        private void BurnInGuiOnValuesChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel();
        }

        private void BurnInGuiFeatureEnabledChanged(object sender, EventArgs e)
        {
            // The control's enabled state goes straight to FeatureEnabled, with no guard flag.
            _viewModel.FeatureEnabled = _control.BurnInEnabled;
        }

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            // The view model may report a change before or after the control exists, so the
            // control is checked for null.
            if (_control != null)
            {
                _control.BurnInEnabled = _viewModel.FeatureEnabled;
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
            // BurnInView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BurnInView";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
