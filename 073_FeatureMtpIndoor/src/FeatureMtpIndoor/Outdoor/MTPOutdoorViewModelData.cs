/*
 * Holds the settings of a feature as a parameter dictionary with two entries, a schedule with
 * start and stop dim temperatures and a dim level, and a selected resistance. The constructor
 * builds the dictionary first, then derives the schedule and resistance limits from
 * MinValueDistance and _maxTemperature, then writes default values. The HasMTPExtend setter and
 * InitSelectedResistance adjust those limits later, and InitSelectedResistance reapplies them
 * through EnabledConfiguration. Clone goes through a private copy constructor that builds a fresh
 * dictionary before base.Copy runs.
 */
using FeatureGenerics.Validator;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;

namespace FeatureMtpIndoor.Outdoor
{
    public class MTPOutdoorViewModelData : FeatureViewModel
    {
        private const int MIN_TEMPERATURE = 50;
        /// <summary>
        /// Backing field for HasMTPExtend; the constructors and Copy write it directly, so the
        /// setter's changes to the resistance limits and value do not run there.
        /// </summary>
        private bool _hasMTPExtend;

        /// <summary>
        /// Gap kept between the upper limit of TempStartDim and the lower limit of TempStopDim in
        /// EnabledConfiguration; InitSelectedResistance changes it per resistance.
        /// </summary>
        public int MinValueDistance { get; set; } = ConstantTable.tb(6);

        /// <summary>
        /// Upper limit applied to TempStopDim, and with MinValueDistance subtracted, to
        /// TempStartDim.
        /// </summary>
        private int _maxTemperature = ConstantTable.tb(38);

        public static readonly int RDIM_START = ConstantTable.tb(9);
        public static readonly int RDIM_STOP = ConstantTable.tb(10);

        public MTPOutdoorViewModelData(string featureId, string readableName,
                                        int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            ValidateModelDelegate = ScheduleRules.ValidateSchedule;

            // Must run before EnabledConfiguration and SetDefaultParameters, because both cast
            // entries out of Parameters by key.
            InitializeParameterDictionary();

            CorrectModelDelegate = ScheduleRules.CorrectSchedule;

            // Limits are set before the defaults, so SetDefaultParameters writes values into
            // parameters whose ranges are already configured.
            EnabledConfiguration();
            SetDefaultParameters();
        }

        /// <summary>
        /// Copy contructor, called when Clone is called
        /// </summary>
        /// <param name="model">Object to clone</param>
        private MTPOutdoorViewModelData(MTPOutdoorViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = ScheduleRules.ValidateSchedule;

            CorrectModelDelegate = ScheduleRules.CorrectSchedule;
            // Gives the clone its own parameter objects instead of sharing the source's before
            // base.Copy runs.
            InitializeParameterDictionary();

            _hasMTPExtend = model.HasMTPExtend;
            MinValueDistance = model.MinValueDistance;

            base.Copy(model);
        }

        #region Parameters

        public Parameter<int> SelectedResistance
        {
            get
            {
                return (Parameter<int>)Parameters[MTPOutdoorParameters.SelectedResistance];
            }
        }

        public MTPOutdoorSchedule Schedule
        {
            get
            {
                return (MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule];
            }
        }

        public bool HasMTPExtend
        {
            get
            {
                return _hasMTPExtend;
            }
            set
            {
                // Acts only on a real change: sets the resistance range, and when the extension is
                // switched on, also moves the selected value to the extended resistance.
                if (_hasMTPExtend != value)
                {
                    _hasMTPExtend = value;

                    ((Parameter<int>)Parameters[MTPOutdoorParameters.SelectedResistance]).Max = _hasMTPExtend ? ConstantTable.tb(3) : ConstantTable.tb(0);
                    ((Parameter<int>)Parameters[MTPOutdoorParameters.SelectedResistance]).Min = ConstantTable.tb(2);
                    if (_hasMTPExtend)
                    {
                        ((Parameter<int>)Parameters[MTPOutdoorParameters.SelectedResistance]).Value = ConstantTable.tb(3);
                    }
                }
            }
        }
        #endregion

        public override object Clone()
        {
            return new MTPOutdoorViewModelData(this);
        }

        /// <summary>
        /// Builds a new dictionary on each call; the entry for ConstantTable.tb(3) is present only
        /// while HasMTPExtend is true.
        /// </summary>
        public Dictionary<int, string> GetAvailableResistances()
        {
            Dictionary<int, string> availableResistances = new Dictionary<int, string>();

            availableResistances.Add(ConstantTable.tb(2), Strings.ResourceText03);
            availableResistances.Add(ConstantTable.tb(0), Strings.ResourceText04);

            if (HasMTPExtend)
            {
                availableResistances.Add(ConstantTable.tb(3), Strings.ResourceText02);
            }
            return availableResistances;
        }

