using System.Windows.Forms;
using FeatureSrBridgeRelaySwitchedOutput;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Settings page for relay output behavior, where a single handler keeps the control and
    /// RelayBehavior in step.
    /// </summary>
    internal class SrBridgeRelaySwitchedOutputView : ViewBase
    {
        #region Fields

        /// <summary>
        /// The <see cref="SrBridgeRelaySwitchedOutputViewModel"/> instance.
        /// </summary>
        private readonly SrBridgeRelaySwitchedOutputViewModel _viewModel;

        /// <summary>
        /// The privileges adapter.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// The SR relay switched control.
        /// </summary>
        private readonly ZentevikSrBridgeRelaySwitchedOutputControl _control;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SrBridgeRelaySwitchedOutputView"/> class.
        /// </summary>
        /// <param name="viewModel">The <see cref="SrBridgeRelaySwitchedOutputViewModel"/> instance.</param>
        /// <param name="privileges">The <see cref="IPrivilegesAdapter"/> instance.</param>
        internal SrBridgeRelaySwitchedOutputView(SrBridgeRelaySwitchedOutputViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            this.InitializeComponent();
            this._viewModel = viewModel;
            this._privileges = privileges;
            this._control = new ZentevikSrBridgeRelaySwitchedOutputControl() { Dock = DockStyle.Fill };
            this.Controls.Add(this._control);
            // Options are loaded before the value is put in view so the stored behavior can match
            // an entry.
            this._control.InitializeRelayBehaviorOptions(SrBridgeRelaySwitchedOutputViewModelDefaults.RelayBehavior);
            // The handler is attached before PutValuesInView, so if setting FeatureRelayBehavior
            // raises ControlOutputChanged, the same value is written back to the view model.
            this._control.ControlOutputChanged += this.ControlOutputChanged;
            this.PutValuesInView();
            // Privileges are applied last, and editing is allowed only when ConfigurationModify is
            // permitted on this feature.
            this.InitializePrivileges();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Puts the values into the form.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            this._control.FeatureRelayBehavior = this._viewModel.RelayBehavior.Value;
        }

        /// <summary>
        /// Disposes the controls.
        /// </summary>
        /// <returns>Returns true when successful.</returns>
        protected override bool DisposeControls()
        {
            // Detaches the only handler attached in the constructor.
            this._control.ControlOutputChanged -= this.ControlOutputChanged;
            return true;
        }

        /// <summary>
        /// Initializes the privileges.
        /// </summary>
        private void InitializePrivileges()
        {
            if (this._control != null)
            {
                this._control.ConfiguringAllowed = this._privileges.OperationAllowedOnFeature(
                    Feature.SrBridgeRelaySwitchedOutput, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Control output changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="System.EventArgs"/> instance.</param>
        private void ControlOutputChanged(object sender, System.EventArgs eventArgs)
        {
            this._viewModel.RelayBehavior.Value = this._control.FeatureRelayBehavior;
        }

        /// <summary>
        /// Initializes the designer layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SrBridgeRelaySwitchedOutputView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
