/*
 * Hosts a ZentevikEOLControl that fills the view and keeps it in two-way sync with an
 * EOLViewModel. The constructor creates the control once, fills it from the view model and applies
 * the feature privileges, and only then subscribes to the control's events. After that, control
 * events write the value and the enabled flag back into the view model, and the view model's
 * FeatureEnabledChanged event writes the enabled flag into the control. DisposeControls removes
 * all three subscriptions.
 */
using System;
using System.Windows.Forms;
using FeatureEol;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    partial class EOLView : ViewBase
    {
        private readonly EOLViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        ZentevikEOLControl _control;

        /// <summary>
        /// Both fields are set before AddControls, because filling the control reads _viewModel and
        /// the privilege check reads _privileges.
        /// </summary>
        internal EOLView(EOLViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
        }


        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            // The view model handler is removed unconditionally because the constructor always
            // subscribes it; the control handlers exist only if a control was created.
            if (_control != null)
            {
                _control.FeatureEnabledChanged -= EolGuiFeatureEnabledChanged;
                _control.ValuesChanged -= EolGuiOnValuesChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control!=null)
            {
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
                _control.StepSize = _viewModel.StepSize;
                // The maximum is assigned before the value, so the control already has the new
                // bound when the value arrives.
                _control.MaxEOLHours = _viewModel.EOLValue.Max;
                _control.Value = _viewModel.EOLValue.Value;
                _control.ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.EOLValue.Status);
                _control.ValueStatusMessage = _viewModel.EOLValue.StatusMessage;
            }
        }

        void AddControls()
        {
            // On the first call _control is still null and not in the collection; on any later
            // call the existing control is found and no second one is added.
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikEOLControl();
                _control.Dock = DockStyle.Fill;
                Controls.Add(_control);
                PutValuesInView();
                InitializePrivileges();
                
                // Subscribing after the initial fill and privilege setup means change events the
                // control raises while it is being filled do not reach these handlers and are not
                // written back to the view model.
                _control.FeatureEnabledChanged += EolGuiFeatureEnabledChanged;
                _control.ValuesChanged += EolGuiOnValuesChanged;
            }
        }

        void InitializePrivileges()
        {
            if (_control!=null)
            {
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.Eol, FeatureOperation.EnabledModify);
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.Eol, FeatureOperation.ConfigurationModify);
            }
        }

        #region evens from the GUI

        void EolGuiOnValuesChanged(object sender, EventArgs eventArgs)
        {
            // Only the value flows back; the maximum, step size and status go one way, from the
            // view model to the control.
            _viewModel.EOLValue.Value = _control.Value;
        }

        #endregion evens from the GUI

        #region events from the model

        void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (_control!=null)
            {
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
            }
        }

        #endregion events from the model

        #region events from the GUI

        void EolGuiFeatureEnabledChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        #endregion events from the GUI

    }
}
