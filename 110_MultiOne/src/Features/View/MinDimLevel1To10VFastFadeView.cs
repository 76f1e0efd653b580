/*
 * Binds a minimum-dim-level control for 1-10V outputs to its view model in both directions. The
 * constructor builds the control once through AddControls. That call wires the control's change
 * events, fills the curve and fade-time choices, loads every value via PutValuesInView and applies
 * the user's privileges. Edits in the control flow back through small handlers that each copy one
 * control property into the matching view-model parameter. The view model's FeatureEnabledChanged
 * event pushes the enabled flag the other way, and DisposeControls detaches all of these
 * subscriptions.
 */
using System;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using FeatureMinDimLevel1To10V;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class MinDimLevel1To10VFastFadeView : ViewBase
    {
        private readonly MinDimLevel1To10VViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Created in AddControls and null until then; PutValuesInView, InitializePrivileges and
        /// ViewModelFeatureEnabledChanged check it for null, while the control's own event handlers
        /// can only fire once it exists.
        /// </summary>
        private ZentevikMinDimLevel1To10VFastFadeControl _control;

        /// <summary>Initializes a new instance of the <see cref="MinDimLevel1To10VFastFadeView"/> class.</summary>
        /// <param name="viewModel">The view model for this view.</param>
        /// <param name="privileges">The privileges of the current user.</param>
        internal MinDimLevel1To10VFastFadeView(MinDimLevel1To10VViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            // InitializeComponent sets the base size and scaling before AddControls docks the
            // control to fill that area.
            InitializeComponent();
            AddControls();

            // Subscribed after AddControls so the handler normally finds a created control; it is
            // removed again in DisposeControls.
            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
        }

        /// <summary>Disposes the controls, returns true if disposing is complete.</summary>
        /// <returns>True if disposing is complete, otherwise false.</returns>
        protected override bool DisposeControls()
        {
            // Undoes each subscription made in the constructor and AddControls, so neither the
            // view model nor the control keeps calling into this view; returning true reports the
            // disposal as complete.
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;

            if (_control != null)
            {
                _control.ValueChanged -= OnValueChanged;
                _control.EnabledChanged -= OnEnabledChanged;
                _control.EnabledDimToOffChanged -= OnEnabledEnabledDimToOffChanged;
                _control.FadeOnTimeValueChanged -= OnFadeOnTimeChanged;
                _control.FadeOffTimeValueChanged -= OnFadeOffTimeChanged;
                _control.EnabledFastFadeChanged -= OnEnabledFastFadeChanged;
                _control.Enabled05SwitchOffThresholdChanged -= OnEnabled05SwitchOffThresholdChanged;
                _control.Enabled10SwitchOffThresholdChanged -= OnEnabled10SwitchOffThresholdChanged;
            }

            return true;
        }

        /// <summary>Sets the view from the view model.</summary>
        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // Every assignment below sits between SuspendEvents and ResumeEvents, so the early
            // return above is the only path that skips this pair.
            _control.SuspendEvents();

            // Each parameter contributes a value, a status mapped to a border style by
            // ParameterStatusToBorderStatus, and a status message.
            _control.ValueStatus = _viewModel.LightLevel.Status.ParameterStatusToBorderStatus();
            _control.ValueStatusMessage = _viewModel.LightLevel.StatusMessage;
            _control.LightLevelMaximum = _viewModel.LightLevel.Max;
            _control.LightLevelMinimum = _viewModel.LightLevel.Min;
            _control.CanEnableDisable = _viewModel.HasEnabled;
            _control.IsEnabled = _viewModel.FeatureEnabled;
            _control.HasCurveSelection = _viewModel.HasCurveSelection;
            // Curve values are written only when the view model offers a curve selection;
            // otherwise the control keeps whatever it held before.
            if (_viewModel.HasCurveSelection)
            {
                _control.CurveSelectionValueStatus = _viewModel.CurveSelection.Status.ParameterStatusToBorderStatus();
                _control.CurveSelectionValueStatusMessage = _viewModel.CurveSelection.StatusMessage;
                _control.CurveSelectionValue = _viewModel.CurveSelection.Value;
            }

            _control.LightLevelValue = _viewModel.LightLevel.Value;
            _control.HasDimToOff = _viewModel.HasDimToOff;
            // The dim-to-off flag and both fade times are loaded together, and only when
            // HasDimToOff is true.
            if (_viewModel.HasDimToOff)
            {
                _control.EnableDimToOff = _viewModel.EnabledDimToOff.Value;

                _control.FadeOnTimeValueStatus = _viewModel.FadeOnTime.Status.ParameterStatusToBorderStatus();
                _control.FadeOnTimeValueStatusMessage = _viewModel.FadeOnTime.StatusMessage;
                _control.FadeOnTimeValue = _viewModel.FadeOnTime.Value;

                _control.FadeOffTimeValueStatus = _viewModel.FadeOffTime.Status.ParameterStatusToBorderStatus();
                _control.FadeOffTimeValueStatusMessage = _viewModel.FadeOffTime.StatusMessage;
                _control.FadeOffTimeValue = _viewModel.FadeOffTime.Value;
            }

            if (_viewModel.HasFastFade)
            {
                _control.EnableFastFade = _viewModel.EnabledFastFade.Value;
            }

            if (_viewModel.HasDimOffThreshold)
            {
                // The threshold is an integer choice shown as two check boxes, with 0 checking the
                // 05 box and any other value checking the 10 box, so exactly one is on; for
                // example 0 gives 05 on and 10 off, while 1 gives 05 off and 10 on.
                if (_viewModel.EnabledDimtoOffthreshold == 0)
                {
                    _control.Enable05DimtoOffthreshold = true;
                    _control.Enable10DimtoOffthreshold = false;
                }
                else
                {
                    _control.Enable10DimtoOffthreshold = true;
                    _control.Enable05DimtoOffthreshold = false;
                }
            }

            // The visibility flags for these three optional sections are assigned after their
            // values, unlike HasCurveSelection and HasDimToOff above.
            _control.HasFastFade = _viewModel.HasFastFade;
            _control.HasDimOffThreshold = _viewModel.HasDimOffThreshold;
            _control.HasFadeOnFadeOff = _viewModel.HasFadeOnFadeOff;

            _control.ResumeEvents();
        }

        /// <summary>
        /// Runs the one-time construction only when the control is not yet in Controls, as on the
        /// constructor's call while _control is still null.
        /// </summary>
        private void AddControls()
        {
            if (Controls.Contains(_control) == false)
            {
                _control = new ZentevikMinDimLevel1To10VFastFadeControl
                {
                    Dock = DockStyle.Fill,
                    Name = "_zentevikMinDimLevel1To10VControl",
                };

                _control.ValueChanged += OnValueChanged;
                _control.EnabledChanged += OnEnabledChanged;
                _control.EnabledDimToOffChanged += OnEnabledEnabledDimToOffChanged;
                _control.FadeOnTimeValueChanged += OnFadeOnTimeChanged;
                _control.FadeOffTimeValueChanged += OnFadeOffTimeChanged;
                _control.LightLevelUnit = "%";

                // The choice lists come from the view model and are filled before PutValuesInView
                // assigns the current curve and fade times.
                _control.InitializeCurveSelection(_viewModel.AvailableCurves);
                _control.InitializeFadeTimes(_viewModel.AvailableFadeTimes);

                _control.EnabledFastFadeChanged += OnEnabledFastFadeChanged;
                _control.Enabled05SwitchOffThresholdChanged += OnEnabled05SwitchOffThresholdChanged;
                _control.Enabled10SwitchOffThresholdChanged += OnEnabled10SwitchOffThresholdChanged;

                // The control must be created and added before PutValuesInView and
                // InitializePrivileges, since both return without effect while _control is null.
                Controls.Add(_control);

                PutValuesInView();
                InitializePrivileges();
            }
        }

        /// <summary>
        /// Maps two separate privileges on Feature.MinDimLevel1To10V onto the control:
        /// EnabledModify sets EnablingAllowed and ConfigurationModify sets ConfiguringAllowed, so a
        /// user may hold one without the other.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.MinDimLevel1To10V,
                    FeatureOperation.EnabledModify);

                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.MinDimLevel1To10V,
                    FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Refreshes only IsEnabled rather than calling PutValuesInView, so the other values shown
        /// in the control are left as they are.
        /// </summary>
        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (_control != null)
            {
                _control.IsEnabled = _viewModel.FeatureEnabled;
            }
        }

        /// <summary>
        /// The control raises one ValueChanged for both curve and light level, so both values are
        /// copied back each time it fires.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.CurveSelection.Value = _control.CurveSelectionValue;
            _viewModel.LightLevel.Value = _control.LightLevelValue;
        }

        private void OnFadeOnTimeChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.FadeOnTime.Value = _control.FadeOnTimeValue;
        }

        private void OnFadeOffTimeChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.FadeOffTime.Value = _control.FadeOffTimeValue;
        }

        private void OnEnabledChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.IsEnabled;
        }

        private void OnEnabledEnabledDimToOffChanged(object sender, EventArgs e)
        {
            _viewModel.EnabledDimToOff.Value = _control.EnableDimToOff;
        }

        private void OnEnabledFastFadeChanged(object sender, EventArgs e)
        {
            _viewModel.EnabledFastFade.Value = _control.EnableFastFade;
        }

        /// <summary>
        /// Keeps the two threshold boxes mutually exclusive: checking 05 stores 0 and clears 10,
        /// while unchecking 05 stores 1 and checks 10, so the stored value follows the box left on.
        /// </summary>
        private void OnEnabled05SwitchOffThresholdChanged(object sender, EventArgs e)
        {
            if (_control.Enable05DimtoOffthreshold)
            {
                _viewModel.EnabledDimtoOffthreshold = 0;
                _control.Enable10DimtoOffthreshold = false;
                return;
            }

            _viewModel.EnabledDimtoOffthreshold = 1;
            _control.Enable10DimtoOffthreshold = true;
        }

        /// <summary>
        /// Mirror of the 05 handler: checking 10 stores 1 and clears 05, while unchecking it stores
        /// 0 and checks 05.
        /// </summary>
        private void OnEnabled10SwitchOffThresholdChanged(object sender, EventArgs e)
        {
            if (_control.Enable10DimtoOffthreshold)
            {
                _viewModel.EnabledDimtoOffthreshold = 1;
                _control.Enable05DimtoOffthreshold = false;
                return;
            }

            _viewModel.EnabledDimtoOffthreshold = 0;
            _control.Enable05DimtoOffthreshold = true;
        }

        /// <summary>
        /// Sets font-based scaling and a base size of 701 by 131 inside a suspended layout.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // MinDimLevel1To10VFastFadeView
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "MinDimLevel1To10VFastFadeView";
            Size = new System.Drawing.Size(701, 131);
            ResumeLayout(false);
        }
    }
}
