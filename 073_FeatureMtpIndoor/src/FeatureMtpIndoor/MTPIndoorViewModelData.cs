/*
 * Holds the editable configuration of an indoor MTP feature as a dictionary of typed parameters: a
 * dimming schedule with start, stop and turn-off resistances and a dim level, an NTC beta value
 * and resistance, a minimum value distance, a turn-off flag, an LED engine switch and the index of
 * the selected resistance. The public constructor builds the dictionary, writes defaults and then
 * derives the schedule limits from the selected resistance. That order matters because each step
 * reads what the one before it wrote. The resistance list setter puts a Custom entry first and
 * sizes the selectable index range to the list. Clone, Copy and EqualsViewModelFromDevice let
 * callers duplicate the model and compare it with one read back from a device.
 */
using System;
using System.Collections.Generic;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Validator;
using System.Diagnostics.CodeAnalysis;
using Utility;
using CommLayer;

namespace FeatureMtpIndoor
{
    /// <summary>
    /// Apart from HasLedLightEngines, the resistance list and Startstopdimhasvalue, every value
    /// lives in the Parameters dictionary and is reached through the typed accessor properties
    /// below.
    /// </summary>
    public class MTPIndoorViewModelData : FeatureViewModel
    {
        #region Constants

        public const int MIN_TEMP = 50;
        public const int MAX_TEMP = 165;
        public const int MIN_DIMLEVEL = 1;
        public const int MAX_DIMLEVEL = 100;
        private const int MIN_VALUES_DISTANCE = 5;

        #endregion

        /// <summary>
        /// The readonly field can still be replaced in the copy constructor, so a clone and its
        /// source end up holding this one list instance.
        /// </summary>
        private readonly List<MtpIndoorResistance> _availableResistances = new List<MtpIndoorResistance>();

        public MTPIndoorViewModelData(string featureId, string readableName,
                                      ViewModelValidator.ValidateModel modelValidator,
                                      ViewModelValidator.CorrectModel modelCorrector, int featureVersion = 1,
                                      int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = false;
            ValidateModelDelegate = modelValidator;
            CorrectModelDelegate = modelCorrector;
            // Parameters must exist before defaults are written into them. The defaults, meaning a
            // resistance list holding its Custom entry and a selected index of 0, must exist
            // before InitMinMaxDefaults indexes that list. With the list still empty, that lookup
            // would throw ArgumentOutOfRangeException.
            InitializeParameterDictionary();
            InitializeDefaultValues();
            InitMinMaxDefaults();
        }

        /// <summary>
        /// Called from Clone. It builds a fresh dictionary and passes the source to base.Copy, then
        /// takes over the LED flag, the resistance list and Startstopdimhasvalue. It does not run
        /// the default or limit initialisation.
        /// </summary>
        private MTPIndoorViewModelData(MTPIndoorViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // The clone gets ScheduleLimitValidator's methods as its delegates rather than the
            // ones the source was constructed with.
            ValidateModelDelegate = ScheduleLimitValidator.CheckViewModel;
            CorrectModelDelegate = ScheduleLimitValidator.ProcessViewModel;
            InitializeParameterDictionary();
            base.Copy(model);
            HasLedLightEngines = model.HasLedLightEngines;
            // This is a reference assignment: a later call to either model's AvailableResistances
            // setter clears and refills the same list for both.
            _availableResistances = model.AvailableResistances;
            Startstopdimhasvalue = model.Startstopdimhasvalue;
        }

        /// <summary>
        /// Kept outside the dictionary, so Copy and the copy constructor assign it separately.
        /// </summary>
        public bool HasLedLightEngines { get; set; }

        public MTPIndoorSchedule Schedule
        {
            // Like every accessor below, this casts the dictionary entry; a missing key throws
            // KeyNotFoundException, and an entry of another type throws InvalidCastException.
            get { return (MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]; }
        }

        public Parameter<int> BetaValue
        {
            get { return (Parameter<int>)Parameters[MTPIndoorParameters.Betavalue]; }
        }

        public Parameter<int> ResistanceValue
        {
            get { return (Parameter<int>)Parameters[MTPIndoorParameters.Resistancevalue]; }
        }

        public Parameter<int> MinValueDistance
        {
            get { return (Parameter<int>)Parameters[MTPIndoorParameters.MinValueDistance]; }
        }

