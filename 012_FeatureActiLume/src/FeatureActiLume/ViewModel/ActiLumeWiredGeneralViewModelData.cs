/*
 * Holds the editable settings of one wired general feature as fourteen typed parameters in the
 * base Parameters dictionary, each keyed by a ParameterKeys string. The public constructor checks
 * the mode list, sets the validator delegates, builds the dictionary and then gives each of the
 * ten integer parameters a Min and Max taken from default tables or from the mode list. Every
 * typed property reads back one dictionary entry by key and casts it, so keys and entry types must
 * match InitializeParameterDictionary. Clone, Copy and the equality methods all treat
 * AvailableModes as part of the model's state alongside the parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using FeatureActiLume.ViewModelDefaults;
using FeatureGenerics.Validator;

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// Ten parameters are Parameter&lt;int&gt; and four are Parameter&lt;bool&gt;; the bool ones
    /// get no bounds in the constructor.
    /// </summary>
    public class ActiLumeWiredGeneralViewModelData : FeatureViewModel
    {
        #region Parameter Names

        /// <summary>
        /// Each string here is both a dictionary key and the name handed to the Parameter
        /// constructor. Lookups go by the returned text, so the property names (all ending in 2
        /// except Mode) can differ from it, but two properties must never return the same text.
        /// </summary>
        private static class ParameterKeys
        {
            public static string Configuration2
            {
                get { return "Configuration"; }
            }

            public static string Mode
            {
                get { return "Mode"; }
            }

            public static string IrChannel2
            {
                get { return "IrChannel"; }
            }

            public static string Region2
            {
                get { return "Region"; }
            }

            public static string OccupancySharing2
            {
                get { return "OccupancySharing"; }
            }

            public static string LocalDaylightSensing2
            {
                get { return "LocalDaylightSensing"; }
            }

            public static string LocalPresenceSensing2
            {
                get { return "LocalPresenceSensing"; }
            }

            public static string PresenceSensorSensitivity2
            {
                get { return "PresenceSensorSensitivity"; }
            }

            public static string CalibratedSetpoint2
            {
                get { return "CalibratedSetpoint"; }
            }

            public static string NightModeHoldTime2
            {
                get { return "NightModeHoldTime"; }
            }

            public static string NightModeBackgroundLevel2
            {
                get { return "NightModeBackgroundLevel"; }
            }

            public static string NightModeProlongTime2
            {
                get { return "NightModeProlongTime"; }
            }

            public static string SendHvacMessages2
            {
                get { return "SendHvacMessages"; }
            }

            public static string DaliOccupancyReporting2
            {
                get { return "DaliOccupancyReporting"; }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Checks run in a fixed order: store the mode list, reject it if null or empty, set
        /// delegates, build the dictionary, then assign bounds.
        /// </summary>
        public ActiLumeWiredGeneralViewModelData(string featureId, String readableName, List<int> availableModes, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // EqualsViewModelFromDevice compares HasEnabled when compareEnable is true, so this
            // starting value takes part in that comparison.
            HasEnabled = false;

            // The caller's list is kept by reference, unlike in the copy constructor and Copy.
            // Later edits by the caller show in AvailableModes and in the equality checks, but not
            // in the Mode bounds, which are computed once below.
            AvailableModes = availableModes;
            // This check must come before the bounds, because Enumerable.Min and Max throw
            // InvalidOperationException on an empty sequence.
            if (AvailableModes == null || (!AvailableModes.Any()))
                throw new ArgumentNullException("Parameter 'availableModes' cannot have a Null value");

            // The delegates are only stored here; nothing in this class calls them.
            ValidateModelDelegate = ActiLumeWiredGeneralValidator.ValidateWiredGeneralData;
            CorrectModelDelegate = ActiLumeWiredGeneralValidator.Validate;
            // The bound assignments that follow index Parameters by key, so the dictionary must
            // exist first. Mode's range comes from the mode list: for availableModes {1, 3, 7} it
            // is Min 1, Max 7, and the range alone does not rule out 2. CalibratedSetpoint uses
            // two fixed default values; the other integer ranges use the smallest and largest key
            // of a default table.
            InitializeParameterDictionary();

            ((Parameter<int>)Parameters[ParameterKeys.Configuration2]).Min = ActiLumeWiredGeneralViewModelDefaults.Configurations.Keys.Min();
            ((Parameter<int>)Parameters[ParameterKeys.Configuration2]).Max = ActiLumeWiredGeneralViewModelDefaults.Configurations.Keys.Max();
            ((Parameter<int>)Parameters[ParameterKeys.Mode]).Min = AvailableModes.Min();
            ((Parameter<int>)Parameters[ParameterKeys.Mode]).Max = AvailableModes.Max();
            ((Parameter<int>)Parameters[ParameterKeys.IrChannel2]).Min = ActiLumeWiredGeneralViewModelDefaults.IrChannels.Keys.Min();
            ((Parameter<int>)Parameters[ParameterKeys.IrChannel2]).Max = ActiLumeWiredGeneralViewModelDefaults.IrChannels.Keys.Max();
            ((Parameter<int>)Parameters[ParameterKeys.Region2]).Min = ActiLumeWiredGeneralViewModelDefaults.Regions.Keys.Min();
            ((Parameter<int>)Parameters[ParameterKeys.Region2]).Max = ActiLumeWiredGeneralViewModelDefaults.Regions.Keys.Max();
            ((Parameter<int>)Parameters[ParameterKeys.OccupancySharing2]).Min = ActiLumeWiredGeneralViewModelDefaults.OccupancyModes.Keys.Min();
            ((Parameter<int>)Parameters[ParameterKeys.OccupancySharing2]).Max = ActiLumeWiredGeneralViewModelDefaults.OccupancyModes.Keys.Max();
            ((Parameter<int>)Parameters[ParameterKeys.PresenceSensorSensitivity2]).Min = ActiLumeWiredGeneralViewModelDefaults.PresenceSensorSensitivityValues.Keys.Min();
            ((Parameter<int>)Parameters[ParameterKeys.PresenceSensorSensitivity2]).Max = ActiLumeWiredGeneralViewModelDefaults.PresenceSensorSensitivityValues.Keys.Max();
            ((Parameter<int>)Parameters[ParameterKeys.CalibratedSetpoint2]).Min = ActiLumeWiredGeneralViewModelDefaults.MinCalibratedSetpoint;
            ((Parameter<int>)Parameters[ParameterKeys.CalibratedSetpoint2]).Max = ActiLumeWiredGeneralViewModelDefaults.MaxCalibratedSetpoint;
            ((Parameter<int>)Parameters[ParameterKeys.NightModeHoldTime2]).Min = ActiLumeWiredGeneralViewModelDefaults.NightModeHoldTimes.Keys.Min();
            ((Parameter<int>)Parameters[ParameterKeys.NightModeHoldTime2]).Max = ActiLumeWiredGeneralViewModelDefaults.NightModeHoldTimes.Keys.Max();
            ((Parameter<int>)Parameters[ParameterKeys.NightModeBackgroundLevel2]).Min = ActiLumeWiredGeneralViewModelDefaults.NightModeBackgroundLevels.Keys.Min();
            ((Parameter<int>)Parameters[ParameterKeys.NightModeBackgroundLevel2]).Max = ActiLumeWiredGeneralViewModelDefaults.NightModeBackgroundLevels.Keys.Max();
            ((Parameter<int>)Parameters[ParameterKeys.NightModeProlongTime2]).Min = ActiLumeWiredGeneralViewModelDefaults.NightModeProlongTimes.Keys.Min();
            ((Parameter<int>)Parameters[ParameterKeys.NightModeProlongTime2]).Max = ActiLumeWiredGeneralViewModelDefaults.NightModeProlongTimes.Keys.Max();
        }
        
        /// <summary>
        /// Used by Clone. It builds a fresh dictionary and then lets base.Copy bring over the
        /// source's state. It assigns no Min or Max itself.
        /// </summary>
        protected ActiLumeWiredGeneralViewModelData(ActiLumeWiredGeneralViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // A new list, so changes to the clone's modes never reach the source and the reverse.
            this.AvailableModes = new List<int>(model.AvailableModes);

            ValidateModelDelegate = ActiLumeWiredGeneralValidator.ValidateWiredGeneralData;
            CorrectModelDelegate = ActiLumeWiredGeneralValidator.Validate;

            InitializeParameterDictionary();

            // Runs only after AvailableModes, the delegates and the dictionary are set, so the base
            // copy sees a fully prepared target.
            base.Copy(model);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Modes
        /// </summary>        
        public List<int> AvailableModes { get; private set; }

        /// <summary>
        /// Configuration
        /// </summary>
        public Parameter<int> Configuration
        {
            // The cast throws InvalidCastException if the entry under this key is not a
            // Parameter<int>. This holds for every property below: its type must match what
            // InitializeParameterDictionary stores.
            get { return (Parameter<int>)Parameters[ParameterKeys.Configuration2]; }
        }

        /// <summary>
        /// Mode
        /// </summary>
        public Parameter<int> Mode
        {
            get { return (Parameter<int>)Parameters[ParameterKeys.Mode]; }
        }

        /// <summary>
        /// IR Channel
        /// </summary>
        public Parameter<int> IrChannel
        {
            get { return (Parameter<int>)Parameters[ParameterKeys.IrChannel2]; }
        }

        /// <summary>
        /// Region
        /// </summary>
        public Parameter<int> Region
        {
            get { return (Parameter<int>)Parameters[ParameterKeys.Region2]; }
        }

        /// <summary>
        /// Occupancy Sharing
        /// </summary>
        public Parameter<int> OccupancySharing
        {
            get { return (Parameter<int>)Parameters[ParameterKeys.OccupancySharing2]; }
        }
        
        /// <summary>
        /// Local Daylight Sensing
        /// </summary>
        public Parameter<bool> LocalDaylightSensing
        {
            // Reads a Parameter<bool>, one of the four boolean entries.
            get { return (Parameter<bool>)Parameters[ParameterKeys.LocalDaylightSensing2]; }
        }

        /// <summary>
        /// Local Presence Sensing
        /// </summary>
        public Parameter<bool> LocalPresenceSensing
        {
            get { return (Parameter<bool>)Parameters[ParameterKeys.LocalPresenceSensing2]; }
        }

        /// <summary>
        /// Presence Sensor Sensitivity
        /// </summary>
        public Parameter<int> PresenceSensorSensitivity
        {
            get { return (Parameter<int>)Parameters[ParameterKeys.PresenceSensorSensitivity2]; }
        }

        /// <summary>
        /// Calibrated Setpoint [lux]
        /// </summary>
        public Parameter<int> CalibratedSetpoint
        {
            // The entry for this key is the one EqualsViewModelFromDevice leaves out of its
            // configuration comparison.
            get { return (Parameter<int>)Parameters[ParameterKeys.CalibratedSetpoint2]; }
        }

        /// <summary>
        /// Night Mode Hold Time [m]
        /// </summary>
        public Parameter<int> NightModeHoldTime
        {
            get { return (Parameter<int>)Parameters[ParameterKeys.NightModeHoldTime2]; }
        }

        /// <summary>
        /// Night Mode Background Level [%]
        /// </summary>
        public Parameter<int> NightModeBackgroundLevel
        {
            get { return (Parameter<int>)Parameters[ParameterKeys.NightModeBackgroundLevel2]; }
        }

        /// <summary>
        /// Night Mode Prolong Time [m]
        /// </summary>
        public Parameter<int> NightModeProlongTime
        {
            get { return (Parameter<int>)Parameters[ParameterKeys.NightModeProlongTime2]; }
        }

        /// <summary>
        /// Send Hvac Messages
        /// </summary>
        public Parameter<bool> SendHvacMessages
        {
            get { return (Parameter<bool>)Parameters[ParameterKeys.SendHvacMessages2]; }
        }

        /// <summary>
        /// DALI Occupancy Reporting
        /// </summary>
        public Parameter<bool> DaliOccupancyReporting
        {
            // The last of the fourteen typed views; ApplyDeviceDefaults writes through the same
            // properties.
            get { return (Parameter<bool>)Parameters[ParameterKeys.DaliOccupancyReporting2]; }
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// The result is a separate instance with its own AvailableModes list; parameter state
        /// arrives through base.Copy in the copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new ActiLumeWiredGeneralViewModelData(this);
        }

        /// <summary>
        /// Returns false at once when other is null or of another type. Otherwise it starts from
        /// FeatureVersion equality and ANDs in each enabled check.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var otherGeneralData = other as ActiLumeWiredGeneralViewModelData;

            if (otherGeneralData == null) return false;

            var allParametersAreEqual = FeatureVersion == otherGeneralData.FeatureVersion;

            // The &= operator does not short-circuit, so every enabled comparison runs even after
            // a mismatch.
            if (compareEnable)
                allParametersAreEqual &= HasEnabled == otherGeneralData.HasEnabled;
            // Always compared, whatever the flags. It is order-sensitive: {1, 2} and {2, 1} count
            // as different.
            allParametersAreEqual &= AvailableModes.SequenceEqual(otherGeneralData.AvailableModes);
            // CalibratedSetpoint is left out, so two models that differ only in that value compare
            // equal here.
            if (compareConfiguration)
                allParametersAreEqual &= ParametersAreEqualExcept(new List<string> {ParameterKeys.CalibratedSetpoint2}, otherGeneralData);

            return allParametersAreEqual;
        }
        
        /// <summary>
        /// Brings another model's state into this instance and then raises the change notification.
        /// A null or differently typed argument throws ArgumentException before anything is
        /// changed.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var copyModel = model as ActiLumeWiredGeneralViewModelData;

            if (copyModel == null) throw new ArgumentException("Model type missmatch");
            
            // Copied before base.Copy, so AvailableModes is already current when the base copy and
            // the change notification run; a new list keeps the two models from sharing it.
            this.AvailableModes = new List<int>( copyModel.AvailableModes);

            // PERFORM BASE COPY
            base.Copy(copyModel);
            
            // INVOKE VIEW MODEL CHANGED
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// A null or differently typed argument leaves otherModel null. The lifted comparison Count
        /// == null is then false, and &amp;&amp; stops before any indexing. Example: {1, 2, 3}
        /// against {1, 2, 4} has equal counts, index 2 differs, Any is true, so the result is
        /// false.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            var otherModel = other as ActiLumeWiredGeneralViewModelData;

            return (AvailableModes.Count == otherModel?.AvailableModes.Count) &&
                   AvailableModes.Where((t, i) => t != otherModel.AvailableModes[i]).Any() == false;
        }

        /// <summary>
        /// Because the override is sealed, a derived class cannot change which entries both
        /// constructors get. Each call replaces the whole dictionary with new Parameter objects, so
        /// earlier values and the bounds set in the constructor are dropped.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Every entry uses the same format flags. CalibratedSetpoint carries a lux unit, the
            // two night mode times a minutes unit, and the background level a percentage unit.
            Parameters = new Dictionary<string, Parameter>()
            {
                { ParameterKeys.Configuration2, new Parameter<int>(ParameterKeys.Configuration2, Strings.LocalizedText040, true, (ulong)FormatType.IntegerDecimalHex, false) },
                { ParameterKeys.Mode, new Parameter<int>(ParameterKeys.Mode, Strings.LocalizedText083, true, (ulong)FormatType.IntegerDecimalHex, false) },
                { ParameterKeys.IrChannel2, new Parameter<int>(ParameterKeys.IrChannel2, Strings.LocalizedText042, true, (ulong)FormatType.IntegerDecimalHex, false) },
                { ParameterKeys.Region2, new Parameter<int>(ParameterKeys.Region2, Strings.LocalizedText051, true, (ulong)FormatType.IntegerDecimalHex, false) },
                { ParameterKeys.OccupancySharing2, new Parameter<int>(ParameterKeys.OccupancySharing2, Strings.LocalizedText049, true, (ulong)FormatType.IntegerDecimalHex, false) },
                { ParameterKeys.LocalDaylightSensing2, new Parameter<bool>(ParameterKeys.LocalDaylightSensing2, Strings.LocalizedText043, true, (ulong)FormatType.IntegerDecimalHex, false) },
                { ParameterKeys.LocalPresenceSensing2, new Parameter<bool>(ParameterKeys.LocalPresenceSensing2, Strings.LocalizedText044, true, (ulong)FormatType.IntegerDecimalHex, false) },
                { ParameterKeys.PresenceSensorSensitivity2, new Parameter<int>(ParameterKeys.PresenceSensorSensitivity2, Strings.LocalizedText050, true, (ulong)FormatType.IntegerDecimalHex, false) },
                { ParameterKeys.CalibratedSetpoint2, new Parameter<int>(ParameterKeys.CalibratedSetpoint2, Strings.LocalizedText039, true, (ulong)FormatType.IntegerDecimalHex, false) { Unit = FeatureGenericStrings.ViewModel_Lux } },
                { ParameterKeys.NightModeHoldTime2, new Parameter<int>(ParameterKeys.NightModeHoldTime2, Strings.LocalizedText047, true, (ulong)FormatType.IntegerDecimalHex, false) { Unit = FeatureGenericStrings.ViewModel_Minutes } },
                { ParameterKeys.NightModeBackgroundLevel2, new Parameter<int>(ParameterKeys.NightModeBackgroundLevel2, Strings.LocalizedText046, true, (ulong)FormatType.IntegerDecimalHex, false) { Unit = FeatureGenericStrings.ViewModel_Percentage } },
                { ParameterKeys.NightModeProlongTime2, new Parameter<int>(ParameterKeys.NightModeProlongTime2, Strings.LocalizedText048, true, (ulong)FormatType.IntegerDecimalHex, false) { Unit = FeatureGenericStrings.ViewModel_Minutes } },
                { ParameterKeys.SendHvacMessages2, new Parameter<bool>(ParameterKeys.SendHvacMessages2, Strings.LocalizedText052, true, (ulong)FormatType.IntegerDecimalHex, false) },
                { ParameterKeys.DaliOccupancyReporting2, new Parameter<bool>(ParameterKeys.DaliOccupancyReporting2, Strings.LocalizedText041, true, (ulong)FormatType.IntegerDecimalHex, false) }
            };
        }

        /// <summary>
        /// Writes all fourteen values from the device defaults through the typed properties. It
        /// leaves AvailableModes and the Min/Max bounds alone, and nothing here checks a default
        /// Mode against AvailableModes.
        /// </summary>
        internal void ApplyDeviceDefaults(ViewModelDefaults.DeviceSpecificDefaults.IActiLumeWiredGeneralDeviceSpecificDefaults deviceDefaults)
        {
            Configuration.Value = deviceDefaults.Configuration;
            Mode.Value = deviceDefaults.Mode;
            IrChannel.Value = deviceDefaults.IrChannel;
            Region.Value = deviceDefaults.Region;
            OccupancySharing.Value = deviceDefaults.OccupancySharing;
            LocalDaylightSensing.Value = deviceDefaults.LocalDaylightSensing;
            LocalPresenceSensing.Value = deviceDefaults.LocalPresenceSensing;
            PresenceSensorSensitivity.Value = deviceDefaults.PresenceSensorSensitivity;
            CalibratedSetpoint.Value = deviceDefaults.CalibratedSetpoint;
            NightModeHoldTime.Value = deviceDefaults.NightModeHoldTime;
            NightModeBackgroundLevel.Value = deviceDefaults.NightModeBackgroundLevel;
            NightModeProlongTime.Value = deviceDefaults.NightModeProlongTime;
            SendHvacMessages.Value = deviceDefaults.SendHvacMessages;
            // No change notification is raised here, unlike in Copy.
            DaliOccupancyReporting.Value = deviceDefaults.DaliOccupancyReporting;

        }
        #endregion
    }
}
