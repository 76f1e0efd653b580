/*
 * Holds the editable settings of a self-contained emergency feature: eight byte parameters stored
 * in the inherited Parameters dictionary under the string keys of SelfContainedParameters, plus
 * three local properties for manual selection and battery type. The public constructor builds the
 * dictionary, attaches the rule delegates from SelfContainedEmergencyRules and then applies ranges
 * and defaults. Clone goes through a private copy constructor that rebuilds the dictionary and
 * copies values instead of applying defaults. EqualsViewModelFromDevice compares against another
 * instance and treats battery capacity specially, and the battery-capacity helpers turn the stored
 * byte into display text through a table picked by the current battery type value.
 */
using FeatureGenerics.ViewModel;
using System.Collections.Generic;
using BatteryType = FeatureSelfContainedEmergency.SelfContainedEmergencyBatteryType;

namespace FeatureSelfContainedEmergency
{
    /// <summary>
    /// Each key is both the dictionary key and the name passed to the matching Parameter, so
    /// renaming one changes lookups and parameter names together; the interpolated strings have no
    /// holes and are plain constants.
    /// </summary>
    public static class SelfContainedParameters
    {
        public static string EmOutputPowerPct => $"EM_OUTPUT_POWER_PCT";
        public static string EmRegion => $"EM_REGION";
        public static string EmDurationTestAcceptTime => $"EM_DURATION_TEST_ACCEPT_TIME";
        public static string EmSelfTestMode => $"EM_SELF_TEST_MODE";
        public static string EmFunctionTestInterval => $"EM_FUNCTION_TEST_INTERVAL";
        public static string EmDurationTestInterval => $"EM_DURATION_TEST_INTERVAL";
        public static string EmBatteryCapacity => $"EM_BATTERY_CAPACITY";
        public static string EmBatteryType => $"EM_BATTERY_TYPE";
    }

    public class SelfContainedEmergencyViewModelData : FeatureGenerics.ViewModel.FeatureViewModel
    {
        /// <summary>
        /// InitializeParameterDictionary has to run before SetParameterDefaults, because the
        /// defaults step and every typed parameter property index Parameters and would fail on an
        /// empty or missing dictionary.
        /// </summary>
        public SelfContainedEmergencyViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) 
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();

