/*
 * Places a three-part analog-output-channel editor control in a view and keeps it in step with an
 * AocMultiChannelViewModel. The constructor fills the control from the view model, applies the
 * user's privileges and only then hooks the event handlers. Changes made in the control (channel
 * count, enabled flag, slider values) are written back into the view model. Property changes and
 * view model replacement are passed through Threading.ExecuteAction and redraw either the whole
 * control or only the affected values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using FeatureAocMultiChannel;
using FeatureGenerics.ViewModel;
using LordeMex;
using LordeMex.Features;
using Utility;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class AocMultiChannelView : ViewBase
    {
        private readonly AocMultiChannelViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private readonly ZentevikAocMultiChannelControl _control;

        /// <summary>
        /// The order matters: the control must exist before PutValuesInView and
        /// InitializePrivileges use it, and SubscribeEvents runs last, so filling the control at
        /// start-up cannot reach the handlers that write into the view model.
        /// </summary>
        internal AocMultiChannelView(AocMultiChannelViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            _privileges = privileges;

            _control = new ZentevikAocMultiChannelControl { Dock = System.Windows.Forms.DockStyle.Fill };
            Controls.Add(_control);

            PutValuesInView();
            InitializePrivileges();
            SubscribeEvents();
        }

        /// <summary>
        /// Unhooks every handler added in SubscribeEvents. The view-model handler is removed even
        /// if the control is null.
        /// </summary>
        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelOnFeatureEnabledChanged;

            if (_control != null)
            {
                _control.NumberOfActiveChannelsChanged -= NumberOfActiveChannelsChanged;
                _control.FeatureEnabledChanged -= EnabledCheckChanged;
                _control.SliderValueChanged -= OnSliderValueChanged;
            }

            return true;
        }

        /// <summary>
        /// Updates run only after the control has been created, and the work is handed to
        /// Threading.ExecuteAction with this view.
        /// </summary>
        protected override void OnViewModelReplaced(object sender, EventArgs eventArgs)
        {
            if (Created)
            {
                Threading.ExecuteAction(UpdateOnViewModelReplaced, this);
            }
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Created)
            {
                Threading.ExecuteAction(() => { UpdateOnPropertyChanged(e); }, this);
            }
        }

        /// <summary>
        /// Builds five lists that run parallel to Currents.Parameters, so index i in each list
        /// describes the same channel. With three parameters, each list holds three entries, and
        /// AocChannelValues[2] is Parameters[2].Channel.Value.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                var minValues = new List<int>();
                var maxValues = new List<int>();
                var values = new List<int>();
                var valuesStatusMessage = new List<string>();
                var valuesStatus = new List<BorderStatus>();

                _viewModel.Currents.Parameters.ForEach(x =>
                {
                    minValues.Add(x.Channel.Min);
                    maxValues.Add(x.Channel.Max);
                    values.Add(x.Channel.Value);
                    valuesStatusMessage.Add(x.Channel.StatusMessage);
                    valuesStatus.Add(ViewUtility.ParameterStatusToBorderStatus(x.Channel.Status));
                });

                // The control's events are suspended for the whole batch of writes and resumed
                // only at the end.
                _control.SuspendEvents();
                _control.MinSumValue = _viewModel.SumMinValue;
                _control.MaxSumValue = _viewModel.SumMaxValue;
                _control.EnabledValue = _viewModel.FeatureEnabled;
                _control.EnableHide = _viewModel.EnableHide;
                _control.NumberOfActiveChannels = _viewModel.NumberOfActiveChannels.Value;
                _control.SetSliderMinMax(minValues, maxValues);
                _control.SetStatusMessage(valuesStatusMessage);
                _control.SetBorderStatus(valuesStatus);
                _control.MaxNumberOfChannels = _viewModel.MaxNumberOfChannels;
                _control.MinNumberOfChannels = _viewModel.MinNumberOfChannels;
                // The values are set after the per-channel min/max and the channel limits.
                _control.AocChannelValues = values;
                _control.ResumeEvents();
            }
        }

        /// <summary>
        /// View model events are suspended while the control is refilled. SetUpdateState brackets
        /// the refresh, and InvokeViewUpdateCompleted reports its end.
        /// </summary>
        private void UpdateOnViewModelReplaced()
        {
            SetUpdateState(true);

            _viewModel.SuspendEvents();
            PutValuesInView();
            _viewModel.ResumeEvents();

            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        /// <summary>
        /// A null argument does nothing. Channel-value changes copy only the values. A change to
        /// the active channel count sets only that number. Any other property name still runs the
        /// suspend/resume bracket and the completion call, but changes nothing.
        /// </summary>
        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            switch (e)
            {
                case null:
                    return;
                default:
                    if (_control != null)
                    {
                        SetUpdateState(true);
                        // Without suspending the control's events, these writes could reach
                        // OnSliderValueChanged or NumberOfActiveChannelsChanged and copy the
                        // values straight back into the view model.
                        _control.SuspendEvents();

                        if (e.PropertyName == AocMultiChannelParameters.AocChannels ||
                            e.PropertyName == AocMultiChannelParameters.AocChannel)
                        {
                            PutChannelsAocInControl();
                        }
                        else if (e.PropertyName == AocMultiChannelParameters.NumberOfActiveChannels)
                        {
                            _control.NumberOfActiveChannels = _viewModel.NumberOfActiveChannels.Value;
                        }

                        _control.ResumeEvents();
                        SetUpdateState(false);
                        InvokeViewUpdateCompleted();
                    }

                    break;
            }
        }

        private void ViewModelOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            if (_control != null)
            {
                _control.EnabledValue = _viewModel.FeatureEnabled;
            }
        }

        /// <summary>
        /// Walks the view model's parameters by index and updates the control's list at the same
        /// index. Nothing is written when the control has no value list.
        /// </summary>
        private void PutChannelsAocInControl()
        {
            for (var i = 0; i < _viewModel.Currents.Parameters.Count; i++)
            {
                var ch = _viewModel.Currents.Parameters[i].Channel.Value;
                // An entry is written only when its value differs, so unchanged channels are left
                // alone.
                if (_control.AocChannelValues != null && _control.AocChannelValues[i] != ch)
                {
                    _control.AocChannelValues[i] = ch;
                }
            }
        }

        /// <summary>
        /// There are two separate checks. One decides whether the enabled flag can be changed, and
        /// the other whether the channel configuration can be changed.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.EnablingAllowed =
                    _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.AocMultiChannel,
                        FeatureOperation.EnabledModify);

                _control.ConfiguringAllowed =
                    _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.AocMultiChannel,
                        FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Copies the control's active channel count into the view model's NumberOfActiveChannels
        /// parameter.
        /// </summary>
        private void NumberOfActiveChannelsChanged(object sender, EventArgs e)
        {
            _viewModel.NumberOfActiveChannels.Value = _control.NumberOfActiveChannels;
        }

        private void EnabledCheckChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.EnabledValue;
        }

        /// <summary>
        /// These four subscriptions are the ones that DisposeControls removes.
        /// </summary>
        private void SubscribeEvents()
        {
            _viewModel.FeatureEnabledChanged += ViewModelOnFeatureEnabledChanged;
            _control.NumberOfActiveChannelsChanged += NumberOfActiveChannelsChanged;
            _control.SliderValueChanged += OnSliderValueChanged;
            _control.FeatureEnabledChanged += EnabledCheckChanged;
        }

        /// <summary>
        /// Copies every slider value into the matching channel parameter by index. View model
        /// events are suspended during the loop and resumed at the end.
        /// </summary>
        private void OnSliderValueChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.SuspendEvents();
            for (var i = 0; i < _viewModel.Currents.Parameters.Count; i++)
            {
                _viewModel.Currents.Parameters[i].Channel.Value = _control.AocChannelValues[i];
            }

            _viewModel.ResumeEvents();
        }

        private void InitializeComponent() {
            SuspendLayout();
            // 
            // AocMultiChannelView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "AocMultiChannelView";
            Size = new System.Drawing.Size(616, 125);
            ResumeLayout(false);
        }

    }
}
