/*
 * Holds the settings of a wireless-general feature as seven typed parameters in the inherited
 * Parameters dictionary, and exposes each one through a property that looks up and casts its
 * entry. The public constructor builds the dictionary and seeds each value and range from the
 * supplied mode list and static defaults. The protected copy constructor, used by Clone, builds a
 * fresh dictionary and then copies values into it from the source. EqualsViewModelFromDevice
 * checks version, modes, optionally the enabled flag and most parameters, while ExtendedEquals
 * compares only the mode list. ApplyDeviceSpecificDefaults later overwrites all seven values from
 * a per-device defaults object.
 */
using FeatureActiLume.ViewModelDefaults;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
using FeatureGenerics.ViewModel;
using System.Collections.Generic;
using System.Linq;
using FeatureActiLume;
using FeatureGenerics;

namespace FeatureActiLume.ViewModel
{
    public class ActiLumeWirelessGeneralViewModelData : FeatureViewModel
    {
        /// <summary>
        /// The given mode list is kept by reference here, whereas Copy and the copy constructor
        /// each store a new list built from the source.
        /// </summary>
        public ActiLumeWirelessGeneralViewModelData(
            string featureId,
            string readableName,
            List<int> availableModes,
            int featureVersion = 1,
            int? featureIdExtension = default(int?))
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = false;

            // The mode parameter is seeded from this list, for example modes [3,1,5] give Value 1,
            // Min 1 and Max 5, while an empty list gives 0 for all three.
            AvailableModes = availableModes;

            // The copy constructor assigns the same validator pair, so clones validate and correct
            // the same way.
            ValidateModelDelegate = ActiLumeWirelessGeneralValidator.ValidateWirelessGeneralData;

            CorrectModelDelegate = ActiLumeWirelessGeneralValidator.Validate;

            // Must run before the casts below, which index Parameters by key and would throw
            // KeyNotFoundException if the dictionary had not been built.
            InitializeParameterDictionary();

            ((Parameter<int>)Parameters[ParameterKeys.Mode]).Value = AvailableModes.Any() ? AvailableModes.Min() : 0;

            ((Parameter<int>)Parameters[ParameterKeys.Mode]).Min = AvailableModes.Any() ? AvailableModes.Min() : 0;

            ((Parameter<int>)Parameters[ParameterKeys.Mode]).Max = AvailableModes.Any() ? AvailableModes.Max() : 0;

            // IR channel defaults to the smallest key of this table and ranges over its smallest
            // to largest key; Min and Max throw on an empty table, unlike the mode list, which
            // falls back to 0. Region and calibrated setpoint start at 0 whatever their configured
            // ranges.
            var irChannels = ActiLumeWirelessGeneralViewModelDefaults.IrChannels;

            ((Parameter<int>)Parameters[ParameterKeys.IrChannelKey]).Value = irChannels.Keys.Min();

            ((Parameter<int>)Parameters[ParameterKeys.IrChannelKey]).Min = irChannels.Keys.Min();

            ((Parameter<int>)Parameters[ParameterKeys.IrChannelKey]).Max = irChannels.Keys.Max();

            ((Parameter<int>)Parameters[ParameterKeys.RegionKey]).Value = 0;
            ((Parameter<int>)Parameters[ParameterKeys.RegionKey]).Min = ActiLumeWirelessGeneralViewModelDefaults.MinRegion;
            ((Parameter<int>)Parameters[ParameterKeys.RegionKey]).Max = ActiLumeWirelessGeneralViewModelDefaults.MaxRegion;

            ((Parameter<int>)Parameters[ParameterKeys.CalibratedSetpointKey]).Value = 0;

            ((Parameter<int>)Parameters[ParameterKeys.CalibratedSetpointKey]).Min = ActiLumeWirelessGeneralViewModelDefaults.MinCalibratedSetpoint;

            ((Parameter<int>)Parameters[ParameterKeys.CalibratedSetpointKey]).Max = ActiLumeWirelessGeneralViewModelDefaults.MaxCalibratedSetpoint;

            ((Parameter<bool>)Parameters[ParameterKeys.BurnInKey]).Value = false;

            ((Parameter<int>)Parameters[ParameterKeys.SetpointCorrectionFactorKey]).Value = ActiLumeWirelessGeneralViewModelDefaults.MinSetpointCorrectionFactor;