            ValidateModelDelegate = new FeatureGenerics.Validator.ViewModelValidator.ValidateModel(SelfContainedEmergencyRules.ApplyEmergencyRules);
            CorrectModelDelegate = new FeatureGenerics.Validator.ViewModelValidator.CorrectModel(SelfContainedEmergencyRules.ValidateViewModel);
            SetParameterDefaults();
        }

        /// <summary>
        /// Used only by Clone; it rebuilds a fresh dictionary so the clone does not share the
        /// source's dictionary object, and it skips SetParameterDefaults because the values come
        /// from the source.
        /// </summary>
        private SelfContainedEmergencyViewModelData(SelfContainedEmergencyViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();

            // The base Copy is called rather than this class's override, so the three local
            // properties are assigned by hand below and no change notification is raised while the
            // clone is being built.
            base.Copy(model);
            EnableManualSelection = model.EnableManualSelection;
            BatteryTypeProperty = model.BatteryTypeProperty;
            BatteryTypeConfigurableProperty = model.BatteryTypeConfigurableProperty;

            ValidateModelDelegate = new FeatureGenerics.Validator.ViewModelValidator.ValidateModel(SelfContainedEmergencyRules.ApplyEmergencyRules);
            CorrectModelDelegate = new FeatureGenerics.Validator.ViewModelValidator.CorrectModel(SelfContainedEmergencyRules.ValidateViewModel);
        }

        public bool EnableManualSelection { get; set; }  // 手动选择激活

        /// <summary>
        /// Kept apart from the EmBatteryType parameter and checked only by the configuration branch
        /// of EqualsViewModelFromDevice.
        /// </summary>
        public byte BatteryTypeProperty { get; set; }

        public bool BatteryTypeConfigurableProperty { get; set; }  // battery_type配置状态的property

        /// <summary>
        /// These bytes are the starting values and fixed-mode values for the test intervals; the
        /// two defaults fall inside the ranges set in SetParameterDefaults (52 within 0 to 120, 7
        /// within 0 to 60).
        /// </summary>
        private const byte DURATION_TEST_INTERVAL_DEFAULT = 52;
        private const byte DURATION_TEST_INTERVAL_FIXED_MODE = 24;
        /// <summary>
        /// The leading zero makes no difference, since C# has no octal literals: this is decimal 7.
        /// </summary>
        private const byte FUNCTION_TEST_INTERVAL_DEFAULT = 07;
        private const byte FUNCTION_TEST_INTERVAL_FIXED_MODE = 28;
        private const byte DURATION_TEST_ACCEPTANCE_TIME_AUSTRALIA_DEFAULT = 90;

        /// <summary>
        /// Read-only access to the fixed-mode constants; nothing in this class writes them into a
        /// parameter.
        /// </summary>
        public byte DurationTestIntervalFixedMode { get => DURATION_TEST_INTERVAL_FIXED_MODE; }
        public byte FunctionTestIntervalFixedMode { get => FUNCTION_TEST_INTERVAL_FIXED_MODE; }
        public byte DurationTestAustraliaDefault { get => DURATION_TEST_ACCEPTANCE_TIME_AUSTRALIA_DEFAULT; }

        /// <summary>
        /// Each access looks the parameter up again and casts it, so a missing key throws
        /// KeyNotFoundException and a non-byte entry throws InvalidCastException;
        /// InitializeParameterDictionary creates all eight as Parameter&lt;byte&gt;.
        /// </summary>
        public Parameter<byte> EmOutputPowerPct => (Parameter<byte>)Parameters[SelfContainedParameters.EmOutputPowerPct];
        public Parameter<byte> EmRegion => (Parameter<byte>)Parameters[SelfContainedParameters.EmRegion];
        public Parameter<byte> EmDurationTestAcceptTime => (Parameter<byte>)Parameters[SelfContainedParameters.EmDurationTestAcceptTime];
        public Parameter<byte> EmSelfTestMode => (Parameter<byte>)Parameters[SelfContainedParameters.EmSelfTestMode];
        public Parameter<byte> EmFunctionTestInterval => (Parameter<byte>)Parameters[SelfContainedParameters.EmFunctionTestInterval];
        public Parameter<byte> EmDurationTestInterval => (Parameter<byte>)Parameters[SelfContainedParameters.EmDurationTestInterval];
        public Parameter<byte> EmBatteryType => (Parameter<byte>)Parameters[SelfContainedParameters.EmBatteryType];
        public Parameter<byte> EmBatteryCapacity => (Parameter<byte>)Parameters[SelfContainedParameters.EmBatteryCapacity];

        public override object Clone()
        {
            return new SelfContainedEmergencyViewModelData(this);
        }

        /// <summary>
        /// Results are combined with &amp;= so every check runs and any single mismatch makes the
        /// result false; an argument of any other view-model type returns false at once.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            SelfContainedEmergencyViewModelData otherFeatureViewModel = other as SelfContainedEmergencyViewModelData;
            if (otherFeatureViewModel == null)
            {
                return false;
            }

            bool retVal = true;
            retVal &= FeatureVersion == otherFeatureViewModel.FeatureVersion;
            // The count is read from other, not the cast variable, but both refer to the same
            // object.
            retVal &= Parameters.Count == other.Parameters.Count;
            retVal &= HasEnabled == otherFeatureViewModel.HasEnabled;
            if (compareEnable)
            {
                retVal &= FeatureEnabled == otherFeatureViewModel.FeatureEnabled;
            }
            if (compareConfiguration)
            {
                retVal &= BatteryTypeProperty == otherFeatureViewModel.BatteryTypeProperty;
                retVal &= BatteryTypeConfigurableProperty == otherFeatureViewModel.BatteryTypeConfigurableProperty;
                // Battery capacity is left out of the general parameter comparison and handled
                // below.
                retVal &= ParametersAreEqualExcept(new List<string>() { SelfContainedParameters.EmBatteryCapacity }, otherFeatureViewModel);
                // Only this instance's flag is checked. Example: with EnableManualSelection true,
                // capacity 3 against 5 makes the result false; with the flag false the same
                // difference is ignored.
                if (EnableManualSelection)
                {
                    if (EmBatteryCapacity.Value != otherFeatureViewModel.EmBatteryCapacity.Value)
                    {
                        retVal &= EmBatteryCapacity.Value == otherFeatureViewModel.EmBatteryCapacity.Value;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when model is a FeatureViewModel of
        /// another type, after base.Copy has already run.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            SelfContainedEmergencyViewModelData selfContainedEmergencyViewModelData = (SelfContainedEmergencyViewModelData)model;
            EnableManualSelection = selfContainedEmergencyViewModelData.EnableManualSelection;
            BatteryTypeConfigurableProperty = selfContainedEmergencyViewModelData.BatteryTypeConfigurableProperty;
            BatteryTypeProperty = selfContainedEmergencyViewModelData.BatteryTypeProperty;
            // Change notification is raised after the base parameters and the three local
            // properties are copied, so handlers see the new EnableManualSelection and
            // battery-type flags.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Sealed so that no derived class can replace it, since both constructors call it. It
        /// replaces the whole dictionary, so calling it again discards current values. Every entry
        /// is built with the same constructor arguments; only output power and acceptance time get
        /// a unit.
        /// </summary>
        public sealed override void InitializeParameterDictionary()  // 初始化
        {
            Parameters = new Dictionary<string, Parameter>
            {
                { SelfContainedParameters.EmOutputPowerPct, new Parameter<byte>(SelfContainedParameters.EmOutputPowerPct, "", true, 0x0F, false) { Unit = FeatureGenerics.FeatureGenericStrings.ViewModel_Percentage } },  // EM_OUTPUT_POWER_PCT
                { SelfContainedParameters.EmRegion, new Parameter<byte>(SelfContainedParameters.EmRegion, "", true, 0x0F, false) },  // EM_REGION
                { SelfContainedParameters.EmDurationTestAcceptTime, new Parameter<byte>(SelfContainedParameters.EmDurationTestAcceptTime, "", true, 0x0F, false) { Unit = FeatureGenerics.FeatureGenericStrings.ViewModel_Minutes } },  // EM_DURATION_TEST_ACCEPT_TIME
                { SelfContainedParameters.EmSelfTestMode, new Parameter<byte>(SelfContainedParameters.EmSelfTestMode, "", true, 0x0F, false) },  // "EM_SELF_TEST_MODE"
                { SelfContainedParameters.EmFunctionTestInterval, new Parameter<byte>(SelfContainedParameters.EmFunctionTestInterval, "", true, 0x0F, false) },  // EM_FUNCTION_TEST_INTERVAL
                { SelfContainedParameters.EmDurationTestInterval, new Parameter<byte>(SelfContainedParameters.EmDurationTestInterval, "", true, 0x0F, false) },  // EM_DURATION_TEST_INTERVAL
                { SelfContainedParameters.EmBatteryCapacity, new Parameter<byte>(SelfContainedParameters.EmBatteryCapacity, "", true, 0x0F, false) },   //  EM_BATTERY_CAPACITY
                { SelfContainedParameters.EmBatteryType, new Parameter<byte>(SelfContainedParameters.EmBatteryType, "", true, 0x0F, false)}  // EM_BATTERY_TYPE
            };
        }

        /// <summary>
        /// Sets the range and starting value of each parameter: output power 0 to 100 (100), region
        /// 0 to 2 (0), acceptance time 0 to 180 (90), self-test mode 0 to 2 (0), function interval
        /// 0 to 60 (7), duration interval 0 to 120 (52), battery type 0 to 3 (0), battery capacity
        /// 0 to 61 (0). The copy constructor does not call it.
        /// </summary>
        private void SetParameterDefaults()
        {
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmOutputPowerPct]).Min = 0;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmOutputPowerPct]).Max = 100;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmOutputPowerPct]).Value = 100;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmRegion]).Min = 0;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmRegion]).Max = 2;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmRegion]).Value = 0;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmDurationTestAcceptTime]).Min = 0;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmDurationTestAcceptTime]).Max = 180;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmDurationTestAcceptTime]).Value = DURATION_TEST_ACCEPTANCE_TIME_AUSTRALIA_DEFAULT;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmSelfTestMode]).Min = 0;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmSelfTestMode]).Max = 2;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmSelfTestMode]).Value = 0;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmFunctionTestInterval]).Min = 0;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmFunctionTestInterval]).Max = 60;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmFunctionTestInterval]).Value = FUNCTION_TEST_INTERVAL_DEFAULT;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmDurationTestInterval]).Min = 0;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmDurationTestInterval]).Max = 120;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmDurationTestInterval]).Value = DURATION_TEST_INTERVAL_DEFAULT;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmBatteryType]).Min = 0;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmBatteryType]).Max = 3;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmBatteryType]).Value = 0;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmBatteryCapacity]).Min = 0;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmBatteryCapacity]).Max = 61;
            ((Parameter<byte>)Parameters[SelfContainedParameters.EmBatteryCapacity]).Value = 0;
            // Because this starts true, a new instance includes battery capacity when
            // EqualsViewModelFromDevice compares configuration.
            EnableManualSelection = true;
        }

        /// <summary>
        /// When the stored capacity is not a key in the table for the current battery type, the
        /// entry for key 0 is returned instead; that fallback throws if the table has no key 0.
        /// </summary>
        public string GetBatteryCapacity()
        {
            Dictionary<byte, string> batteryCapacityOptions = GetBatteryCapacityOptions();
            if (!batteryCapacityOptions.ContainsKey(EmBatteryCapacity.Value))
            {
                return batteryCapacityOptions[0];
            }
            return batteryCapacityOptions[EmBatteryCapacity.Value];
        }

        /// <summary>
        /// 获取电池容量值(设备是byte存储容量值，GUI是string转换的容量值)
        /// </summary>
        public Dictionary<byte, string> GetBatteryCapacityOptions()
        {
            Dictionary<byte, string> options;
            // The byte is cast straight to the enum, so a value that matches no listed case
            // reaches the default branch.
            BatteryType batteryType = (BatteryType)EmBatteryType.Value;
            switch (batteryType)
            {
                // The default label shares this branch, so any battery type other than Nmc or Lfp
                // uses the Nimh table.
                case BatteryType.Nimh:
                default:
                    options = SelfContainedEmergencyViewModelDefaults.BatteryCapacityForNimhDefaults;
                    break;
                case BatteryType.Nmc:
                    options = SelfContainedEmergencyViewModelDefaults.BatteryCapacityForNmcDefaults;
                    break;
                case BatteryType.Lfp:
                    options = SelfContainedEmergencyViewModelDefaults.BatteryCapacityForLfpDefaults;
                    break;
            }
            return options;
        }
    }
}
