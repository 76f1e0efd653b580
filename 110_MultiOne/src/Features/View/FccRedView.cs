/*
 * Binds one ZentevikFccRedControl to the view model's parameters. Values, statuses, messages and
 * ranges flow from the model into the control, and user edits flow back as bytes. The constructor
 * creates the control once, gives it its lists, subscribes its five change events and fills it;
 * DisposeControls removes those subscriptions. When the view model is replaced, the refresh runs
 * with control events suspended, and a new interface selection reloads the channel list.
 */
using System;
using FeatureFccRed;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    internal partial class FccRedView : ViewBase
    {
        private readonly FccRedViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Null until AddControls runs, so PutValuesInView and DisposeControls check it first.
        /// </summary>
        private ZentevikFccRedControl _control;

        internal FccRedView(FccRedViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            // Designer setup runs before the child control is created and added.
            InitializeComponent();

            AddControls();
        }

        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.ChangedStateEnabled -= ZentevikEnabledChanged;
                _control.ChangedTestId -= ZentevikTestIdChanged;
                _control.ChangedInterface -= ZentevikInterfaceChanged;
                _control.ChangedChannel -= ZentevikChannelChanged;
                _control.ChangedLightLevel -= ZentevikLightLevelChanged;
            }

            // Returns true even when no control was ever created.
            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            UpdateStateEnabled();
            UpdateTestId();
            UpdateInterface();
            UpdateChannel();
            UpdateLightLevel();
        }

        protected override void OnViewModelReplaced(object sender, EventArgs e)
        {
            // Nothing is refreshed until the view is Created; the refresh goes through
            // Threading.ExecuteAction with this view passed along.
            if (Created)
            {
                Threading.ExecuteAction(UpdateOnViewModelReplaced, this);
            }
        }

        private void UpdateOnViewModelReplaced()
        {
            if (_control != null)
            {
                SetUpdateState(true);

                // Events are suspended so that the setters in PutValuesInView do not fire the
                // Changed handlers and write the same values back into the model.
                _control.SuspendEvents();

                PutValuesInView();

                _control.ResumeEvents();

                SetUpdateState(false);

                InvokeViewUpdateCompleted();
            }
        }

        private void AddControls()
        {
            // Makes repeated calls a no-op once the control is among Controls; on the first call
            // _control is still null and is not contained.
            if (Controls.Contains(_control))
            {
                return;
            }

            _control = new ZentevikFccRedControl { Dock = System.Windows.Forms.DockStyle.Top };
            Controls.Add(_control);

            // The lists are assigned before PutValuesInView sets the selected values.
            _control.TestMaskIds = _viewModel.TestIdList;
            _control.WirelessInterfaces = _viewModel.WirelessInterfacesList;
            _control.Channels = _viewModel.ChannelList;

            _control.ChangedStateEnabled += ZentevikEnabledChanged;
            _control.ChangedTestId += ZentevikTestIdChanged;
            _control.ChangedInterface += ZentevikInterfaceChanged;
            _control.ChangedChannel += ZentevikChannelChanged;
            _control.ChangedLightLevel += ZentevikLightLevelChanged;

            PutValuesInView();
        }

        private void UpdateStateEnabled()
        {
            _control.StateEnabledStatus = _viewModel.FrtExecutionState.Status.ParameterStatusToBorderStatus();
            _control.StateEnabledMessage = _viewModel.FrtExecutionState.StatusMessage;
            // Only a value of exactly 1 shows as enabled; any other value reads as disabled.
            _control.StateEnabled = _viewModel.FrtExecutionState.Value == 1;
        }

        private void UpdateTestId()
        {
            _control.TestIdStatus = _viewModel.FrtTestId.Status.ParameterStatusToBorderStatus();
            _control.TestIdMessage = _viewModel.FrtTestId.StatusMessage;
            _control.TestId = _viewModel.FrtTestId.Value;
        }

        private void UpdateInterface()
        {
            _control.InterfaceStatus = _viewModel.WirelessInterface.Status.ParameterStatusToBorderStatus();
            _control.InterfaceMessage = _viewModel.WirelessInterface.StatusMessage;
            _control.Interface = _viewModel.WirelessInterface.Value;
        }

        private void UpdateChannel()
        {
            _control.ChannelStatus = _viewModel.Channel.Status.ParameterStatusToBorderStatus();
            _control.ChannelMessage = _viewModel.Channel.StatusMessage;
            // The channel list is reassigned before the channel value because it can change with
            // the interface, as ZentevikInterfaceChanged shows.
            _control.Channels = _viewModel.ChannelList;
            _control.Channel = _viewModel.Channel.Value;
        }

        private void UpdateLightLevel()
        {
            _control.LightLevelStatus = _viewModel.LightLevel.Status.ParameterStatusToBorderStatus();
            _control.LightLevelMessage = _viewModel.LightLevel.StatusMessage;
            // The range is set before the value.
            _control.LightLevelMin = _viewModel.LightLevel.Min;
            _control.LightLevelMax = _viewModel.LightLevel.Max;
            _control.LightLevel = _viewModel.LightLevel.Value;
        }

        private void ZentevikEnabledChanged(object sender, EventArgs e)
        {
            // Writes 1 or 0, mirroring the == 1 test in UpdateStateEnabled.
            _viewModel.FrtExecutionState.Value = (byte)(_control.StateEnabled ? 1 : 0);
        }

        private void ZentevikTestIdChanged(object sender, EventArgs e)
        {
            // The control value is narrowed to a byte; in an unchecked context 300 would become
            // 44.
            _viewModel.FrtTestId.Value = (byte)_control.TestId;
        }

        private void ZentevikInterfaceChanged(object sender, EventArgs e)
        {
            _viewModel.WirelessInterface.Value = (byte)_control.Interface;

            // After the new interface is stored, the channel list is read again from the model so
            // the offered channels follow the interface.
            _control.Channels = _viewModel.ChannelList;
        }

        private void ZentevikChannelChanged(object sender, EventArgs e)
        {
            _viewModel.Channel.Value = (byte)_control.Channel;
        }

        private void ZentevikLightLevelChanged(object sender, EventArgs e)
        {
            _viewModel.LightLevel.Value = (byte)_control.LightLevel;
        }
    }
}
