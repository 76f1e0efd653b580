/*
 * Keeps a single ZentevikDali207Control and Dali207ViewModel in sync in both directions for two
 * settings, fast fade time and dimming curve. The constructor builds the control, wires its change
 * events, loads the option lists, copies the model values in and sets editability from privileges.
 * Model changes come in through OnPropertyChanged and refresh the control with its events
 * suspended. User edits go back through the two change handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FeatureDali207;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    internal class Dali207View : ViewBase
    {
        private readonly Dali207ViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Null until AddControls runs, which is why PutValuesInView, InitializePrivileges and
        /// DisposeControls check it first.
        /// </summary>
        private ZentevikDali207Control _control;

        internal Dali207View(Dali207ViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();
        }

        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                // Removes only the two handlers attached in AddControls and still reports true
                // when no control was ever created.
                _control.ChangedFastFadeTime -= ControlOnChangedFastFadeTime;
                _control.ChangedDimmingCurve -= ControlOnChangedDimmingCurve;
            }

            return true;
        }

        private void AddControls()
        {
            // Stops a second control from being created and subscribed if this method runs again.
            if (Controls.Contains(_control))
            {
                return;
            }

            _control = new ZentevikDali207Control {Dock = DockStyle.Top};
            _control.ChangedFastFadeTime += ControlOnChangedFastFadeTime;
            _control.ChangedDimmingCurve += ControlOnChangedDimmingCurve;

            Controls.Add(_control);

            // Option lists are loaded inside the same SuspentEvents/ResumeEvents bracket used for
            // every write from the model into the control.
            _control.SuspentEvents();
            _control.FadeTimeConfigurations(Dali207ViewModelDefaults.DefaultConfigurations);
            _control.DimmingCurveConfigurations(Dali207ViewModelDefaults.DimmingCurveConfigurations);
            _control.ResumeEvents();

            PutValuesInView();

            InitializePrivileges();
        }

        private void InitializePrivileges()
        {
            if (_control == null)
            {
                return;
            }

            // Editing is enabled only when the adapter grants ConfigurationModify on the Dali207
            // feature.
            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.Dali207, FeatureOperation.ConfigurationModify);
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            _control.SuspentEvents();
            UpdateComboBoxes();
            _control.ResumeEvents();
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changing settings from the devices comes in on
            // other thread, we'll have to marshal the update to the UI thread.
            if (Created)
            {
                Threading.ExecuteAction(() =>
                                        {
                                            UpdateOnPropertyChanged(e);
                                        }, this);
            }
        }

        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            // InvokeViewUpdateCompleted is raised for every property change, including ones that
            // leave the combo boxes untouched.
            SetUpdateState(true);
            _control.SuspentEvents();

            // Only these two property names refresh the control. Other names pass through without
            // changing it.
            if (e.PropertyName == FeatureSet.Dali207.FastFadeTime ||
                e.PropertyName == FeatureSet.Dali207.DimmingCurve)
            {
                UpdateComboBoxes();
            }

            _control.ResumeEvents();
            SetUpdateState(false);

            InvokeViewUpdateCompleted();
        }

        private void UpdateComboBoxes()
        {
            // Each parameter sends its value, its status mapped to a border status, and its status
            // message.
            _control.FastFadeTime = _viewModel.FastFadeTime.Value;
            _control.FastFadeTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FastFadeTime.Status);
            _control.FadeTimeStatusMessage = _viewModel.FastFadeTime.StatusMessage;

            _control.DimmingCurve = _viewModel.DimmingCurve.Value;
            _control.DimmingCurveStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DimmingCurve.Status);
            _control.DimmingCurveStatusMessage = _viewModel.DimmingCurve.StatusMessage;
        }

        private void ControlOnChangedFastFadeTime(object sender, EventArgs args)
        {
            // The control value is cast to byte before it is stored in the model parameter.
            _viewModel.FastFadeTime.Value = (byte)_control.FastFadeTime;
        }

        private void ControlOnChangedDimmingCurve(object sender, EventArgs args)
        {
            _viewModel.DimmingCurve.Value = (byte)_control.DimmingCurve;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Margin = new Padding(0);
            Name = "Dali207View";
            Size = new Size(109, 74);
            ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
