/*
 * Shows the ALO settings in one ZentevikAloControl and keeps that control and an AloViewModel in
 * sync both ways. An optional AloMinViewModel adds a minimum value, which is shown in the control
 * and also checked against. The constructor builds the control, fills it through PutValuesInView
 * and applies privileges. Only after that does it subscribe to view model events, while the
 * control's events write edits back. PutValuesInView flags the ALO value as an error when it is
 * below the ALO minimum. DisposeControls unsubscribes from the view models and can postpone
 * disposal while a view update is running.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FeatureAlo;
using FeaturesHandler.MasterFeatureHandler;
using LordeMex.Features;
using PrivilegesWrapper;
using FeatureAloMin;

namespace MultiOne.Features.View
{
    /// <summary>
    ///     The view to display ALO settings.
    /// </summary>
    internal class ALOView : ViewBase
    {
        /// <summary>
        /// Required view model; its FeatureEnabled and AloValue are both read into the control and
        /// written from it.
        /// </summary>
        private readonly AloViewModel _viewModel;
        /// <summary>
        /// Null when the constructor gets no min view model; every use checks for null, and then
        /// the control shows no ALO minimum and a minimum value of 0.
        /// </summary>
        private readonly AloMinViewModel _aloMinViewModel;
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Stays null until AddControls creates it, which is why PutValuesInView and the enabled
        /// handler check it first.
        /// </summary>
        private ZentevikAloControl _control;

        internal ALOView(AloViewModel viewModel, IPrivilegesAdapter privileges, AloMinViewModel aloMinViewModel = null)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _aloMinViewModel = aloMinViewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();

            // Subscribed after the control exists, so the handler's null check only matters if the
            // event fires later than expected.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
            if (_aloMinViewModel != null)
            {
                // Changes to the min view model, including its replacement, reach the handlers
                // named here.
                _aloMinViewModel.PropertyChanged += OnPropertyChanged;
                _aloMinViewModel.ViewModelReplaced += OnViewModelReplaced;
            }
        }

        /// <summary>
        /// Returns false to postpone disposal: if an update is running, a ViewUpdateCompleted
        /// handler calls Dispose(true) again later; otherwise returns true.
        /// </summary>
        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            if (_aloMinViewModel is not null)
            {
                // Holds the min view model's monitor while unsubscribing and checking
                // ViewIsUpdating, so this part runs exclusively with other code locking the same
                // object.
                lock (_aloMinViewModel)
                {
                    _aloMinViewModel.ViewModelReplaced -= OnViewModelReplaced;
                    _aloMinViewModel.PropertyChanged -= OnPropertyChanged;
                    if (ViewIsUpdating)
                    {
                        ViewUpdateCompleted += (sender, e) =>
                        {
                            Dispose(true);
                        };
                        // The control's handlers stay attached until the deferred Dispose(true)
                        // re-enters this method.
                        return false;
                    }
                }

                if (_control is not null)
                {
                    _control.FeatureEnabledChanged -= ControlFeatureEnabledChanged;
                    _control.ValueChanged -= ControlOnValueChanged;
                    _control.AloMinValueChanged -= ControlOnAloMinValueChanged;
                }
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // HasAloMin and AloMinValue are set before Value so the control knows the minimum when
            // the value arrives.
            _control.HasAloMin = _aloMinViewModel != null;
            _control.AloMinValue = _aloMinViewModel is not null ? _aloMinViewModel.AloMinValue.Value : 0;
            _control.IsEnabled = _viewModel.FeatureEnabled;

            // Example: AloValue 40 with AloMinValue 50 sets status Error and the
            // lower-than-minimum message; this method never resets the status to anything else.
            if (_aloMinViewModel is not null && _viewModel.AloValue.Value < _aloMinViewModel.AloMinValue.Value)
            {
                _viewModel.AloValue.Status = FeatureGenerics.ViewModel.ParameterStatus.Error;
                _viewModel.AloValue.StatusMessage = MasterFeatureHandlerStrings.AloValueLowerThenAloMinValue;
            }
            _control.Value = _viewModel.AloValue.Value;
            // Status and message are read after the check above, so an error just set here is
            // shown at once.
            _control.ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.AloValue.Status);
            _control.ValueStatusMessage = _viewModel.AloValue.StatusMessage;
        }

        private void AddControls()
        {
            // On the first call _control is null and not in Controls, so the control is built;
            // once it has been added, a further call does nothing.
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikAloControl {Dock = DockStyle.Fill};
                if (_aloMinViewModel is not null)
                {
                    _control.AloMinValue = _aloMinViewModel.AloMinValue.Value;
                }
                // The slider range comes from the ALO parameter's own limits.
                _control.Maximum = _viewModel.AloValue.Max;
                _control.Minimum = _viewModel.AloValue.Min;
                _control.FeatureEnabledChanged += ControlFeatureEnabledChanged;
                _control.AloMinValueChanged += ControlOnAloMinValueChanged;
                _control.ValueChanged += ControlOnValueChanged;

                Controls.Add(_control);
                // The control is added before it is filled and before privileges are applied.
                PutValuesInView();
                InitializePrivileges();
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Toggling the feature and editing its configuration are allowed separately.
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.Alo, FeatureOperation.EnabledModify);
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.Alo, FeatureOperation.ConfigurationModify);
            }
        }

        private void ControlFeatureEnabledChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.IsEnabled;
        }

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (_control != null)
            {
                _control.IsEnabled = _viewModel.FeatureEnabled;
            }
        }

        private void ControlOnValueChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.AloValue.Value = _control.Value;
        }

        /// <summary>
        /// Edits of the minimum are dropped when there is no min view model.
        /// </summary>
        private void ControlOnAloMinValueChanged(object sender, EventArgs eventArgs)
        {
            if (_aloMinViewModel != null)
            {
                _aloMinViewModel.AloMinValue.Value = _control.AloMinValue;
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
            // ALOView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ALOView";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