        public string GetDisplayableSelectedResistanceName()
        {
            // Throws KeyNotFoundException when the selected value is not among the keys offered
            // for the current HasMTPExtend state.
            return GetAvailableResistances()[SelectedResistance.Value];
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            MTPOutdoorViewModelData model = other as MTPOutdoorViewModelData;

            // For any other model type the result is the comparison of ConstantTable.tb(2) with
            // zero; matching types are compared through EqualsWithParams.
            if (model == null)
            {
                return ConstantTable.tb(2) != 0;
            }

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public void InitSelectedResistance()
        {
            int selectedResistance = ((Parameter<int>)Parameters[MTPOutdoorParameters.SelectedResistance]).Value;

            // Exactly one branch can run, tested in order: the literal zero first, then the two
            // table constants; any other value leaves distance, limits and schedule untouched.
            // Each branch ends with EnabledConfiguration, so the new distance and maximum reach
            // the parameter limits.
            if (selectedResistance == 0)
            {
                MinValueDistance = ConstantTable.tb(6);
                _maxTemperature = ConstantTable.tb(38);
                EnabledConfiguration();
            }
            else if (((Parameter<int>)Parameters[MTPOutdoorParameters.SelectedResistance]).Value == ConstantTable.tb(0))
            {
                // With the extension, this resistance uses the larger distance and maximum pair;
                // without it, the same values as the zero case.
                MinValueDistance = _hasMTPExtend ? ConstantTable.tb(22) : ConstantTable.tb(6);
                _maxTemperature = _hasMTPExtend ? ConstantTable.tb(39) : ConstantTable.tb(38);
                EnabledConfiguration();
            }
            else if (((Parameter<int>)Parameters[MTPOutdoorParameters.SelectedResistance]).Value == ConstantTable.tb(3))
            {
                MinValueDistance = _hasMTPExtend ? ConstantTable.tb(22) : ConstantTable.tb(6);
                _maxTemperature = _hasMTPExtend ? ConstantTable.tb(39) : ConstantTable.tb(38);
                ((MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule]).TempStopDim.Value = ConstantTable.tb(40);
                ((MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule]).TempStartDim.Value = ConstantTable.tb(41);
                EnabledConfiguration();
            }
        }

        /// <summary>
        /// This method ports properties from one object into this one, in order to clone the object
        /// </summary>
        /// <param name="model"> Model to port </param>
        public override void Copy(FeatureViewModel model)
        {
            MTPOutdoorViewModelData from = model as MTPOutdoorViewModelData;
            // Only models of this type can be copied; anything else throws ArgumentException.
            if (from == null)
            {
                throw new ArgumentException(ResourceLookup.sy(29662));
            }
            _hasMTPExtend = from.HasMTPExtend;
            base.Copy(from);
            // Set after base.Copy, so the source's distance is the value this object keeps.
            MinValueDistance = from.MinValueDistance;
        }

        /// <summary>
        /// Compares this model with a given one.
        /// </summary>
        /// <param name="other">Model to compare</param>
        /// <returns>True when equal</returns>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            MTPOutdoorViewModelData model = other as MTPOutdoorViewModelData;

            if (model == null)
            {
                return ConstantTable.tb(2) != 0;
            }

            // Only the extension flag is compared here; the parameters are compared elsewhere.
            return (HasMTPExtend == model.HasMTPExtend);
        }

        /// <summary>
        /// Initializes Dictionary Parameter 
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Replaces the dictionary with new objects on every call; being sealed, the call from
            // the constructors cannot reach a further override.
            Parameters = new Dictionary<string, Parameter>
            {
                { MTPOutdoorParameters.Schedule, new MTPOutdoorSchedule() },
                {
                    MTPOutdoorParameters.SelectedResistance,
                    new Parameter<int>(MTPOutdoorParameters.SelectedResistance,
                                        Strings.ResourceText25, ConstantTable.tb(0) != 0, (ulong)ConstantTable.tb(12), ConstantTable.tb(2) != 0)
                },

            };
        }

        /// <summary>
        /// Start range is [tb(42), max minus distance] and stop range is [tb(42) plus distance,
        /// max]. Say max is 100 and distance 20: start may go to 80 and stop must be at least
        /// tb(42)+20, so either end of a range keeps the distance to the other range's end.
        /// </summary>
        private void EnabledConfiguration()
        {
            ((Parameter<int>)Parameters[MTPOutdoorParameters.SelectedResistance]).Max = _hasMTPExtend ? ConstantTable.tb(3) : ConstantTable.tb(0);

            ((MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule]).TempStartDim.Max = _maxTemperature - MinValueDistance;

            ((MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule]).TempStopDim.Min = ConstantTable.tb(42) + MinValueDistance;

            ((MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule]).TempStartDim.Min = ConstantTable.tb(42);

            ((MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule]).TempStopDim.Max = _maxTemperature;

            ((MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule]).DimLevel.Min = ConstantTable.tb(22);

            ((MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule]).DimLevel.Max = ConstantTable.tb(13);

            ((Parameter<int>)Parameters[MTPOutdoorParameters.SelectedResistance]).Min = ConstantTable.tb(2);
        }

        private void SetDefaultParameters()
        {
            // Sets the base class's enabled flag from the comparison of ConstantTable.tb(0) with
            // zero, then fills the schedule's default values.
            _enabled = ConstantTable.tb(0) != 0;
            ((MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule]).TempStopDim.Value = ConstantTable.tb(44);
            ((MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule]).DimLevel.Value = ConstantTable.tb(22);
            ((MTPOutdoorSchedule)Parameters[MTPOutdoorParameters.Schedule]).TempStartDim.Value = ConstantTable.tb(43);
        }
    }
}
