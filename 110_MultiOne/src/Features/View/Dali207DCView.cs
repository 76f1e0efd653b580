/*
 * Shows and edits the fast fade time and dimming curve of two channels through a single hosted
 * control, copying values from the view model into the control and back. The constructor stores
 * the view model and privilege adapter, then builds the control: it subscribes the four change
 * handlers, docks the control, loads the option lists, pushes the current values and applies the
 * configuration privilege. Later view-model property changes reach UpdateOnPropertyChanged through
 * Threading.ExecuteAction, while control change events write narrowed byte values back into the
 * view model. Every push of view-model values into the control is bracketed by SuspentEvents and
 * ResumeEvents.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using FeatureDali207DC;
using LordeMex;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    /// <summary>The DALI 207DC view.</summary>
    internal class Dali207DCView : ViewBase
    {
        #region Private Fields

        /// <summary>
        /// Source of the four channel parameters, each read as value, status and status message.
        /// </summary>
        private readonly Dali207DCViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Created only in AddControls and null until then, which is why several methods check it
        /// first.
        /// </summary>
        private ZentevikDali207DCControl _control;

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="Dali207DCView" /> class.</summary>
        /// <param name="viewModel">The view model instance.</param>
        /// <param name="privileges">The privileges.</param>
        internal Dali207DCView(Dali207DCViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            // Both fields are assigned before AddControls, because AddControls reads _viewModel
            // through PutValuesInView and _privileges through InitializePrivileges.
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        #endregion

        #region Public Methods

        /// <summary>Unsubscribes the control from events.</summary>
        /// <returns><c>true</c> if all went well; otherwise <c>false</c>.</returns>
        protected override bool DisposeControls()
        {
            // The handlers are attached only once the control exists, so there is nothing to
            // detach when it was never created.
            if (_control != null)
            {
                _control.ChangedFastFadeTime -= ControlOnChangedFastFadeTime;
                _control.ChangedDimmingCurve -= ControlOnChangedDimmingCurve;
                _control.ChangedFastFadeTime2 -= ControlOnChangedFastFadeTime2;
                _control.ChangedDimmingCurve2 -= ControlOnChangedDimmingCurve2;
            }

            // Always reports success.
            return true;
        }

        private void AddControls()
        {
            // On the first call _control is still null and Contains(null) is false, so creation
            // proceeds; a later call finds the control already added and does nothing.
            if (Controls.Contains(_control))
            {
                return;
            }
            _control = new ZentevikDali207DCControl {Dock = DockStyle.Top };

            // Handlers are attached before the option lists and values are loaded, and that
            // loading is wrapped in SuspentEvents and ResumeEvents.
            _control.ChangedFastFadeTime += ControlOnChangedFastFadeTime;
            _control.ChangedDimmingCurve += ControlOnChangedDimmingCurve;
            _control.ChangedFastFadeTime2 += ControlOnChangedFastFadeTime2;
            _control.ChangedDimmingCurve2 += ControlOnChangedDimmingCurve2;

            Controls.Add(_control);
            _control.SuspentEvents();
            // Option lists come from the shared defaults and are loaded before PutValuesInView
            // sets the selected values.
            _control.FadeTimeConfigurations(Dali207DCViewModelDefaults.DefaultConfigurations);
            _control.DimmingCurveConfigurations(Dali207DCViewModelDefaults.DimmingCurveConfigurations);
            _control.ResumeEvents();
            PutValuesInView();
            InitializePrivileges();
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Configuration is allowed only when the privilege adapter grants
                // ConfigurationModify on Dali207DC.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.Dali207DC,
                    FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Reached from the constructor through AddControls, and sealed so that no subclass
        /// override can run during construction.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                _control.SuspentEvents();

                UpdateComboBoxes();

                _control.ResumeEvents();
            }
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes raised before the window handle exists are ignored; the initial state is
            // already pushed by PutValuesInView in the constructor.
            if (Created)
            {
                Threading.ExecuteAction(
                    () =>
                        {
                            UpdateOnPropertyChanged(e);
                        }, this);
            }
        }

        /// <summary>
        /// No null check on _control here, because the constructor has already created it before
        /// any change can arrive.
        /// </summary>
        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            SetUpdateState(true);

            _control.SuspentEvents();

            // Only the four channel parameters trigger a refresh, but the update-state bracket and
            // the completion notification run for every property name.
            if ((e.PropertyName == FeatureSet.Dali207DC.Channel1FastFadeTime) ||
                (e.PropertyName == FeatureSet.Dali207DC.Channel1DimmingCurve) ||
                (e.PropertyName == FeatureSet.Dali207DC.Channel2FastFadeTime) ||
                (e.PropertyName == FeatureSet.Dali207DC.Channel2DimmingCurve))
            {
                UpdateComboBoxes();
            }

            _control.ResumeEvents();

            SetUpdateState(false);

            InvokeViewUpdateCompleted();
        }

        /// <summary>
        /// For each of the four parameters, copies the value and the status message and maps the
        /// status to a border status; the status message for the first fade time goes into
        /// FadeTimeStatusMessage.
        /// </summary>
        private void UpdateComboBoxes()
        {
            _control.FastFadeTime = _viewModel.FastFadeTime.Value;
            _control.FastFadeTimeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FastFadeTime.Status);
            _control.FadeTimeStatusMessage = _viewModel.FastFadeTime.StatusMessage;

            _control.DimmingCurve = _viewModel.DimmingCurve.Value;
            _control.DimmingCurveStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DimmingCurve.Status);
            _control.DimmingCurveStatusMessage = _viewModel.DimmingCurve.StatusMessage;

            _control.FastFadeTime2 = _viewModel.FastFadeTime2.Value;
            _control.FastFadeTimeStatus2 = ViewUtility.ParameterStatusToBorderStatus(_viewModel.FastFadeTime2.Status);
            _control.FadeTimeStatusMessage2 = _viewModel.FastFadeTime2.StatusMessage;

            _control.DimmingCurve2 = _viewModel.DimmingCurve2.Value;
            _control.DimmingCurveStatus2 = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DimmingCurve2.Status);
            _control.DimmingCurveStatusMessage2 = _viewModel.DimmingCurve2.StatusMessage;
        }

        private void ControlOnChangedFastFadeTime(object sender, EventArgs args)
        {
            // The control value is narrowed with a byte cast; in an unchecked context a value
            // above 255 keeps only its low 8 bits, so 300 becomes 44.
            _viewModel.FastFadeTime.Value = (byte)_control.FastFadeTime;
        }

        private void ControlOnChangedDimmingCurve(object sender, EventArgs args)
        {
            _viewModel.DimmingCurve.Value = (byte)_control.DimmingCurve;
        }

        private void ControlOnChangedFastFadeTime2(object sender, EventArgs args)
        {
            _viewModel.FastFadeTime2.Value = (byte)_control.FastFadeTime2;
        }

        private void ControlOnChangedDimmingCurve2(object sender, EventArgs args)
        {
            _viewModel.DimmingCurve2.Value = (byte)_control.DimmingCurve2;
        }

        #endregion
        /// <summary>
        /// Designer layout: font-based scaling with AutoScroll, so content taller than the view can
        /// be scrolled.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // Dali207DCView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "Dali207DCView";
            this.ResumeLayout(false);
        }
    }
}