            ((Parameter<int>)Parameters[ParameterKeys.SetpointCorrectionFactorKey]).Min = ActiLumeWirelessGeneralViewModelDefaults.MinSetpointCorrectionFactor;

            ((Parameter<int>)Parameters[ParameterKeys.SetpointCorrectionFactorKey]).Max = ActiLumeWirelessGeneralViewModelDefaults.MaxSetpointCorrectionFactor;

            // Occupancy mode override is seeded from the keys of this table in the same way as the
            // IR channel.
            var burnInChoices = ActiLumeWirelessGeneralViewModelDefaults.OccupancyModeOverrideValues;

            ((Parameter<int>)Parameters[ParameterKeys.OccupancyModeOverrideKey]).Value = burnInChoices.Keys.Min();

            ((Parameter<int>)Parameters[ParameterKeys.OccupancyModeOverrideKey]).Min = burnInChoices.Keys.Min();

            ((Parameter<int>)Parameters[ParameterKeys.OccupancyModeOverrideKey]).Max = burnInChoices.Keys.Max();
        }

        /// <summary>
        ///     Copy constructor.
        /// </summary>
        /// <remarks>
        ///     Do not make this constructor public, instead use Clone().
        /// </remarks>
        /// <param name="model">Model to be copied.</param>
        protected ActiLumeWirelessGeneralViewModelData(ActiLumeWirelessGeneralViewModelData model) :
            base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // A new list, so later changes to either model's modes do not affect the other.
            AvailableModes = new List<int>(model.AvailableModes);

            ValidateModelDelegate = ActiLumeWirelessGeneralValidator.ValidateWirelessGeneralData;

            CorrectModelDelegate = ActiLumeWirelessGeneralValidator.Validate;

            // Builds new Parameter objects, so the clone does not share entries with the source.
            InitializeParameterDictionary();

