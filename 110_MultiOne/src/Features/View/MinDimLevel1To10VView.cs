/*
 * Shows a minimum-dim-level (1 to 10V) feature in a ZentevikMinDimLevel1To10VControl and passes
 * user edits back to the view model; ok and cancel are left to the caller. Unlike the line-switch
 * view, each control event writes only its own value or values to the view model. The control's
 * SuspendEvents and ResumeEvents, rather than a local flag, keep a refill from echoing back. Curve
 * selection and dim-to-off fields are filled only when the view model reports it has them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    /// A view class for our features. MinDimLevel 1 to 10V.
    /// The view is irresponsible to handle any 'ok' or 'cancel' events.
    /// It ONLY raises a signal when something has changed on screen so the
    /// context who has bought the service should decide what to do with it.
    /// </summary>
    internal class MinDimLevel1To10VView : ViewBase
    {
        private readonly FeatureMinDimLevel1To10V.MinDimLevel1To10VViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikMinDimLevel1To10VControl _control;


        internal MinDimLevel1To10VView(FeatureMinDimLevel1To10V.MinDimLevel1To10VViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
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
            if (_control != null)
            {
                _control.ValueChanged -= OnValueChanged;
                _control.EnabledChanged -= OnEnabledChanged;
                _control.EnabledDimToOffChanged -= OnEnabledEnabledDimToOffChanged;
                _control.FadeOnTimeValueChanged -= OnFadeOnTimeChanged;
                _control.FadeOffTimeValueChanged -= OnFadeOffTimeChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // Handlers are attached before the first fill, so without this every assignment below
            // could write straight back into the view model.
            _control.SuspendEvents();

            _control.ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LightLevel.Status);
            _control.ValueStatusMessage = _viewModel.LightLevel.StatusMessage;
            // The range is set before the value is assigned further down.
            _control.LightLevelMaximum = _viewModel.LightLevel.Max;
            _control.LightLevelMinimum = _viewModel.LightLevel.Min;
            
            _control.CanEnableDisable = _viewModel.HasEnabled;
            _control.IsEnabled = _viewModel.FeatureEnabled;

            _control.HasCurveSelection = _viewModel.HasCurveSelection;
            // Curve fields are left untouched when the feature has no curve selection;
            // HasCurveSelection alone tells the control whether to use them.
            if (_viewModel.HasCurveSelection)
            {
                _control.CurveSelectionValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CurveSelection.Status);
                _control.CurveSelectionValueStatusMessage = _viewModel.CurveSelection.StatusMessage;
                _control.CurveSelectionValue = _viewModel.CurveSelection.Value;
            }
       
            _control.LightLevelValue = _viewModel.LightLevel.Value;


            _control.HasDimToOff = _viewModel.HasDimToOff;
            // The dim-to-off flag and both fade times are written only when HasDimToOff is true.
            if (_viewModel.HasDimToOff)
            {
                _control.EnableDimToOff = _viewModel.EnabledDimToOff.Value;
                _control.FadeOnTimeValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FadeOnTime.Status);
                _control.FadeOnTimeValueStatusMessage = _viewModel.FadeOnTime.StatusMessage;
                _control.FadeOnTimeValue = _viewModel.FadeOnTime.Value;
                _control.FadeOffTimeValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FadeOffTime.Status);
                _control.FadeOffTimeValueStatusMessage = _viewModel.FadeOffTime.StatusMessage;
                _control.FadeOffTimeValue = _viewModel.FadeOffTime.Value;
            }


            // Events resume only after every field is set, so the user's edits reach the view
            // model again from here on.
            _control.ResumeEvents();
        }

        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikMinDimLevel1To10VControl
                {
                    Dock = DockStyle.Fill,
                    Name = "_zentevikMinDimLevel1To10VControl"
                };
                // Handlers are attached before the first fill; the suspension in PutValuesInView
                // keeps that fill from reaching the view model.
                _control.ValueChanged += OnValueChanged;
                _control.EnabledChanged += OnEnabledChanged;
                _control.EnabledDimToOffChanged += OnEnabledEnabledDimToOffChanged;
                _control.FadeOnTimeValueChanged += OnFadeOnTimeChanged;
                _control.FadeOffTimeValueChanged += OnFadeOffTimeChanged;
                
                // Set labels (and currently optional label).
                _control.LightLevelUnit = "%";

                // The curve and fade-time choices are loaded before PutValuesInView sets the
                // selected values.
                _control.InitializeCurveSelection(_viewModel.AvailableCurves);

                _control.InitializeFadeTimes(_viewModel.AvailableFadeTimes);

                Controls.Add(_control);
                PutValuesInView();
                InitializePrivileges();
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Enabling and configuring rights are checked separately and only once, after the
                // first fill.
                _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.MinDimLevel1To10V, FeatureOperation.EnabledModify);
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.MinDimLevel1To10V, FeatureOperation.ConfigurationModify);
            }
        }

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (_control != null)
            {
                // Events are not suspended here, so the control may raise EnabledChanged, which
                // writes the same value back through OnEnabledChanged.
                _control.IsEnabled = _viewModel.FeatureEnabled;
            }
        }

        private void OnValueChanged(object sender, EventArgs eventArgs)
        {
            // Curve and light level share one event, so both are copied together whichever one the
            // user changed.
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
            // Only the enabled flag goes back to the view model here; the other settings stay as
            // they are.
            _viewModel.FeatureEnabled = _control.IsEnabled;
        }

        private void OnEnabledEnabledDimToOffChanged(object sender, System.EventArgs e)
        {
            _viewModel.EnabledDimToOff.Value = _control.EnableDimToOff;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MinDimLevel1To10VView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MinDimLevel1To10VView";
            this.Size = new System.Drawing.Size(701, 131);
            this.ResumeLayout(false);

        }
    }
}
