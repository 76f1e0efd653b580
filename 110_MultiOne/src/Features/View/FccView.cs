/*
 * Binds an FccViewModel to a ZentevikFccControl in both directions. The constructor builds the
 * control and pushes the test id, ZigBee channel, transmit power and light level into it, each
 * with its border status and message. It then applies the Fcc enable and configure privileges, and
 * only after that attaches the control's change handlers, each of which copies one control value
 * into the matching view-model parameter. The view model's FeatureEnabledChanged event updates the
 * control's FccEnabled, and DisposeControls detaches every handler attached here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LordeMex.Features;
using static FeatureFcc.FccViewModel;
using FeatureFcc;
using PrivilegesWrapper;
using static FeatureFcc.FccViewModelDefaults;
using FeatureGenerics.ViewModel;

namespace MultiOne.Features.View
{
    internal class FccView : ViewBase
    {
        #region Private members

        private readonly FccViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikFccControl _control;

        #endregion Private members

        #region Constructor / destructor

        internal FccView(
            FccViewModel viewModel,
            IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
            // Subscribed after AddControls, so _control already exists when the first notification
            // can arrive.
            viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
        }

        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;

            if (_control != null)
            {    
                _control.FccEnabledChanged -= FccEnabledChanged;
                _control.TestIdChanged -= TestIdChanged;
                _control.ZigBeeChannelChanged -= ZigBeeChannelChanged;
                _control.TxPowerChanged -= TxPowerChanged;
                _control.LightLevelChanged -= LightLevelChanged;
            }

            return true;
        }

        #endregion Constructor / destructor

        #region Protected methods

        protected sealed override void PutValuesInView()
        {
            // There is no null check here, so this relies on AddControls having created _control
            // first.
            _control.FccEnabled = _viewModel.FeatureEnabled;

            _control.TestId = _viewModel.TestId.Value;
            _control.BorderStatusTestId = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TestId.Status);
            _control.TestIdStatusMessage = _viewModel.TestId.StatusMessage;

            _control.ZigBeeChannel = _viewModel.ZigBeeChannel.Value;
            _control.BorderStatusZigBeeChannel = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ZigBeeChannel.Status);
            _control.ZigBeeChannelStatusMessage = _viewModel.ZigBeeChannel.StatusMessage;

            // Max and Min are assigned before Value, so the new value is set against the new range
            // rather than a previous one. LightLevel uses the same order.
            _control.TxPowerMax = _viewModel.TxPower.Max;
            _control.TxPowerMin = _viewModel.TxPower.Min;
            _control.TxPower = _viewModel.TxPower.Value;
            _control.BorderStatusTxPower = ViewUtility.ParameterStatusToBorderStatus(_viewModel.TxPower.Status);
            _control.TxPowerStatusMessage = _viewModel.TxPower.StatusMessage;

            _control.LightLevelMax = _viewModel.LightLevel.Max;
            _control.LightLevelMin = _viewModel.LightLevel.Min;
            _control.LightLevel = _viewModel.LightLevel.Value;
            _control.BorderStatusLightLevel = ViewUtility.ParameterStatusToBorderStatus(_viewModel.LightLevel.Status);
            _control.LightLevelStatusMessage = _viewModel.LightLevel.StatusMessage;
        }
        #endregion Protected methods

        #region Private methods

        private void AddControls()
        {
            if (Controls.Contains(_control))
            {
                return;
            }

            // FccTestIds and FccZigbeeChannels come from the statically imported view-model types
            // and supply the control's choices.
            _control = new ZentevikFccControl(FccTestIds, FccZigbeeChannels)
            {
                Dock = DockStyle.Fill
            };

            Controls.Add(_control);

            PutValuesInView();
            InitializePrivileges();

            // Handlers are attached after the initial values and privileges are pushed. Any change
            // events raised during that setup find no handler, so nothing is echoed back into the
            // view model.
            _control.FccEnabledChanged += FccEnabledChanged;
            _control.TestIdChanged += TestIdChanged;
            _control.ZigBeeChannelChanged += ZigBeeChannelChanged;
            _control.TxPowerChanged += TxPowerChanged;
            _control.LightLevelChanged += LightLevelChanged;
        }

        private void InitializePrivileges()
        {
            _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(
                Feature.Fcc,
                FeatureOperation.EnabledModify);

            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                Feature.Fcc,
                FeatureOperation.ConfigurationModify);
        }

        #region Event Handling

        private void FccEnabledChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.FccEnabled;
        }

        private void TestIdChanged(object sender, EventArgs e)
        {
            _viewModel.TestId.Value = _control.TestId;
        }

        private void ZigBeeChannelChanged(object sender, EventArgs e)
        {
            _viewModel.ZigBeeChannel.Value = _control.ZigBeeChannel;
        }

        private void TxPowerChanged(object sender, EventArgs e)
        {
            // If the control reports a fractional value, the cast truncates it toward zero, e.g.
            // 12.7 becomes 12.
            _viewModel.TxPower.Value = (int)_control.TxPower;
        }

        private void LightLevelChanged(object sender, EventArgs e)
        {
            _viewModel.LightLevel.Value = (int)_control.LightLevel;
        }

        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (_control == null)
            {
                return;
            }

            // This runs after the null check, so a disposed view that still holds its control
            // throws instead of writing to it.
            CheckDisposedStatus();
            _control.FccEnabled = _viewModel.FeatureEnabled;
        }
        private void CheckDisposedStatus()
        {
            if (this.IsDisposed)
            {
                // The message carries the runtime type name, e.g. "FccView".
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        #endregion Event Handling

        /// <summary>
        /// Sets only the view's own scaling and size; child layout comes from the control docked
        /// with DockStyle.Fill.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "FccView";
            Size = new Size(744, 243);
            ResumeLayout(false);
        }

        #endregion Private methods
    }
}