        public Parameter<bool> HasTurnOffPoint
        {
            get { return (Parameter<bool>)Parameters[MTPIndoorParameters.HasTurnOffPoint]; }
        }

        public Parameter<bool> LightEnginesEnabled
        {
            get { return (Parameter<bool>)Parameters[MTPIndoorParameters.LedLightEnginesEnabled]; }
        }

        public Parameter<int> SelectedResistanceIndex
        {
            get { return (Parameter<int>)Parameters[MTPIndoorParameters.SelectedResistance]; }
        }

        public List<MtpIndoorResistance> AvailableResistances
        {
            get { return _availableResistances; }
            set
            {
                // Assigning keeps the same list instance. It is cleared and rebuilt with a Custom
                // entry first, built from the current beta and resistance parameter values, and
                // the given entries follow it. A null value makes AddRange throw
                // ArgumentNullException after the list has already been cut down to the Custom
                // entry.
                _availableResistances.Clear();
                _availableResistances.Add(new MtpIndoorResistance(NtcOptions.Custom,
                                                                  BetaValue.Value,
                                                                  ResistanceValue.Value,
                                                                  0,
                                                                  false));
                _availableResistances.AddRange(value);
                // The selectable range follows the new length. Passing four resistances gives five
                // entries and an index range of 0 to 4; an empty list still leaves the Custom
                // entry and a range of 0 to 0.
                SelectedResistanceIndex.Min = 0;
                SelectedResistanceIndex.Max = _availableResistances.Count - 1;
            }
        }

        /// <summary>
        /// Only the values 0 to 4 are distinct. The Option names are aliases that share those
        /// values, so GetDisplayableResistanceName handles them through the Ntc cases.
        /// </summary>
        public enum NtcOptions
        {
            Custom = 0,
            Ntc1,
            Ntc2,
            Ntc3,
            Ntc4,
            // The spellings the device mapper uses, one per selectable NTC (Ntc1-4Selectable).
            Option1 = Ntc1,
            Option4 = Ntc2,
            Option5 = Ntc3,
            Option2 = Ntc4
        }

        /// <summary>
        /// The option of the selected resistance; Custom when the index lies past the list.
        /// </summary>
        public NtcOptions SelectedOptionName =>
            SelectedResistanceIndex.Value < AvailableResistances.Count ? AvailableResistances[SelectedResistanceIndex.Value].Name : NtcOptions.Custom;

        /// <summary>
        /// Maps an option to its display text from the resource strings. Any value outside 0 to 4,
        /// such as an integer cast to the enum, reaches the default branch and throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GetDisplayableResistanceName(NtcOptions ntcOption)
        {
            switch (ntcOption)
            {
                case NtcOptions.Custom:
                    return Strings.ResourceText07;
                case NtcOptions.Ntc1:
                    return Strings.ResourceText03;
                case NtcOptions.Ntc2:
                    return Strings.ResourceText04;
                case NtcOptions.Ntc3:
                    return Strings.ResourceText05;
                case NtcOptions.Ntc4:
                    return Strings.ResourceText06;
                default:
                    {
                        throw new ArgumentOutOfRangeException(Strings.ResourceText08);
                    }
            }
        }

        public string GetDisplayableSelectedResistanceName()
        {
            // Unlike SelectedOptionName, this does no bounds check, so an index at or past the
            // list's count throws from the List indexer.
            NtcOptions selectedNtc = AvailableResistances[SelectedResistanceIndex.Value].Name;
            return GetDisplayableResistanceName(selectedNtc);
        }

        /// <summary>
        /// Goes through the private copy constructor, so the clone shares the resistance list with
        /// this instance.
        /// </summary>
        public override object Clone()
        {
            return new MTPIndoorViewModelData(this);
        }

