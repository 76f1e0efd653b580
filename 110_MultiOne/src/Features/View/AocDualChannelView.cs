/*
 * Binds a view model for a multi-channel AOC feature to one multi-channel control that fills the
 * view, and copies values both ways. The constructor creates the control, fills it from the view
 * model, applies the user's privileges, and only then subscribes to events. View model property
 * changes are passed through Threading.ExecuteAction once the view is created. They then push
 * either the channel values or the active channel count into the control while its events are
 * suspended. The control's slider and enable events write back into the view model, and
 * DisposeControls detaches those handlers again.
 */
using FeatureAocDualChannel;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Utility;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Feature Dual Aoc View
    /// </summary>
    internal class AocDualChannelView : ViewBase
    {
        /// <summary>
        /// Supplies the per-channel parameters, the sum limits and the channel counts, and receives
        /// the values the user edits.
        /// </summary>
        private readonly AocDualChannelViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Created once in the constructor and docked to fill the view; the methods still
        /// null-check it before use.
        /// </summary>
        private readonly ZentevikAocMultiChannelControlV2 _control2;

        #region Constructors

        internal AocDualChannelView(AocDualChannelViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            _privileges = privileges;

            _control2 = new ZentevikAocMultiChannelControlV2
            {
                Dock = DockStyle.Fill
            };

            Controls.Add(_control2);

            // Subscribing comes last, so the initial fill and privilege setup cannot reach the
            // handlers that write back into the view model.
            PutValuesInView();
            InitializePrivileges();
            SubscribeEvents();
        }

        #endregion

        #region Overridden Methods
        /// <inheritdoc />
        protected override bool DisposeControls()
        {
            // Removes the three handlers attached in SubscribeEvents so that neither the view
            // model nor the control calls back into this view afterwards.
            _viewModel.FeatureEnabledChanged -= ViewModelOnFeatureEnabledChanged;
            if (_control2 != null)
            {
                _control2.FeatureEnabledChanged -= EnabledCheckChanged;
                _control2.SliderValueChanged -= OnSliderValueChanged;
            }
            return true;
        }

        /// <inheritdoc />
        protected override void OnViewModelReplaced(object sender, EventArgs eventArgs)
        {
            // Nothing happens until the view has been created; after that the refresh is routed
            // through Threading.ExecuteAction with this view.
            if (Created)
            {
                Threading.ExecuteAction(UpdateOnViewModelReplaced, this);
            }
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Created)
            {
                Threading.ExecuteAction(() => UpdateOnPropertyChanged(e), this);
            }
        }

        /// <inheritdoc />
        protected sealed override void PutValuesInView()
        {
            if (_control2 != null)
            {
                // These five lists are filled in parameter order, so index i in each list
                // describes the same channel; two parameters give two entries per list.
                var minValues = new List<int>();
                var maxValues = new List<int>();
                var values = new List<int>();
                var valuesStatusMessage = new List<string>();
                var valuesStatus = new List<LordeMex.BorderStatus>();

                _viewModel.Currents.Parameters.ForEach(x =>
                {
                    minValues.Add(x.Channel.Min);
                    maxValues.Add(x.Channel.Max);
                    values.Add(x.Channel.Value);
                    valuesStatusMessage.Add(x.Channel.StatusMessage);
                    valuesStatus.Add(x.Channel.Status.ParameterStatusToBorderStatus());
                });

                // Every property is set between SuspendEvents and ResumeEvents on the control,
                // keeping the control's change events from running while the values are only
                // partly applied.
                _control2.SuspendEvents();
                _control2.MinSumValue = _viewModel.SumMinValue;
                _control2.MaxSumValue = _viewModel.SumMaxValue;
                _control2.EnabledValue = _viewModel.FeatureEnabled;
                _control2.EnableHide = _viewModel.EnableHide;
                _control2.NumberOfActiveChannels = _viewModel.NumberOfActiveChannels.Value;
                // Slider ranges are passed before AocChannelValues is assigned below.
                _control2.SetSliderMinMax(minValues, maxValues);
                _control2.SetStatusMessage(valuesStatusMessage);
                _control2.SetBorderStatus(valuesStatus);
                _control2.AocChannelValues = values;
                _control2.MaxNumberOfChannels = _viewModel.MaxNumberOfChannels;
                _control2.MinNumberOfChannels = _viewModel.MinNumberOfChannels;
                _control2.ResumeEvents();
            }
        }
        #endregion

        #region Events Methods

        /// <summary>
        /// Does a full refresh with the view model's events suspended, between SetUpdateState(true)
        /// and SetUpdateState(false), and then signals completion.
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

        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            // With no event args or no control, it returns without changing the update state or
            // signalling completion.
            if (e is null ||
                _control2 is null)
            {
                return;
            }

            SetUpdateState(true);
            _control2.SuspendEvents();

            // Either channel property name refreshes all channel values; any other name except
            // NumberOfActiveChannels changes nothing, but completion is still signalled.
            if (e.PropertyName == AocDualChannelParameters.AocChannels ||
                e.PropertyName == AocDualChannelParameters.AocChannel)
            {
                PutChannelsAocInControl();
            }
            else if (e.PropertyName == AocDualChannelParameters.NumberOfActiveChannels)
            {
                _control2.NumberOfActiveChannels = _viewModel.NumberOfActiveChannels.Value;
            }

            _control2.ResumeEvents();

            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        private void ViewModelOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            if (_control2 != null)
            {
                _control2.EnabledValue = _viewModel.FeatureEnabled;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Put Channel values in the control
        /// </summary>
        private void PutChannelsAocInControl()
        {
            // Each control entry is compared with the parameter at the same index, and only
            // differing entries are written; a view model [10, 20] against a control [10, 25]
            // rewrites only index 1, to 20.
            for (int i = 0; i < _viewModel.Currents.Parameters.Count; i++)
            {
                int localStartLevel = _viewModel.Currents.Parameters[i].Channel.Value;

                if (_control2.AocChannelValues != null && 
                    _control2.AocChannelValues[i] != localStartLevel)
                {
                    _control2.AocChannelValues[i] = localStartLevel;
                }
            }
        }

        /// <summary>
        /// Initialize privileges
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control2 != null)
            {
                // Two separate checks: one decides whether the enable toggle can be changed, the
                // other whether the channels can be configured.
                _control2.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.AocDualChannel, FeatureOperation.EnabledModify);
                _control2.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.AocDualChannel, FeatureOperation.ConfigurationModify);
            }
        }

        private void EnabledCheckChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control2.EnabledValue;
        }

        /// <summary>
        /// Subscribe to Events
        /// </summary>
        private void SubscribeEvents()
        {
            _viewModel.FeatureEnabledChanged += ViewModelOnFeatureEnabledChanged;
            _control2.SliderValueChanged += OnSliderValueChanged;
            _control2.FeatureEnabledChanged += EnabledCheckChanged;
        }

        /// <summary>
        /// With the view model's events suspended, each control value is copied into the parameter
        /// at the same index.
        /// </summary>
        private void OnSliderValueChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.SuspendEvents();

            for (int i = 0; i < _viewModel.Currents.Parameters.Count; i++)
            {
                _viewModel.Currents.Parameters[i].Channel.Value = _control2.AocChannelValues[i];
            }

            _viewModel.ResumeEvents();
        }

        #endregion

        /// <summary>
        /// Designer layout: font-based autoscaling and a default size of 616 by 125.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AocDualChannelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AocDualChannelView";
            this.Size = new System.Drawing.Size(616, 125);
            this.ResumeLayout(false);
        }


    }
}
