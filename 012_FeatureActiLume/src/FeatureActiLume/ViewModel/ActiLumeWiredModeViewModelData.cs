/*
 * Holds the settings for one numbered mode of a wired ActiLume feature as a dictionary of typed
 * parameters: timers, light and daylight values, five per-group blocks, and mode- and group-based
 * linking lists. The public constructor builds the dictionary, then sets each parameter's min and
 * max from the default tables, with grace, retention and mode-based linking ranges set only under
 * full functionality. ApplyDeviceDefaults fills values from a device-specific defaults source for
 * the current mode. Clone and Copy move mode, linking flags and parameter values between
 * instances. The equality methods compare models in layers, skipping values that are inactive
 * under the current settings.
 */
using FeatureActiLume.ViewModelDefaults;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// A view model for one wired mode, whose parameters live in the base class's Parameters
    /// dictionary and are reached through the typed properties below.
    /// </summary>
    public class ActiLumeWiredModeViewModelData : FeatureViewModelWithFullFunctionality
    {
        #region Fields

        /// <summary>
        /// Number of group blocks that InitializeParameterDictionary always creates, and the number
        /// compared under full functionality.
        /// </summary>
        private const int NUMBER_OF_GROUPS = 5;

        /// <summary>
        /// Number of leading groups compared when full functionality is off, so the fifth group's
        /// values do not affect equality in that case.
        /// </summary>
        private const int NUMBER_OF_REDUCED_GROUPS = 4;

        /// <summary>
        /// Sets how many mode-based linking entries InitializeParameterDictionary creates, so it
        /// must be assigned before that method runs.
        /// </summary>
        private readonly int _numberOfModes;
        /// <summary>
        /// Index of the mode this model represents, passed to every device-defaults getter in
        /// ApplyDeviceDefaults.
        /// </summary>
        private int _mode;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds a model for one mode, and its order matters: _mode and _numberOfModes are stored
        /// before InitializeParameterDictionary, which reads _numberOfModes, and the ranges are set
        /// only afterwards because every property below looks its parameter up in the new
        /// dictionary.
        /// </summary>
        public ActiLumeWiredModeViewModelData(string featureId, string readableName, int mode, int numberOfModes, bool fullFunctionality, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = false;

            _mode = mode;
            _numberOfModes = numberOfModes;

            FullFunctionality = fullFunctionality;

            // Validation checks the model, while the correction delegate is what adjusts values
            // back into shape.
            ValidateModelDelegate = ActiLumeWiredModeValidator.ValidateWiredModeData;
            CorrectModelDelegate = ActiLumeWiredModeValidator.Validate;

            InitializeParameterDictionary();

            // Light status bounds come from the smallest and largest key in the defaults table; an
            // empty table would make LINQ's Min throw InvalidOperationException.
            var minLightStatusValue = ActiLumeWiredModeViewModelDefaults.LightStatusValues.Keys.Min();
            var maxLightStatusValue = ActiLumeWiredModeViewModelDefaults.LightStatusValues.Keys.Max();
            LightStatus.Min = minLightStatusValue;
            LightStatus.Max = maxLightStatusValue;

            DaylightRegulationCutoff.Max = ActiLumeWiredModeViewModelDefaults.MaxDaylightRegulationCutoff;
            DaylightRegulationCutoff.Min = ActiLumeWiredModeViewModelDefaults.MinDaylightRegulationCutoff;
            // Unlike the other parameters, this one also gets an initial value here, which
            // ApplyDeviceDefaults does not overwrite.
            DaylightRegulationCutoff.Value = 1;

            BackgroundLevel.Max = ActiLumeWiredModeViewModelDefaults.MaxBackgroundLevel;
            BackgroundLevel.Min = ActiLumeWiredModeViewModelDefaults.MinBackgroundLevel;

            DwellTime.Max = ActiLumeWiredModeViewModelDefaults.MaxDwellTime;
            DwellTime.Min = ActiLumeWiredModeViewModelDefaults.MinDwellTime;

            CalibratedSetpoint.Min = ActiLumeWiredModeViewModelDefaults.MinCalibratedSetpoint;
            CalibratedSetpoint.Max = ActiLumeWiredModeViewModelDefaults.MaxCalibratedSetpoint;

            SmartTimer.Min = ActiLumeWiredModeViewModelDefaults.MinSmartTimer;
            SmartTimer.Max = ActiLumeWiredModeViewModelDefaults.MaxSmartTimer;

            ProlongTimer.Min = ActiLumeWiredModeViewModelDefaults.MinProlongTimer;
            ProlongTimer.Max = ActiLumeWiredModeViewModelDefaults.MaxProlongTimer;

            HoldTimer.Min = ActiLumeWiredModeViewModelDefaults.MinHoldTimer;
            HoldTimer.Max = ActiLumeWiredModeViewModelDefaults.MaxHoldTimer;

            // One range from the linking-options keys is shared by every mode-based and
            // group-based linking entry, for example keys 0 to 3 give each entry a min of 0 and a
            // max of 3.
            var linkingMinimum = ActiLumeWiredModeViewModelDefaults.LinkingOptions.Keys.Min();
            var linkingMaximum = ActiLumeWiredModeViewModelDefaults.LinkingOptions.Keys.Max();

            // Grace timer, retention time and mode-based linking get ranges only under full
            // functionality; otherwise they keep whatever bounds the Parameter constructor gives
            // them.
            if (fullFunctionality)
            {
                var graceTimerValues = ActiLumeWiredModeViewModelDefaults.GraceTimerValues;

                GraceTimer.Min = graceTimerValues.Keys.Min();
                GraceTimer.Max = graceTimerValues.Keys.Max();

                var retentionTimes = ActiLumeWiredModeViewModelDefaults.RetentionTimes;

                RetentionTime.Min = retentionTimes.Keys.Min();
                RetentionTime.Max = retentionTimes.Keys.Max();

                for (var i = 0; i < ModeBasedLinkingValues.Parameters.Count; i++)
                {
                    ModeBasedLinkingValues.Parameters[i].Min = linkingMinimum;
                    ModeBasedLinkingValues.Parameters[i].Max = linkingMaximum;
                }
            }

            // Group-based linking ranges are set whatever the functionality level, for both
            // entries that InitializeParameterDictionary creates.
            for (var i = 0; i < GroupBasedLinkingValues.Parameters.Count; i++)
            {
                GroupBasedLinkingValues.Parameters[i].Min = linkingMinimum;
                GroupBasedLinkingValues.Parameters[i].Max = linkingMaximum;
            }

        }

        /// <summary>
        /// Backs Clone: copies the mode, linking flags and functionality level, rebuilds a fresh
        /// dictionary and then lets base.Copy take over the parameter state, so the clone does not
        /// share dictionary objects built here with the source.
        /// </summary>
        private ActiLumeWiredModeViewModelData(ActiLumeWiredModeViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            _mode = model.Mode;
            HasGroupBasedLinking = model.HasGroupBasedLinking;
            HasModeBasedLinking = model.HasModeBasedLinking;

            FullFunctionality = model.FullFunctionality;

            ValidateModelDelegate = ActiLumeWiredModeValidator.ValidateWiredModeData;
            CorrectModelDelegate = ActiLumeWiredModeValidator.Validate;

            InitializeParameterDictionary();
            // This must follow InitializeParameterDictionary so that the copied values land in the
            // new dictionary.
            base.Copy(model);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Device-specific defaults source; it is not read by this class or copied by Clone or
        /// Copy.
        /// </summary>
        public IActiLumeWiredModeDeviceSpecificDefaults DeviceRealDefaults { get; set; }

        public int Mode => _mode;

        public bool HasGroupBasedLinking { get; set; }

        public bool HasModeBasedLinking { get; set; }

        /// <summary>
        /// Set only from outside; nothing in this class reads or copies it.
        /// </summary>
        public bool HasGroup5 { get; set; }

        #region Parameters

        public Parameter<int> HoldTimer => (Parameter<int>)Parameters[ActiLumeWiredModeParameters.HoldTimer];

        public Parameter<int> ProlongTimer => (Parameter<int>)Parameters[ActiLumeWiredModeParameters.ProlongTimer];

        public Parameter<bool> ProlongTimeInfinite => (Parameter<bool>)Parameters[ActiLumeWiredModeParameters.ProlongTimeInfinite];

        public Parameter<int> SmartTimer => (Parameter<int>)Parameters[ActiLumeWiredModeParameters.SmartTimer];

        public Parameter<int> LightStatus => (Parameter<int>)Parameters[ActiLumeWiredModeParameters.LightStatus];

        public Parameter<int> BackgroundLevel => (Parameter<int>)Parameters[ActiLumeWiredModeParameters.BackgroundLevel];

        public Parameter<int> DwellTime => (Parameter<int>)Parameters[ActiLumeWiredModeParameters.DwellTime];

        public Parameter<int> CalibratedSetpoint => (Parameter<int>)Parameters[ActiLumeWiredModeParameters.CalibratedSetpoint];

        public Parameter<byte> DaylightRegulationCutoff => (Parameter<byte>)Parameters[ActiLumeWiredModeParameters.DaylightRegulationCutoff];

        /// <summary>
        /// Five group blocks, each holding occupancy mode, switch-on level and the daylight
        /// settings.
        /// </summary>
        public ContainerParameter<ActiLumeWiredModeGroupData> GroupData => (ContainerParameter<ActiLumeWiredModeGroupData>)Parameters[ActiLumeWiredModeParameters.GroupData];

        public ContainerParameter<Parameter<int>> ModeBasedLinkingValues => (ContainerParameter<Parameter<int>>)Parameters[ActiLumeWiredModeParameters.ModeBasedLinking];

        public ContainerParameter<Parameter<int>> GroupBasedLinkingValues => (ContainerParameter<Parameter<int>>)Parameters[ActiLumeWiredModeParameters.GroupBasedLinking];

        public Parameter<int> GraceTimer => (Parameter<int>)Parameters[ActiLumeModeParameters.GraceTimer];

        public Parameter<bool> GraceFading => (Parameter<bool>)Parameters[ActiLumeModeParameters.GraceFading];

        public Parameter<int> RetentionTime => (Parameter<int>)Parameters[ActiLumeModeParameters.RetentionTime];

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Returns a new instance through the private copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new ActiLumeWiredModeViewModelData(this);
        }

        /// <summary>
        /// Checks whether a model read from a device matches this one, returning false for any
        /// other type. Every check is combined with &amp;= so all of them run. Mode, the linking
        /// flags, version, extension and functionality level are always compared; the enabled state
        /// is compared only when compareEnable is set, and parameter values only when
        /// compareConfiguration is set.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var otherViewModel = other as ActiLumeWiredModeViewModelData;

            if (otherViewModel == null)
            {
                return false;
            }

            var equals = HasEnabled == otherViewModel.HasEnabled;

            equals &= HasModeBasedLinking == otherViewModel.HasModeBasedLinking;

            equals &= FeatureIdExtension == otherViewModel.FeatureIdExtension;

            // Grace fading, grace timer and retention time count only when configuration is
            // compared and this model has full functionality; otherwise each of these terms adds
            // true.
            equals &= !compareConfiguration || !FullFunctionality || GraceFading.Equals(otherViewModel.GraceFading);

            equals &= FullFunctionality == otherViewModel.FullFunctionality;

            equals &= HasGroupBasedLinking == otherViewModel.HasGroupBasedLinking;

            equals &= FeatureVersion == otherViewModel.FeatureVersion;

            equals &= !compareConfiguration || !FullFunctionality || GraceTimer.Equals(otherViewModel.GraceTimer);

            equals &= !compareConfiguration || !FullFunctionality || RetentionTime.Equals(otherViewModel.RetentionTime);

            equals &= Mode == otherViewModel.Mode;

            if (compareEnable)
            {
                equals &= FeatureEnabled == otherViewModel.FeatureEnabled;
            }

            if (compareConfiguration)
            {
                // Uses the layered comparison below rather than a plain dictionary compare, so
                // hidden or inactive values are skipped.
                equals &= CurrentParameterDictionaryStatesAreEqual(otherViewModel);
            }

            return equals;
        }

        /// <summary>
        /// Takes on another wired-mode model's mode, linking flags and base state, then raises a
        /// change notification; any other type throws ArgumentException before anything is changed.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            if (!(model is ActiLumeWiredModeViewModelData viewModel))
            {
                throw new ArgumentException("Object must be of type ActiLumeWiredModeViewModelData");
            }

            // Mode and linking flags are copied before base.Copy, so that by the time the change
            // notification is raised they already match the copied values.
            _mode = viewModel.Mode;

            HasGroupBasedLinking = viewModel.HasGroupBasedLinking;
            HasModeBasedLinking = viewModel.HasModeBasedLinking;

            base.Copy(viewModel);

            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Identity-level match only: same type, same mode and the same two linking flags, with no
        /// parameter values compared.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            var otherViewModel = other as ActiLumeWiredModeViewModelData;

            if (otherViewModel == null)
            {
                return false;
            }

            if (Mode != otherViewModel.Mode)
            {
                return false;
            }

            if (HasGroupBasedLinking != otherViewModel.HasGroupBasedLinking)
            {
                return false;
            }

            return HasModeBasedLinking == otherViewModel.HasModeBasedLinking;
        }

        /// <summary>
        /// Replaces the whole Parameters dictionary with fresh parameters that have no ranges, so
        /// callers have to set bounds and values again afterwards, as the public constructor does.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            var groupDataParameters = new ContainerParameter<ActiLumeWiredModeGroupData>(ActiLumeWiredModeParameters.GroupData, Strings.LocalizedText065);

            // Always builds five groups, labelled 1 to 5 through the format string, whatever the
            // functionality level.
            for (var i = 0; i < NUMBER_OF_GROUPS; i++)
            {
                groupDataParameters.Parameters.Add(new ActiLumeWiredModeGroupData(ActiLumeWiredModeParameters.GroupModeValue, string.Format(Strings.LocalizedText066, i + 1)));
            }

            var modeBasedLighting = new ContainerParameter<Parameter<int>>(ActiLumeWiredModeParameters.ModeBasedLinking, Strings.LocalizedText027);

            // One entry per mode, so with _numberOfModes of 3 the list holds entries labelled 1, 2
            // and 3; with 0 it stays empty.
            for (var i = 0; i < _numberOfModes; i++)
            {
                modeBasedLighting.Parameters.Add(new Parameter<int>(ActiLumeWiredModeParameters.ModeBasedLinkingValue, string.Format(Strings.LocalizedText070, i + 1), true));
            }

            var groupBasedLighting = new ContainerParameter<Parameter<int>>(ActiLumeWiredModeParameters.GroupBasedLinking, Strings.LocalizedText064);

            // Group-based linking always has exactly two entries; ApplyDeviceDefaults writes into
            // them by index.
            groupBasedLighting.Parameters.Add(new Parameter<int>(ActiLumeWiredModeParameters.GroupBasedLinkingValue, Strings.LocalizedText054, true));
            groupBasedLighting.Parameters.Add(new Parameter<int>(ActiLumeWiredModeParameters.GroupBasedLinkingValue, Strings.LocalizedText075, true));
          
            Parameters = new Dictionary<string, Parameter>
            {
                { ActiLumeWiredModeParameters.HoldTimer, new Parameter<int>(ActiLumeWiredModeParameters.HoldTimer, Strings.LocalizedText067, true) { Unit = FeatureGenericStrings.ViewModel_HalfMinutes } },
                { ActiLumeWiredModeParameters.ProlongTimer, new Parameter<int>(ActiLumeWiredModeParameters.ProlongTimer, Strings.LocalizedText073, true) { Unit = FeatureGenericStrings.ViewModel_Minutes } },
                { ActiLumeWiredModeParameters.ProlongTimeInfinite, new Parameter<bool>(ActiLumeWiredModeParameters.ProlongTimeInfinite, Strings.LocalizedText072, true) },
                { ActiLumeWiredModeParameters.SmartTimer, new Parameter<int>(ActiLumeWiredModeParameters.SmartTimer, Strings.LocalizedText076, true) { Unit = FeatureGenericStrings.ViewModel_Minutes } },
                { ActiLumeWiredModeParameters.LightStatus, new Parameter<int>(ActiLumeWiredModeParameters.LightStatus, Strings.LocalizedText068, true) },
                { ActiLumeWiredModeParameters.BackgroundLevel, new Parameter<int>(ActiLumeWiredModeParameters.BackgroundLevel, Strings.LocalizedText053, true) { Unit = FeatureGenericStrings.ViewModel_Percentage } },
                { ActiLumeWiredModeParameters.DwellTime, new Parameter<int>(ActiLumeWiredModeParameters.DwellTime, Strings.LocalizedText061, true) { Unit = FeatureGenericStrings.ViewModel_Seconds } },
                { ActiLumeWiredModeParameters.CalibratedSetpoint, new Parameter<int>(ActiLumeWiredModeParameters.CalibratedSetpoint, Strings.LocalizedText055, true) { Unit = FeatureGenericStrings.ViewModel_Lux } },
                { ActiLumeWiredModeParameters.DaylightRegulationCutoff, new Parameter<byte>(ActiLumeWiredModeParameters.DaylightRegulationCutoff, Strings.LocalizedText058, true) { Unit = FeatureGenericStrings.ViewModel_Percentage } },
                { ActiLumeWiredModeParameters.GroupData, groupDataParameters },

                { ActiLumeWiredModeParameters.ModeBasedLinking, modeBasedLighting },
                { ActiLumeWiredModeParameters.GroupBasedLinking, groupBasedLighting },
                { ActiLumeWiredModeParameters.GraceTimer, new Parameter<int>(ActiLumeWiredModeParameters.GraceTimer, Strings.LocalizedText063, true) { Unit = FeatureGenericStrings.ViewModel_Seconds } },
                { ActiLumeWiredModeParameters.GraceFading, new Parameter<bool>(ActiLumeWiredModeParameters.GraceFading, Strings.LocalizedText062, true) },
                { ActiLumeWiredModeParameters.RetentionTime, new Parameter<int>(ActiLumeWiredModeParameters.RetentionTime, Strings.LocalizedText074, true) { Unit = FeatureGenericStrings.ViewModel_Minutes } }
            };
            
        }

        /// <summary>
        /// Overwrites the values with the device's defaults for _mode. Ranges are not touched, and
        /// values that fall outside them are not corrected here.
        /// </summary>
        internal void ApplyDeviceDefaults(IActiLumeWiredModeDeviceSpecificDefaults deviceDefaults)
        {
            HoldTimer.Value = deviceDefaults.GetHoldTimer(_mode);
            BackgroundLevel.Value = deviceDefaults.GetBackgroundLevel(_mode);
            DwellTime.Value = deviceDefaults.GetDwellTime(_mode);
            CalibratedSetpoint.Value = deviceDefaults.GetCalibratedSetpoint(_mode);
            SmartTimer.Value = deviceDefaults.GetSmartTimer(_mode);
            ProlongTimer.Value = deviceDefaults.GetProlongTimer(_mode);
            // The infinite flag is derived rather than fetched: it becomes true only when the
            // fetched prolong timer equals the defaults' infinite-time marker.
            ProlongTimeInfinite.Value = ProlongTimer.Value == ActiLumeWiredModeViewModelDefaults.InfiniteTimeValue;
            GraceTimer.Value = deviceDefaults.GetGraceTimer(_mode);
            GraceFading.Value = deviceDefaults.GetGraceFading(_mode);
            RetentionTime.Value = deviceDefaults.GetRetentionTime(_mode);
            LightStatus.Value = deviceDefaults.GetLightStatus(_mode);

            var i = 0;
            var groupBasedLinkingValues = deviceDefaults.GetGroupBasedLinkingValues(_mode);
            // Copies by position, with no check of the array length against the container, so the
            // device array must not be longer than two entries; a shorter array leaves the
            // remaining entries unchanged.
            while (i < groupBasedLinkingValues.Length)
            {
                GroupBasedLinkingValues.Parameters[i].Value = groupBasedLinkingValues[i];
                i++;
            }
            
            i = 0;
            // The same positional copy applies here, with the length limited by the number of
            // mode-based entries created from _numberOfModes.
            var modeBasedLinkingValues = deviceDefaults.GetModeBasedLinkingValues(_mode);
            while (i < modeBasedLinkingValues.Length)
            {
                ModeBasedLinkingValues.Parameters[i].Value = modeBasedLinkingValues[i];
                i++;
            }

            // The literal 5 matches NUMBER_OF_GROUPS, so all five groups are filled even when full
            // functionality is off.
            foreach (var i1 in Enumerable.Range(0, 5))
            {
                GroupData.Parameters[i1].OccupancyMode.Value = deviceDefaults.GetOccupancyMode(_mode, i1);
                GroupData.Parameters[i1].DaylightOffset.Value = deviceDefaults.GetDaylightRegulationOffset(_mode, i1);
                GroupData.Parameters[i1].SwitchOnLevel.Value = deviceDefaults.GetSwitchOnLevel(_mode, i1);
                GroupData.Parameters[i1].DaylightRegulation.Value = deviceDefaults.GetDaylightRegulation(_mode, i1);
                GroupData.Parameters[i1].DaylightSwitching.Value = deviceDefaults.GetDaylightSwitching(_mode, i1);
                GroupData.Parameters[i1].DaylightOverride.Value = deviceDefaults.GetDaylightOverride(_mode, i1);
            }
            
        }

        /// <summary>
        /// Compares parameter values in layers. A generic comparison covers everything except
        /// prolong, grace and retention; those are then added back only when they are active,
        /// followed by the group data and the linking lists.
        /// </summary>
        private bool CurrentParameterDictionaryStatesAreEqual(ActiLumeWiredModeViewModelData viewModel)
        {
            var equals = ParametersAreEqualExcept(new List<string> { ActiLumeWiredModeParameters.ProlongTimer, ActiLumeWiredModeParameters.GraceTimer, ActiLumeWiredModeParameters.GraceFading, ActiLumeWiredModeParameters.RetentionTime }, viewModel);

            // A prolong timer has no effect while this model is set to infinite. For example, two
            // models that both have the infinite flag set, with timers of 30 and 60, still compare
            // equal; the infinite flag itself is part of the generic comparison.
            if (!ProlongTimeInfinite.Value)
            {
                equals &= ProlongTimer.Equals(viewModel.ProlongTimer);
            }

            equals &= EqualsExcludingGroupsWithHoldTime(viewModel);

            // Grace, retention and mode-based linking take part only under this model's full
            // functionality, matching the ranges that the constructor sets up.
            if (FullFunctionality)
            {
                equals &= GraceTimer.Equals(viewModel.GraceTimer);
                equals &= GraceFading.Equals(viewModel.GraceFading);
                equals &= RetentionTime.Equals(viewModel.RetentionTime);

                if (HasModeBasedLinking)
                {
                    // The loop walks this model's entries and indexes the other model's by the
                    // same position, so the other model needs at least as many mode-based entries.
                    for (var i = 0; i < ModeBasedLinkingValues.Parameters.Count; i++)
                    {
                        equals &= ModeBasedLinkingValues.Parameters[i].Equals(viewModel.ModeBasedLinkingValues.Parameters[i]);
                    }
                }
            }

            if (HasGroupBasedLinking)
            {
                // Group-based linking values count only when this model has the group-based
                // linking flag set.
                for (var i = 0; i < GroupBasedLinkingValues.Parameters.Count; i++)
                {
                    equals &= GroupBasedLinkingValues.Parameters[i].Equals(viewModel.GroupBasedLinkingValues.Parameters[i]);
                }
            }

            return equals;
        }

        /// <summary>
        /// Compares the daylight, occupancy and switch-on settings of the groups that are in use.
        /// It returns false when the two group counts differ or when there are fewer groups than
        /// needed; five groups are compared under full functionality and four otherwise, so the
        /// fifth group is ignored in reduced mode.
        /// </summary>
        private bool EqualsExcludingGroupsWithHoldTime(ActiLumeWiredModeViewModelData viewModel)
        {
            var others = viewModel.GroupData.Parameters;
            if (GroupData.Parameters.Count != others.Count)
            {
                return false;
            }

            var tmp = true;
            // For example, with FullFunctionality false only indices 0 to 3 are compared, and a
            // difference at index 4 still leaves the result true.
            var numberOfGroups = FullFunctionality ? NUMBER_OF_GROUPS : NUMBER_OF_REDUCED_GROUPS;
            if (GroupData.Parameters.Count < numberOfGroups)
            {
                return false;
            }

            for (var i = 0; i < numberOfGroups; i++)
            {
                var data = GroupData.Parameters[i];
                var other = others[i];

                tmp &= data.DaylightSwitching.Equals(other.DaylightSwitching);
                tmp &= data.OccupancyMode.Equals(other.OccupancyMode);
                tmp &= data.DaylightOffset.Equals(other.DaylightOffset);
                tmp &= data.DaylightRegulation.Equals(other.DaylightRegulation);
                tmp &= data.DaylightOverride.Equals(other.DaylightOverride);
                tmp &= data.SwitchOnLevel.Equals(other.SwitchOnLevel);
            }

            return tmp;
        }
        #endregion
    }
}