        /// <summary>
        /// compareEnable is not read here. Without compareConfiguration, any other
        /// MTPIndoorViewModelData counts as equal, while anything else, including null, counts as
        /// unequal.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other,
                                                       bool compareEnable = false,
                                                       bool compareConfiguration = false)
        {
            var otherMtpIndoor = other as MTPIndoorViewModelData;

            if (otherMtpIndoor == null)
            {
                return false;
            }

            var isEqual = true;

            if (compareConfiguration)
            {
                // The schedule is left out of the generic comparison and checked field by field
                // below. Each && skips the remaining comparisons once a mismatch has been found.
                isEqual = isEqual && ParametersAreEqualExcept(new List<string>
                                                                  {
                                                                      MTPIndoorParameters.Schedule
                                                                  }, otherMtpIndoor);
                isEqual = isEqual && Schedule.DimLevel.Value == otherMtpIndoor.Schedule.DimLevel.Value;
                isEqual = isEqual && Schedule.RStartDim.Value == otherMtpIndoor.Schedule.RStartDim.Value;
                isEqual = isEqual && Schedule.RStopDim.Value == otherMtpIndoor.Schedule.RStopDim.Value;

                // Only this model's HasTurnOffPoint decides whether the turn-off resistances are
                // compared.
                if (HasTurnOffPoint.Value)
                {
                    isEqual = isEqual && Schedule.RTurnOff.Value == otherMtpIndoor.Schedule.RTurnOff.Value;
                }
            }
            return isEqual;
        }

        /// <summary>
        /// Copies another MTPIndoor model into this one; any other type throws ArgumentException
        /// before anything changes. The resistance list is not taken over, and
        /// InvokeViewModelChanged(false) runs once the copy is done.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var otherMtp = model as MTPIndoorViewModelData;
            if (otherMtp == null)
            {
                throw new ArgumentException(ResourceLookup.sy(30805));
            }

