using System;
using System.Drawing;
using System.Windows.Forms;
using FeatureResetModulesValuesCommand;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    /// <summary>
    /// View of Reset modules values command feature.
    /// </summary>
    internal class ResetModulesValuesCommandView : ViewBase
    {
        private readonly ResetModulesValuesCommandViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Reset modules values command control.
        /// </summary>
        private ZentevikResetModulesValuesCommandControl _control;
        #region Initialization

        /// <summary>
        /// The control is created and filled before the view model handler is attached, so an early
        /// enabled change finds the control in place.
        /// </summary>
        internal ResetModulesValuesCommandView(ResetModulesValuesCommandViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            this.AddControls();
            _viewModel.FeatureEnabledChanged += this.ViewModelFeatureEnabledChanged;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "LightSourceOperatingHoursView";
            this.ResumeLayout(false);
        }
        #endregion Initialization

        #region Finalization
        /// <summary>
        /// This method is called when the feature view is cleared and removed.
        /// </summary>
        /// <returns>Always true.</returns> 
        protected override bool DisposeControls()
        {
            // Detaches every handler attached in the constructor and AddControls; the control
            // handlers are removed only if the control was ever created.
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;

            if (_control != null)
            {
                _control.FeatureResetEnabledChanged -= ResetEnabledChanged;
                _control.ValuesChanged -= LampUptimeValuesChanged;
            }
            return true;
        }
        #endregion Finalization

        /// <summary>
        /// This method is called when the feature view implementation
        /// should read view specific data from the view model.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                _control.MaxLampUptime = _viewModel.SetLampUpTime.Max;
                _control.MinLampUptime = _viewModel.SetLampUpTime.Min;
                _control.SetLampUptimeValue = _viewModel.SetLampUpTime.Value;
                _control.ResetEnabled = _viewModel.ResetEnabled.Value;
                _control.SetLampUptimeValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SetLampUpTime.Status);
                _control.SetLampUptimeValueStatusMessage = _viewModel.SetLampUpTime.StatusMessage;
            }
        }

        /// <summary>
        /// Add controls to the view.
        /// </summary>
        private void AddControls()
        {
            // On the first call _control is still null and not in Controls, so the control is
            // built once; later calls leave it unchanged.
            if (!this.Controls.Contains(_control))
            {
                _control = new ZentevikResetModulesValuesCommandControl
                {
                    Dock = DockStyle.Fill
                };

                this.Controls.Add(_control);
                // Values and privileges are applied before the handlers below are attached, so
                // this initial fill is not forwarded back to the view model.
                this.PutValuesInView();
                this.InitializePrivileges();

                _control.FeatureResetEnabledChanged += this.ResetEnabledChanged;
                _control.ValuesChanged += this.LampUptimeValuesChanged;
            }
        }

        /// <summary>
        /// This method is called when the feature is enabled or disabled.
        /// </summary>
        private void OnEnabledChanged()
        {
            if (_control != null)
            {
                // The control update sits between the two update-state calls, and completion is
                // signalled only after the state is cleared.
                this.SetUpdateState(true);
                _control.ResetEnabled = _viewModel.ResetEnabled.Value;
                this.SetUpdateState(false);

                this.InvokeViewUpdateCompleted();
            }
        }

        /// <summary>
        /// This method is called when the lamp uptime value changes on the graphical user interface.
        /// </summary>
        private void LampUptimeValuesChanged(object sender, EventArgs eventArgs)
        {
            // Only attached once _control exists, so _control is never null here.
            _viewModel.SetLampUpTime.Value = _control.SetLampUptimeValue;
        }

        /// <summary>
        /// This method is called when the feature is enabled or disabled.
        /// </summary>
        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            Threading.ExecuteAction(OnEnabledChanged, this);
        }

        /// <summary>
        /// This method is called when the Reset enabled(checkbox) value is changed on the graphical user interface.
        /// </summary>
        private void ResetEnabledChanged(object sender, EventArgs e)
        {
            _viewModel.ResetEnabled.Value = _control.ResetEnabled;
        }

        /// <summary>
        /// This method initializes the Zentevik button privileges
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Evaluated only once, when the control is created; a later change in privileges
                // does not reach the control from this view.
                _control.ConfiguringAllowed = (_privileges.OperationAllowedOnFeature(Feature.ResetModulesValuesCommand, FeatureOperation.ConfigurationModify));
            }
        }
    }
}