            // Calls the base Copy rather than this class's override, so no change notification is
            // raised during construction; AvailableModes was already copied above.
            base.Copy(model);
        }

        #region Properties

        /// <summary>
        /// Replaced only by the constructors and Copy.
        /// </summary>
        public List<int> AvailableModes { get; private set; }

        #region Parameters

        /// <summary>
        /// Each accessor looks up its key on every call and casts the entry, so it returns whatever
        /// the current dictionary holds, including new entries after InitializeParameterDictionary
        /// runs again.
        /// </summary>
        public Parameter<int> Region
        {
            get
            {
                return (Parameter<int>)Parameters[ParameterKeys.RegionKey];
            }
        }

        public Parameter<int> Mode
        {
            get
            {
                return (Parameter<int>)Parameters[ParameterKeys.Mode];
            }
        }

        public Parameter<int> CalibratedSetpoint
        {
            get
            {
                return (Parameter<int>)Parameters[ParameterKeys.CalibratedSetpointKey];
            }
        }

        public Parameter<int> IrChannel
        {
            get
            {
                return (Parameter<int>)Parameters[ParameterKeys.IrChannelKey];
            }
        }

        public Parameter<bool> BurnIn
        {
            get
            {
                return (Parameter<bool>)Parameters[ParameterKeys.BurnInKey];
            }
        }

        public Parameter<int> SetpointCorrectionFactor
        {
            get
            {
                return (Parameter<int>)Parameters[ParameterKeys.SetpointCorrectionFactorKey];
            }
        }

        public Parameter<int> OccupancyModeOverride
        {
            get
            {
                return (Parameter<int>)Parameters[ParameterKeys.OccupancyModeOverrideKey];
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Goes through the protected copy constructor, giving new mode and parameter collections.
        /// </summary>
        public override object Clone()
        {
            return new ActiLumeWirelessGeneralViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // A null argument or any other model type yields null here and so false.
            var otherViewModel = other as ActiLumeWirelessGeneralViewModelData;
            if (otherViewModel == null)
            {
                return false;
            }

            var result = FeatureVersion == otherViewModel.FeatureVersion;

            // SequenceEqual is order-sensitive, so modes [1,2] and [2,1] count as different.
            result &= AvailableModes.SequenceEqual(otherViewModel.AvailableModes);

            if (compareEnable)
            {
                result &= HasEnabled == otherViewModel.HasEnabled;
            }

            if (compareConfiguration)
            {
                // Calibrated setpoint and region are left out of the comparison; every other
                // parameter must match.
                result &= ParametersAreEqualExcept(new List<string>
                {
                    ParameterKeys.CalibratedSetpointKey,
                    ParameterKeys.RegionKey
                }, otherViewModel);
            }

            return result;
        }

        public override void Copy(FeatureViewModel model)
        {
            // A null argument also ends up as null here and triggers the exception.
            var otherModel = model as ActiLumeWirelessGeneralViewModelData;
            if (otherModel == null)
            {
                throw new System.ArgumentException(FeatureGenericStrings.Validator_ViewModelWrongType);
            }

            // Copied before the base values so the list is in place when the notification below
            // fires.
            AvailableModes = new List<int>(otherModel.AvailableModes);
            
            base.Copy(otherModel);

            // Raised only after all values have been copied.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Compares only the mode lists, by count and then element by element in order; version and
        /// parameters are ignored.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            var varOther = other as ActiLumeWirelessGeneralViewModelData;

            if (varOther == null)
            {
                return false;
            }

            if (AvailableModes.Count != varOther.AvailableModes.Count)
            {
                return false;
            }

            for (int i = 0; i < AvailableModes.Count; i++)
            {
                if (AvailableModes[i] != varOther.AvailableModes[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sealed because the constructors call it, so derived classes cannot change what those
        /// constructors build. Every entry gets the same flag arguments; calibrated setpoint
        /// carries a lux unit and correction factor a percentage unit.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                { ParameterKeys.RegionKey, new Parameter<int>(ParameterKeys.RegionKey, Strings.LocalizedText085, true, (ulong)RwAttribute.ReadValue, false) },
                { ParameterKeys.Mode, new Parameter<int>(ParameterKeys.Mode, Strings.LocalizedText083, true, (ulong)RwAttribute.ReadValue, false) },
                { ParameterKeys.CalibratedSetpointKey, new Parameter<int>(ParameterKeys.CalibratedSetpointKey, Strings.LocalizedText081, true, (ulong)RwAttribute.ReadValue, false) {Unit = FeatureGenericStrings.ViewModel_Lux} },
                { ParameterKeys.IrChannelKey, new Parameter<int>(ParameterKeys.IrChannelKey, Strings.LocalizedText082, true, (ulong)RwAttribute.ReadValue, false) },
                { ParameterKeys.BurnInKey, new Parameter<bool>(ParameterKeys.BurnInKey, Strings.LocalizedText080, true, (ulong)RwAttribute.ReadValue, false) },
                { ParameterKeys.SetpointCorrectionFactorKey, new Parameter<int>(ParameterKeys.SetpointCorrectionFactorKey, Strings.LocalizedText086, true, (ulong)RwAttribute.ReadValue, false) {Unit = FeatureGenericStrings.ViewModel_Percentage} },
                { ParameterKeys.OccupancyModeOverrideKey, new Parameter<int>(ParameterKeys.OccupancyModeOverrideKey, Strings.LocalizedText084, true, (ulong)RwAttribute.ReadValue, false) },
            };
        }

        /// <summary>
        /// Only each Value is overwritten; the Min and Max set in the constructor stay as they
        /// were. A null deviceDefaults throws NullReferenceException at the first read.
        /// </summary>
        internal void ApplyDeviceSpecificDefaults(IActiLumeWirelessGeneralDeviceSpecificDefaults deviceDefaults)
        {
            Mode.Value = deviceDefaults.Mode;
            CalibratedSetpoint.Value = deviceDefaults.CalibratedSetpoint;
            IrChannel.Value = deviceDefaults.IrChannel;
            SetpointCorrectionFactor.Value = deviceDefaults.SetpointCorrectionFactor;
            OccupancyModeOverride.Value = deviceDefaults.OccupancyModeOverride;
            BurnIn.Value = deviceDefaults.BurnIn;
            Region.Value = deviceDefaults.Region;
        }

        /// <summary>
        /// Keys are fetched from the string table on each access, and the same getters are used
        /// both to build the dictionary and to look entries up.
        /// </summary>
        private static class ParameterKeys
        {
            public static string RegionKey => StringTable.Get(6207);
            public static string Mode => StringTable.Get(6196);
            public static string CalibratedSetpointKey => StringTable.Get(7115);
            public static string IrChannelKey => StringTable.Get(7132);
            public static string BurnInKey => StringTable.Get(7126);
            public static string SetpointCorrectionFactorKey => StringTable.Get(7151);
            public static string OccupancyModeOverrideKey => StringTable.Get(7158);
        }
    }
}