            base.Copy(otherMtp);
            HasLedLightEngines = otherMtp.HasLedLightEngines;
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Sealed because both constructors call it. It replaces the whole dictionary, so any
        /// earlier parameter values are dropped. Each scalar entry is built with its key, a display
        /// text and the same flag and table arguments; only the resistance value carries a unit.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
                             {
                                 {
                                      MTPIndoorParameters.Schedule,
                                     new MTPIndoorSchedule()
                                 },
                                 {
                                     MTPIndoorParameters.Betavalue, new Parameter<int>(MTPIndoorParameters.Betavalue,
                                                                  Strings.ResourceText10,
                                                                  true,
                                                                  (ulong)ConstantTable.tb(12),
                                                                  false)
                                 },
                                 {
                                   MTPIndoorParameters.Resistancevalue,  new Parameter<int>(MTPIndoorParameters.Resistancevalue,
                                                                         Strings.ResourceText15,
                                                                         true,
                                                                         (ulong)ConstantTable.tb(12),
                                                                         false)
                                                                     {Unit = FeatureGenericStrings.ViewModel_Ohm}
                                 },
                                 {
                                     MTPIndoorParameters.MinValueDistance, new Parameter<int>(MTPIndoorParameters.MinValueDistance,
                                                                         Strings.ResourceText14,
                                                                         true,
                                                                         (ulong)ConstantTable.tb(12),
                                                                         false)
                                 },
                                 {
                                     MTPIndoorParameters.HasTurnOffPoint, new Parameter<bool>(MTPIndoorParameters.HasTurnOffPoint,
                                                                       Strings.ResourceText12,
                                                                       true,
                                                                       (ulong)ConstantTable.tb(12),
                                                                       false)
                                 },
                                 {
                                   MTPIndoorParameters.SelectedResistance,  new Parameter<int>(MTPIndoorParameters.SelectedResistance,
                                                                             Strings.ResourceText19,
                                                                             true,
                                                                             (ulong)ConstantTable.tb(12),
                                                                             false)
                                 },
                                 {
                                     MTPIndoorParameters.LedLightEnginesEnabled, new Parameter<bool>(MTPIndoorParameters.LedLightEnginesEnabled,
                                                                           Strings.ResourceText13,
                                                                           true,
                                                                           (ulong)ConstantTable.tb(12),
                                                                           false)
                                 },

                             };
        }

        /// <summary>
        /// Derives the parameter limits from the selected resistance. A Custom selection takes beta
        /// and resistance from the parameters, while a predefined one uses the values stored in its
        /// list entry. The series resistor always comes from the entry.
        /// </summary>
        protected void InitMinMaxDefaults()
        {
            var selectedResistance = _availableResistances[SelectedResistanceIndex.Value];

            var resistanceValue = (selectedResistance.Name == NtcOptions.Custom) ?
                                       ((Parameter<int>)Parameters[MTPIndoorParameters.Resistancevalue]).Value : selectedResistance.ResistanceValue;

            var betaValue = selectedResistance.Name == NtcOptions.Custom ?
                                 ((Parameter<int>)Parameters[MTPIndoorParameters.Betavalue]).Value : selectedResistance.BetaValue;
            var seriesResistor = selectedResistance.SeriesResistor;

            // Each of the two table temperatures is converted to a resistance. The hi result
            // becomes the Max and the lo result the Min of the start, stop and turn-off
            // resistances, so all three share one range.
            var hiTempResistance = Calculation.TemperatureToResistance(ConstantTable.aae(1), betaValue,
                                                                       resistanceValue, seriesResistor);
            var loTempResistance = Calculation.TemperatureToResistance(ConstantTable.aae(2), betaValue,
                                                                       resistanceValue, seriesResistor);

            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RStartDim.Min = loTempResistance;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RStartDim.Max = hiTempResistance;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RStopDim.Min = loTempResistance;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RStopDim.Max = hiTempResistance;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RTurnOff.Min = loTempResistance;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RTurnOff.Max = hiTempResistance;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).DimLevel.Min =
                ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).DimLevel.Min != MIN_DIMLEVEL
                    ? ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).DimLevel.Min
                    : MIN_DIMLEVEL;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).DimLevel.Max = ConstantTable.tb(13);
            ((Parameter<int>)Parameters[MTPIndoorParameters.Betavalue]).Min = ConstantTable.tb(14);
            ((Parameter<int>)Parameters[MTPIndoorParameters.Betavalue]).Max = ConstantTable.tb(15);
            ((Parameter<int>)Parameters[MTPIndoorParameters.Resistancevalue]).Min = ConstantTable.tb(16);
            ((Parameter<int>)Parameters[MTPIndoorParameters.Resistancevalue]).Max = ConstantTable.tb(17);
            ((Parameter<int>)Parameters[MTPIndoorParameters.MinValueDistance]).Min = 0;
            ((Parameter<int>)Parameters[MTPIndoorParameters.MinValueDistance]).Max = ConstantTable.tb(18);
            ((Parameter<int>)Parameters[MTPIndoorParameters.SelectedResistance]).Min = 0;
            ((Parameter<int>)Parameters[MTPIndoorParameters.SelectedResistance]).Max = _availableResistances.Count - 1;
            ((Parameter<bool>)Parameters[MTPIndoorParameters.LedLightEnginesEnabled]).Min = false;
            ((Parameter<bool>)Parameters[MTPIndoorParameters.LedLightEnginesEnabled]).Max = true;
        }

        /// <summary>
        /// Writes the starting values. The resistance list is set first, so it holds the Custom
        /// entry before InitMinMaxDefaults reads it. The selected index of 0, written last, points
        /// at that entry.
        /// </summary>
        private void InitializeDefaultValues()
        {
            _enabled = true;
            // Going through the setter also sets the selected index range to 0 to 0. The Custom
            // entry is built from the beta and resistance values as they stand before the defaults
            // below are written; for a Custom selection, InitMinMaxDefaults reads those parameters
            // directly instead.
            AvailableResistances = new List<MtpIndoorResistance>();
            HasLedLightEngines = false;
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RStartDim.Value = ConstantTable.tb(19);
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RStopDim.Value = ConstantTable.tb(20);
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).RTurnOff.Value = ConstantTable.tb(21);
            ((MTPIndoorSchedule)Parameters[MTPIndoorParameters.Schedule]).DimLevel.Value = ConstantTable.tb(22);
            ((Parameter<int>)Parameters[MTPIndoorParameters.Betavalue]).Value = ConstantTable.tb(23);
            ((Parameter<int>)Parameters[MTPIndoorParameters.Resistancevalue]).Value = ConstantTable.tb(24);
            ((Parameter<int>)Parameters[MTPIndoorParameters.MinValueDistance]).Value = ConstantTable.tb(6);
            ((Parameter<bool>)Parameters[MTPIndoorParameters.HasTurnOffPoint]).Value = true;
            ((Parameter<bool>)Parameters[MTPIndoorParameters.LedLightEnginesEnabled]).Value = false;
            ((Parameter<int>)Parameters[MTPIndoorParameters.SelectedResistance]).Value = 0;
        }
    }
}
