/*
 * Binds an outdoor MTP view model to one ZentevikMtpControl, mapping an integer resistance choice
 * and a temperature schedule. The custom resistance (key 2) is left out of the drop-down; the LED
 * light-engine switch stands for it instead. Two flags stop feedback loops. _suspendEventHandling
 * blocks writing table values while the view is filled. _settingResistance blocks writing the
 * selection back while it is pushed into the control. Any view-model property change reloads the
 * whole view.
 */
using FeatureMtpIndoor.Outdoor;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static LordeMex.Features.MtpValuesUnit;
using MtpValues = LordeMex.Features.MtpValues;
using BorderStatus = LordeMex.BorderStatus;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Outdoor thermal-protection screen. It copies the view model's schedule and resistance choice
    /// into one ZentevikMtpControl, and writes the user's edits back to the view model.
    /// </summary>
    internal class MTPOutdoorView : ViewBase
    {
        /// <summary>
        /// Key of the custom resistance in GetAvailableResistances; it is selected by the LED
        /// switch rather than by a list entry.
        /// </summary>
        private const int CustomResistanceIndex = 2;
        /// <summary>
        /// Fixed start value shown when the custom resistance is chosen and the LED switch is off.
        /// </summary>
        private const int MaxRStartDim = 2263;
        /// <summary>
        /// Fixed stop value used together with MaxRStartDim in that same case.
        /// </summary>
        private const int MaxRStopDim = 1757;
        /// <summary>
        /// Start value written to the table when the user turns the LED switch off.
        /// </summary>
        private const int MinRStartDim = 80;
        /// <summary>
        /// Stop value written together with MinRStartDim when the switch is turned off.
        /// </summary>
        private const int MinRStopDim = 90;

        private readonly MTPOutdoorViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikMtpControl _control;
        /// <summary>
        /// True while PutValuesInView runs, so PutValuesInViewModel returns early and the fill is
        /// not written back.
        /// </summary>
        private bool _suspendEventHandling;
        /// <summary>
        /// True while PutSelectedResistanceInView runs, so PutSelectedResistanceInViewModel ignores
        /// control events raised meanwhile.
        /// </summary>
        private bool _settingResistance;

        internal MTPOutdoorView(MTPOutdoorViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
            _viewModel.FeatureEnabledChanged += ViewModelOnFeatureEnabledChanged;
        }

        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelOnFeatureEnabledChanged;
            if (_control != null)
            {
                _control.ValuesChanged -= MtpTableOnValuesChanged;
                _control.ResistanceChanged -= MtpTableOnSelectedResistanceChanged;
                _control.FeatureEnabledChanged -= MtpTableOnFeatureEnabledChanged;
                _control.LedLightEnginesChanged -= MtpControlOnLedLightEnginesChanged;
            }
            return true;
        }

        /// <summary>
        /// The selection is pushed before the values because PutMtpValuesInView reads
        /// LedLightEnginesEnabled, which PutSelectedResistanceInView sets.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                _suspendEventHandling = true;
                _control.SuspendEvents();
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
                PutSelectedResistanceInView();
                PutMtpValuesInView();
                UpdateControlsStatus();
                _suspendEventHandling = false;
                _control.ResumeEvents();
            }
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.Created)
            {
                Utility.Threading.ExecuteAction(() => UpdateOnPropertyChanged(e), this);
            }
        }

        /// <summary>
        /// A SelectedResistance change is pushed here and again inside PutValuesInView. Every
        /// property change reloads the full view.
        /// </summary>
        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == MTPOutdoorParameters.SelectedResistance)
                this.PutSelectedResistanceInView();
            SetUpdateState(true);
            PutValuesInView();
            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        /// <summary>
        /// Builds the control once, applying defaults, values and privileges before attaching
        /// handlers so the fill raises nothing back.
        /// </summary>
        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikMtpControl {Dock = DockStyle.Fill};
                Controls.Add(_control);
                InitMtpView();
                PutValuesInView();
                InitializePrivileges();
                _control.ValuesChanged += MtpTableOnValuesChanged;
                _control.ResistanceChanged += MtpTableOnSelectedResistanceChanged;
                _control.FeatureEnabledChanged += MtpTableOnFeatureEnabledChanged;
                _control.LedLightEnginesChanged += MtpControlOnLedLightEnginesChanged;
            }
        }

        /// <summary>
        /// Lists every available resistance except key 2 as a read-only Resistance with zero
        /// values, then selects the last one. Last() throws InvalidOperationException if nothing
        /// remains. The turn-off value is hidden and dim values use the Dc unit.
        /// </summary>
        private void InitMtpView()
        {
            if (_control != null)
            {
                _control.HasTurnOffValue = false;
                _control.HasEnabled = _viewModel.HasEnabled;
                _control.HasLedLightEngines = _viewModel.HasMTPExtend;
                var availableResistances = _viewModel.GetAvailableResistances()
                    .Where(pair => pair.Key != CustomResistanceIndex)
                    .Select(pair => new Resistance(pair.Value, 0, 0, true, 0))
                    .ToList();
                _control.AvailableResistances = availableResistances;
                _control.SelectedResistance = availableResistances.Last();
                _control.DimValuesUnit = MtpValuesUnit.Dc;
            }
        }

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
        /// Key 2 turns the LED switch on and leaves the drop-down as it is. Any other key turns the
        /// switch off and selects a new Resistance built from that entry's name.
        /// </summary>
        private void PutSelectedResistanceInView()
        {
            if (_control == null)
                return;
            _settingResistance = true;
            var availableResistances = _viewModel.GetAvailableResistances();
            var resistances = _viewModel.SelectedResistance.Value;
            if (resistances == CustomResistanceIndex)
            {
                _control.LedLightEnginesEnabled = true;
            }
            else
            {
                _control.LedLightEnginesEnabled = false;
                var availableResistancesName = availableResistances[resistances];
                _control.SelectedResistance = new Resistance(availableResistancesName, 0, 0, true, 0);
            }
            _settingResistance = false;
        }

        /// <summary>
        /// For the custom resistance with the switch off, the table shows the fixed 2263/1757 start
        /// and stop with MaxTemp. Otherwise it shows the schedule's start and stop temperatures.
        /// The third value is MaxTemp when the switch is on and 120 when it is off.
        /// </summary>
        private void PutMtpValuesInView()
        {
            if (_control == null)
                return;
            _control.MinValuesDelta = _viewModel.MinValueDistance;
            _control.MinTemp = _viewModel.Schedule.TempStartDim.Min;
            _control.MaxTemp = _viewModel.Schedule.TempStopDim.Max;
            var defaultMaxTempLed = 120;
            if (_viewModel.SelectedResistance.Value == CustomResistanceIndex)
            {
                if (!_control.LedLightEnginesEnabled)
                {
                    _control.Values = new MtpValues(MaxRStartDim, MaxRStopDim, _control.MaxTemp,
                        _viewModel.Schedule.DimLevel.Value);
                    if (!_control.LedLightEnginesEnabled)
                    {
                        _control.Values = new MtpValues(MaxRStartDim, MaxRStopDim, _control.MaxTemp,
                            _viewModel.Schedule.DimLevel.Value);
                        return;
                    }
                    _control.Values = new MtpValues(MaxRStartDim, MaxRStopDim, defaultMaxTempLed,
                        _viewModel.Schedule.DimLevel.Value);
                    return;
                }
            }
            _control.Values = new MtpValues(_viewModel.Schedule.TempStartDim.Value, _viewModel.Schedule.TempStopDim.Value,
                _control.LedLightEnginesEnabled ? _control.MaxTemp : defaultMaxTempLed, _viewModel.Schedule.DimLevel.Value);
        }

        /// <summary>
        /// Copies start, stop and dim level into a copy of the schedule, then into the view model
        /// through CopyValues.
        /// </summary>
        private void PutValuesInViewModel()
        {
            if (_suspendEventHandling) return;
            var schedule = new MTPOutdoorSchedule(_viewModel.Schedule);
            var values = _control.Values;
            schedule.TempStartDim.Value = values.StartDim;
            schedule.TempStopDim.Value = values.StopDim;
            schedule.DimLevel.Value = values.DimLevel;
            _viewModel.Schedule.CopyValues(schedule);            
        }

        /// <summary>
        /// With the switch on the choice is always key 2. Otherwise the key is found by matching
        /// the selected name, and Single throws unless exactly one name matches.
        /// </summary>
        private void PutSelectedResistanceInViewModel()
        {
            if (_control == null || _settingResistance) return;
            var availableResistances = _viewModel.GetAvailableResistances();
            var selectedResistance = _control.SelectedResistance;
            if (_control.LedLightEnginesEnabled)
            {
                _viewModel.SelectedResistance.Value = CustomResistanceIndex;
                return;
            }
            _viewModel.SelectedResistance.Value = availableResistances
                .Single(x => x.Value == selectedResistance.Name).Key;
        }

        /// <summary>
        /// Maps schedule status to the values border and the selected-resistance status to the
        /// resistance border.
        /// </summary>
        private void UpdateControlsStatus()
        {
            if (_control != null)
            {
                _control.SetValuesStatus(new ValuesStatus(
                    _viewModel.Schedule.StatusMessage,
                    ViewUtility.ParameterStatusToBorderStatus(_viewModel.Schedule.Status)));
                _control.SetResistanceStatus(new ValuesStatus(
                    _viewModel.SelectedResistance.StatusMessage,
                    ViewUtility.ParameterStatusToBorderStatus(_viewModel.SelectedResistance.Status)));
            }
        }

        private void ViewModelOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            if (_control != null)
                _control.FeatureEnabled = _viewModel.FeatureEnabled;
        }

        /// <summary>
        /// Turning the switch off resets the table to the 80/90 start and stop values. The
        /// selection is then written back, which becomes key 2 when the switch is on and is skipped
        /// while _settingResistance is set.
        /// </summary>
        private void MtpControlOnLedLightEnginesChanged(object sender, EventArgs eventArgs)
        {
            if (!_control.LedLightEnginesEnabled)
            {
                _control.Values = new MtpValues(MinRStartDim, MinRStopDim,
                    _control.MaxTemp, _viewModel.Schedule.DimLevel.Value);
            }
            PutSelectedResistanceInViewModel();
        }

        /// <summary>
        /// Forwards the user's enable toggle to the view model.
        /// </summary>
        private void MtpTableOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        private void MtpTableOnSelectedResistanceChanged(object sender, EventArgs eventArgs)
        {
            PutSelectedResistanceInViewModel();
        }

        /// <summary>
        /// Every table edit is written back unless the view is being filled.
        /// </summary>
        private void MtpTableOnValuesChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel();
        }

        /// <summary>
        /// Sets the base size and font-based autoscaling for the docked control.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MTPOutdoorView";
            this.Size = new System.Drawing.Size(571, 467);
            this.ResumeLayout(false);
        }
    }
}
