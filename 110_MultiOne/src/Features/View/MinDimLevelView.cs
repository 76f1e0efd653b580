using FeatureMinDimLevel;
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.Windows.Forms;

namespace MultiOne.Features.View
{
    internal class MinDimLevelView : ViewBase
    {
        #region Constructors

        /// <summary>
        /// The slider is built and filled during construction, so the view model and the privileges
        /// adapter must both be usable by the time this runs.
        /// </summary>
        internal MinDimLevelView(MinDimLevelViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            // Both fields are assigned before AddControls, because AddControls reads the view
            // model and queries the privileges.
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();

            AddControls();
            // Subscribed only after the slider exists; the handler still checks for a null
            // control.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
        }

        #endregion

        #region Fields

        private readonly MinDimLevelViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikSingleSliderControl _control;

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override bool DisposeControls()
        {
            // The view model's event holds a reference to this view, so it is detached here to let
            // the view be collected when the view model lives on.
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            if (_control != null)
            {
                _control.FeatureEnabledChanged -= MinDimLevelGuiFeatureEnabledChanged;
                _control.ValueChanged -= MinDimLevelGuiOnValuesChanged;
            }
            return true;
        }

        /// <inheritdoc />
        protected sealed override void PutValuesInView()
        {
            // Put the values from the viewmodel into the Gui.
            if (_control != null)
            {
                _control.HasEnabled = _viewModel.HasEnabled;
                _control.FeatureEnabled = _viewModel.FeatureEnabled;

                _control.Unit = "%";
                // The range is set before Value, so the slider receives the new value against the
                // view model's current limits rather than its previous ones.
                _control.MinValue = _viewModel.MinDimLevelValue.Min;
                _control.MaxValue = _viewModel.MinDimLevelValue.Max;
                _control.Value = _viewModel.MinDimLevelValue.Value;
                _control.ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.MinDimLevelValue.Status);
                _control.ValueStatusMessage = _viewModel.MinDimLevelValue.StatusMessage;
            }
        }

        private void AddControls()
        {
            // Add the gui controls to the screen
            if (!Controls.Contains(_control))
            {
                // On the first call _control is still null, which Controls.Contains reports as
                // absent, so the slider is created once and later calls do nothing.
                _control = new ZentevikSingleSliderControl
                {
                    Dock = DockStyle.Fill
                };
                Controls.Add(_control);

                // Values and privileges go in before the GUI handlers are attached, so filling the
                // slider does not write back into the view model.
                PutValuesInView();
                InitializePrivileges();

                _control.FeatureEnabledChanged += MinDimLevelGuiFeatureEnabledChanged;
                _control.ValueChanged += MinDimLevelGuiOnValuesChanged;
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Set the feature enabled and feature configuration privileges
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.MinDimLevel, FeatureOperation.EnabledModify);
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.MinDimLevel, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// The gui calls this function when the value has changed in the gui.
        /// i.e. when the user gives another value for the minimum dim level.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="eventArgs">The args.</param>
        private void MinDimLevelGuiOnValuesChanged(object sender, EventArgs eventArgs)
        {
            // The values changed in the gui, so the values have to be transfered into the viewmodel.
            _viewModel.MinDimLevelValue.Value = _control.Value;
        }

        /// <summary>
        /// The viewmodel calls this when the PutValuesInView() can not do the job, or an straight forward value update is required (such as for Enabled)
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event args.</param>
        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (_control != null)
            {
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
            }
        }

        /// <summary>
        /// The gui calls this function when the values have changed in the gui.
        /// The user clicked on feature enabled.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event args.</param>
        private void MinDimLevelGuiFeatureEnabledChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MinDimLevelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MinDimLevelView";
            this.ResumeLayout(false);

        }
    }
}
