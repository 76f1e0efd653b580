using System;
using System.Windows.Forms;
using FeatureCorridor;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class CorridorView : ViewBase
    {
        #region Constructors

        internal CorridorView(CorridorViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            // The view model event is subscribed before AddControls;
            // ViewModelFeatureEnabledChanged tolerates the control not existing yet.
            InitializeComponent();
            _privileges = privileges;
            _viewModel = viewModel;
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;

            AddControls();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Disposes controls.
        /// </summary>
        /// <returns>True is successful, false otherwise</returns>
        protected override bool DisposeControls()
        {
            // Detaches from the view model so its event no longer keeps this view reachable.
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;
            if (_control != null)
            {
                _control.ValuesChanged -= CorridorControlValuesChanged;
            }
            return true;
        }

        /// <summary>
        /// Puts the values from the viewmodel into the gui.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // Setting control properties can raise ValuesChanged; with the flag set,
            // PutValuesInViewModel returns at once, so a half-filled control is never copied back.
            // A call that arrives while a copy into the view model is running is skipped entirely.
            if (!_suspendEventHandling)
            {
                _suspendEventHandling = true;
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
                // The minimum goes in before the level, so the level is set against the view
                // model's current lower limit.
                _control.NormalLevelMinValue = _viewModel.NormalLevel.Min;
                _control.NormalLevel = _viewModel.NormalLevel.Value;
                _control.NormalLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.NormalLevel.Status);
                _control.NormalLevelStatusMessage = _viewModel.NormalLevel.StatusMessage;

                _control.BackgroundLevelMinValue = _viewModel.BackGroundLevel.Min;
                _control.BackGroundLevel = _viewModel.BackGroundLevel.Value;
                _control.BackgroundLevelStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.BackGroundLevel.Status);
                _control.BackgroundLevelStatusMessage = _viewModel.BackGroundLevel.StatusMessage;

                _control.ActivationTime = _viewModel.ActivationTime.Value;
                _control.ActivationTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ActivationTime.Status);
                _control.ActivationTimeStatusMessage = _viewModel.ActivationTime.StatusMessage;

                _control.ProlongTime = _viewModel.ProlongTime.Value;
                _control.ProlongTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ProlongTime.Status);
                _control.ProlongTimeStatusMessage = _viewModel.ProlongTime.StatusMessage;
                _control.ProlongTimeInfinite = _viewModel.ProlongTimeInfinite;

                // Without a fade delay time the control hides that field, so it is refreshed only
                // when the view model has one.
                if (_viewModel.HasFadeDelayTime)
                {
                    _control.FadeDelayTime = _viewModel.FadeDelayTime.Value;
                    _control.FadeDelayTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FadeDelayTime.Status);
                    _control.FadeDelayTimeStatusMessage = _viewModel.FadeDelayTime.StatusMessage;
                }

                _control.FadeTime = _viewModel.FadeTime.Value;
                _control.FadeTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FadeTime.Status);
                _control.FadeTimeStatusMessage = _viewModel.FadeTime.StatusMessage;
                _suspendEventHandling = false;
            }
        }

        private void AddControls()
        {
            // Add the gui controls to the screen.
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikCorridorModeControl();
                // The view takes the control's own size before docking, so it starts at the
                // control's designed dimensions.
                Width = _control.Width;
                Height = _control.Height;
                _control.Dock = DockStyle.Fill;

                // Corridor control should know about the HasFadeDelayTime so that it can remove the FadeDelayTime
                // textbox when necessary
                _control.HasFadeDelayTime = _viewModel.HasFadeDelayTime;
                // Seeded even when HasFadeDelayTime is false, because PutValuesInViewModel always
                // copies FadeDelayTime back; the seed makes that copy return the view model's own
                // value unless the user changed it.
                _control.FadeDelayTime = _viewModel.FadeDelayTime.Value;

                Controls.Add(_control);

                // Filled and given privileges before ValuesChanged is attached, so the initial
                // population does not write into the view model.
                PutValuesInView();
                InitializePrivileges();

                _control.ValuesChanged += CorridorControlValuesChanged;
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Set the feature enabled and feature configuration privileges
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.CorridorMode, FeatureOperation.EnabledModify);
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.CorridorMode, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Puts the values from the gui into the viewmodel.
        /// </summary>
        private void PutValuesInViewModel()
        {
            if (_control == null)
            {
                return;
            }

            if (!_suspendEventHandling) // the flag prevents recursive updates between gui and viewmodel
            {
                _suspendEventHandling = true;
                // Any single change copies the whole control state, not just the edited field.
                _viewModel.FeatureEnabled = _control.FeatureEnabled;
                _viewModel.NormalLevel.Value = _control.NormalLevel;
                _viewModel.BackGroundLevel.Value = _control.BackGroundLevel;
                _viewModel.ProlongTime.Value = _control.ProlongTime;
                _viewModel.ActivationTime.Value = _control.ActivationTime;
                _viewModel.FadeTime.Value = _control.FadeTime;
                _viewModel.FadeDelayTime.Value = _control.FadeDelayTime;
                _viewModel.ProlongTimeInfinite = _control.ProlongTimeInfinite;
                _suspendEventHandling = false;
            }
        }

        /// <summary>
        /// The corridor viewmodel calls this when the PutValuesInView() can not do the job, or an straight forward value update is required (such as for Enabled)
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
        /// i.e. when the users clicks on enable or when the user gives another value.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event args.</param>
        private void CorridorControlValuesChanged(object sender, EventArgs e)
        {
            PutValuesInViewModel();
        }

        #endregion Methods

        #region Fields

        private readonly CorridorViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikCorridorModeControl _control;
        private bool _suspendEventHandling = false;
        #endregion Fields

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CorridorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(150, 150);
            this.Name = "CorridorView";
            this.ResumeLayout(false);

        }
    }
}
