/*
 * Binds an indoor MTP view model to one ZentevikMtpControl in both directions. The constructor
 * builds the control, applies fixed defaults, pushes the view-model state into it and applies
 * privileges. Only after that does it attach the control's event handlers, so the initial fill
 * does not write back into the view model. View-model property changes refresh only the matching
 * part of the control. Control events write schedule values, the resistance choice, the LED
 * light-engine state and the enabled flag back to the view model.
 */
using FeatureMtpIndoor;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MtpValues = LordeMex.Features.MtpValues;
using Resistance = LordeMex.Features.Resistance;
using BorderStatus = LordeMex.BorderStatus;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Screen class; all state lives in the view model, and the control only mirrors it.
    /// </summary>
    internal class MTPIndoorView : ViewBase
    {
        /// <summary>
        /// Upper end of the temperature range given to the control once in InitDefaultScreen; it is
        /// not read from the view model.
        /// </summary>
        private const int DefaultMaxTemp = 165;
        /// <summary>
        /// Lower end of that fixed temperature range, also applied only in InitDefaultScreen.
        /// </summary>
        private const int DefaultMinTemp = 50;
        /// <summary>
        /// Turn-off value the table shows instead of the schedule's RTurnOff whenever LED light
        /// engines are enabled.
        /// </summary>
        private const int DefaultLightEnginesTurnOffPoint = 120;
        /// <summary>
        /// Written into the schedule's RTurnOff each time the user toggles LED light engines, in
        /// either direction.
        /// </summary>
        private const int DefaultTurnOffPoint = 1332;

        private readonly MTPIndoorViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        /// <summary>
        /// Null until AddControls runs, which is why most methods check it before use.
        /// </summary>
        private ZentevikMtpControl _control;

        internal MTPIndoorView(MTPIndoorViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
            // Attached after AddControls, so the handler never sees the control before it exists;
            // DisposeControls removes it again.
            _viewModel.FeatureEnabledChanged += ViewModelOnFeatureEnabledChanged;
        }

        /// <summary>
        /// Detaches every handler attached in the constructor and AddControls, so neither the view
        /// model nor the control calls into this view afterwards.
        /// </summary>
        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelOnFeatureEnabledChanged;
            if (_control != null)
            {
                _control.ResistanceChanged -= MtpTableOnResistanceCharsChanged;
                _control.ValuesChanged -= MtpTableOnValuesChanged;
                _control.FeatureEnabledChanged -= MtpTableOnFeatureEnabledChanged;
                _control.LedLightEnginesChanged -= MtpControlOnLedLightEnginesChanged;
            }
            return true;
        }

        /// <summary>
        /// Copies the full view-model state between SuspendEvents and ResumeEvents. Order matters:
        /// the resistance list is set before one entry is selected. LedLightEnginesEnabled is set
        /// before PutValuesInTableView, which reads it to choose the turn-off value.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                _control.SuspendEvents();
                _control.HasEnabled = _viewModel.HasEnabled;
                var resistances = GetResistancesList(_viewModel.AvailableResistances);
                _control.AvailableResistances = resistances;
                // An index past the end keeps the control's current selection. For example, index
                // 3 with three resistances is skipped.
                if (_viewModel.SelectedResistanceIndex.Value < resistances.Count)
                {
                    _control.SelectedResistance = resistances[_viewModel.SelectedResistanceIndex.Value];
                }
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
                _control.MinValuesDelta = _viewModel.MinValueDistance.Value;
                _control.HasTurnOffValue = _viewModel.HasTurnOffPoint.Value;
                _control.LedLightEnginesEnabled = _viewModel.LightEnginesEnabled.Value;
                PutValuesInTableView();
                UpdateControlsStatus();
                _control.ResumeEvents();
            }
        }

        /// <summary>
        /// Runs only once the control has been created; changes made before that are covered by the
        /// PutValuesInView call in AddControls.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.Created)
            {
                Utility.Threading.ExecuteAction(() => UpdateOnPropertyChanged(e), this);
            }
        }

        /// <summary>
        /// Updates only the part tied to the changed property name, then refreshes status borders.
        /// InvokeViewUpdateCompleted is raised even when no name matched.
        /// </summary>
        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_control == null)
                return;

            SetUpdateState(true);
            if (e.PropertyName == MTPIndoorParameters.Betavalue)
            {
                // The selected resistance is read, its beta value replaced, and assigned back so
                // the control's SelectedResistance setter runs.
                var selectedResistance = _control.SelectedResistance;
                selectedResistance.BetaValue = _viewModel.BetaValue.Value;
                _control.SelectedResistance = selectedResistance;
            }
            else if (e.PropertyName == MTPIndoorParameters.Resistancevalue)
            {
                var selectedResistance = _control.SelectedResistance;
                selectedResistance.ResistanceValue = _viewModel.ResistanceValue.Value;
                _control.SelectedResistance = selectedResistance;
            }
            else if (e.PropertyName == MTPIndoorParameters.Schedule)
            {
                PutValuesInTableView();
            }
            else if (e.PropertyName == MTPIndoorParameters.MinValueDistance)
            {
                _control.MinValuesDelta = _viewModel.MinValueDistance.Value;
            }
            else if (e.PropertyName == MTPIndoorParameters.SelectedResistance)
            {
                // There is no range check here, unlike PutValuesInView. ElementAt throws
                // ArgumentOutOfRangeException when the index is outside AvailableResistances.
                _control.SelectedResistance = _control.AvailableResistances
                    .ElementAt(_viewModel.SelectedResistanceIndex.Value);
            }
            else if (e.PropertyName == MTPIndoorParameters.LedLightEnginesEnabled)
            {
                _control.LedLightEnginesEnabled = _viewModel.LightEnginesEnabled.Value;
            }
            UpdateControlsStatus();
            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        /// <summary>
        /// Builds the control once. Defaults, values and privileges are applied before the four
        /// handlers are attached, so filling the control raises nothing into the view model.
        /// </summary>
        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikMtpControl { Dock = DockStyle.Fill };
                Controls.Add(_control);
                InitDefaultScreen();
                PutValuesInView();
                InitializePrivileges();
                _control.ResistanceChanged += MtpTableOnResistanceCharsChanged;
                _control.ValuesChanged += MtpTableOnValuesChanged;
                _control.FeatureEnabledChanged += MtpTableOnFeatureEnabledChanged;
                _control.LedLightEnginesChanged += MtpControlOnLedLightEnginesChanged;
            }
        }

        /// <summary>
        /// Sets what the view model does not supply: a fixed 50 to 165 range, no enable option and
        /// a visible turn-off value. PutValuesInView later overrides HasEnabled and
        /// HasTurnOffValue.
        /// </summary>
        private void InitDefaultScreen()
        {
            if (_control != null)
            {
                _control.HasEnabled = false;
                _control.HasTurnOffValue = true;
                _control.HasLedLightEngines = _viewModel.HasLedLightEngines;
                _control.MaxTemp = DefaultMaxTemp;
                _control.MinTemp = DefaultMinTemp;
                _control.MinValuesDelta = _viewModel.MinValueDistance.Value;
                _control.MinDimLevel = _viewModel.Schedule.DimLevel.Min;
            }
        }

        /// <summary>
        /// Both flags come from the privileges adapter for the Mtp feature. One governs switching
        /// the feature on or off, the other changing its configuration.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.EnablingAllowed =
                    _privileges.OperationAllowedOnFeature(Feature.Mtp, FeatureOperation.EnabledModify);
                _control.ConfiguringAllowed =
                    _privileges.OperationAllowedOnFeature(Feature.Mtp, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Builds a copy of the schedule with the control's values and copies it into the view
        /// model in one step. RTurnOff is overwritten only when the view model has a turn-off
        /// point; otherwise the copy keeps the old value. _control is not checked here.
        /// </summary>
        private void PutTableValuesInViewModel()
        {
            var values = _control.Values;
            var schedule = new MTPIndoorSchedule(_viewModel.Schedule)
            {
                RStartDim = {Value = values.StartDim},
                RStopDim = {Value = values.StopDim},
            };
            if (_viewModel.HasTurnOffPoint.Value)
            {
                schedule.RTurnOff.Value = values.TurnOff;
            }
            schedule.DimLevel.Value = values.DimLevel;
            _viewModel.Schedule.Copy(schedule);
        }

        private void PutValuesInTableView()
        {
            if (_control != null)
            {
                var schedule = _viewModel.Schedule;
                MtpValues values;
                // With engines enabled the table shows the fixed 120 instead of the schedule's
                // RTurnOff. For example, a schedule RTurnOff of 900 still displays as 120.
                if (!_control.LedLightEnginesEnabled)
                {
                    values = new MtpValues(schedule.RStartDim.Value,
                        schedule.RStopDim.Value,
                        schedule.RTurnOff.Value,
                        schedule.DimLevel.Value);
                }
                else
                {
                    values = new MtpValues(schedule.RStartDim.Value,
                        schedule.RStopDim.Value,
                        DefaultLightEnginesTurnOffPoint,
                        schedule.DimLevel.Value);
                }
                _control.Values = values;
            }
        }

        /// <summary>
        /// The schedule status drives the values border. The resistance border shows Error if the
        /// beta value, resistance value or selected index is in error, and Ok otherwise.
        /// </summary>
        private void UpdateControlsStatus()
        {
            if (_control != null)
            {
                _control.SetValuesStatus(new ValuesStatus(
                    _viewModel.Schedule.StatusMessage,
                    ViewUtility.ParameterStatusToBorderStatus(_viewModel.Schedule.Status)));
                _control.DimLevelValueStatusMessage = _viewModel.Schedule.DimLevel.StatusMessage;
                var betaValueStatus = (_viewModel.BetaValue.Status == ParameterStatus.Error ||
                                       _viewModel.ResistanceValue.Status == ParameterStatus.Error ||
                                       _viewModel.SelectedResistanceIndex.Status == ParameterStatus.Error)
                    ? BorderStatus.Error
                    : BorderStatus.Ok;
                // Both messages are joined by a newline even when one or both are empty.
                var betaValueStatusMessage = _viewModel.BetaValue.StatusMessage + "\n" +
                                             _viewModel.ResistanceValue.StatusMessage;
                _control.SetResistanceStatus(new ValuesStatus(
                    betaValueStatusMessage,
                    betaValueStatus));
            }
        }

        /// <summary>
        /// Keeps the view model's order, so list positions match SelectedResistanceIndex. The
        /// custom entry takes its beta and resistance values from the view model, not from its own
        /// fields.
        /// </summary>
        private List<Resistance> GetResistancesList(IEnumerable<MtpIndoorResistance> resistances)
        {
            var resistancesList = new List<Resistance>();
            foreach (var resistance in resistances)
            {
                var betaValue = resistance.Name == MTPIndoorViewModelData.NtcOptions.Custom
                    ? _viewModel.BetaValue.Value
                    : resistance.BetaValue;
                var resistanceValue = resistance.Name == MTPIndoorViewModelData.NtcOptions.Custom
                    ? _viewModel.ResistanceValue.Value
                    : resistance.ResistanceValue;
                resistancesList.Add(new Resistance(
                    _viewModel.GetDisplayableResistanceName(resistance.Name),
                    betaValue,
                    resistanceValue,
                    resistance.ReadOnly,
                    resistance.SeriesResistor));
            }
            return resistancesList;
        }

        private void MtpTableOnValuesChanged(object sender, EventArgs eventArgs)
        {
            PutTableValuesInViewModel();
        }

        /// <summary>
        /// Stores the new LED state and resets RTurnOff to 1332, whichever way the switch moved.
        /// </summary>
        private void MtpControlOnLedLightEnginesChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.LightEnginesEnabled.Value = _control.LedLightEnginesEnabled;
            _viewModel.Schedule.RTurnOff.Value = DefaultTurnOffPoint;
        }

        /// <summary>
        /// Only an editable resistance updates the view model's beta and resistance values. The
        /// index is then found by position in the control's list; IndexOf yields -1 if the
        /// selection is not in it.
        /// </summary>
        private void MtpTableOnResistanceCharsChanged(object sender, EventArgs eventArgs)
        {
            var availableResistances = _control.AvailableResistances.ToList();
            var selectedResistance = _control.SelectedResistance;
            if (!selectedResistance.ReadOnly)
            {
                _viewModel.BetaValue.Value = selectedResistance.BetaValue;
                _viewModel.ResistanceValue.Value = selectedResistance.ResistanceValue;
            }
            var selectedResistanceIndex = availableResistances.IndexOf(selectedResistance);
            _viewModel.SelectedResistanceIndex.Value = selectedResistanceIndex;
        }

        /// <summary>
        /// Forwards the user's enable toggle to the view model.
        /// </summary>
        private void MtpTableOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        /// <summary>
        /// Reverse direction of MtpTableOnFeatureEnabledChanged: view-model enable changes are
        /// mirrored onto the control.
        /// </summary>
        private void ViewModelOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            if (_control != null)
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
        }

        /// <summary>
        /// Sets the base size and font-based autoscaling; the control added later fills this area
        /// through DockStyle.Fill.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MTPIndoorView";
            this.Size = new System.Drawing.Size(731, 525);
            this.ResumeLayout(false);
        }
    }
}
