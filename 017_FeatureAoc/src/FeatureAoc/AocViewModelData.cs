/*
 * Holds the editable state of the AOC feature: one AocValue parameter in milliamperes plus
 * enabling, default-mode, PWM and ALO settings. The constructors build the parameter dictionary
 * first, and every other member reads it or applies rules to it. Clone goes through a private copy
 * constructor, while Copy overwrites an existing instance and then raises a change notification.
 * SetEnablingAndDefaultMode stores both modes, then derives the enabled flag and the AocValue from
 * them. Validation and correction come from AocRules through delegates set in each constructor.
 */
using CommLayerInterface;
using FeatureGenerics.ViewModel;
using System.Collections.Generic;

using FeatureGenerics;
using System.Diagnostics.CodeAnalysis;
using NetworkLayout;
using FeatureGenerics.Validator;

namespace FeatureAoc
{
    public class AocViewModelData : FeatureViewModel
    {
        /// <summary>
        /// Enabled and After share Enable's value and Off shares Disabled's, so a comparison cannot
        /// tell these aliases apart.
        /// </summary>
        public enum AocEnablingMode
        {
            Enable = 0x00,
            ExternalRSet = 0x01,
            Disabled = 0x02,
            Enabled = Enable,
            Off = Disabled,
            After = Enable
        }

        public enum AocDefaultMode
        {
            MinimumValue = 0x00,
            FixedValue = 0x01,
            DefaultValue = 0x02,
            Temperature = 0x03,
            Current = 0x04,
            None = 0x05
        }

        private const int FIXED_PWM_PERIOD = 4000;

        public List<int> AocValues { get; set; } = new List<int>();
        public List<int> PwmWidthValues { get; set; } = new List<int>();

        /// <summary>
        /// Parameters must be built before SetParameterMetadata indexes into it. PwmWidth is
        /// calculated last, so the parameter limits and PwmPeriod are already set when this model
        /// is passed in.
        /// </summary>
        public AocViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.InitializeParameterDictionary();

            _enabled = ConstantLookup.ol(1) != 0;
            SetParameterMetadata();
            PwmWidth = AocUtility.CalculatePwmWidthValue(this);
            ShowNtcOnLedSetWarning = ConstantLookup.ol(1) != 0;

            // Setting the delegates
            ValidateModelDelegate = AocRules.ValidateViewModel;
            CorrectModelDelegate = AocRules.ProcessViewModel;
        }

        /// <summary>
        /// The clone shares the AocValues and PwmWidthValues list instances with the source, so
        /// edits to one list are seen through both models.
        /// </summary>
        private AocViewModelData(AocViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            this.InitializeParameterDictionary();

            EnablingMode = model.EnablingMode;
            DefaultMode = model.DefaultMode;
            AloValue = model.AloValue;
            AloEnabled = model.AloEnabled;
            NumberOfPoints = model.NumberOfPoints;
            PwmPeriod = model.PwmPeriod;
            // The width is recalculated from the source model only when its FeatureVersion equals
            // ConstantLookup.ol(10) and IsAocWrite is set. Otherwise the stored width is taken
            // over.
            PwmWidth = (model.FeatureVersion == ConstantLookup.ol(10) && model.IsAocWrite)
                ? AocUtility.CalculatePwmWidthValue(model)
                : model.PwmWidth;
            AocValues = model.AocValues;
            PwmWidthValues = model.PwmWidthValues;
            PwmEnabled = model.PwmEnabled;
            ShowNtcOnLedSetWarning = model.ShowNtcOnLedSetWarning;
            IsAocWrite = model.IsAocWrite;
            AloPwmEnabled = model.AloPwmEnabled;

            // Setting the delegates
            ValidateModelDelegate = AocRules.ValidateViewModel;
            CorrectModelDelegate = AocRules.ProcessViewModel;

            base.Copy(model);
        }

        /// <summary>
        /// Throws if the dictionary lacks the AocValue key or holds a non-int parameter under it.
        /// </summary>
        public Parameter<int> AocValue
        {
            get
            {
                Parameter<int> strengthPercentage;
                strengthPercentage = (Parameter<int>)Parameters[AocParameters.AocValue];
                return strengthPercentage;
            }
        }

        public bool ShowNtcOnLedSetWarning { get; set; }

        public AocEnablingMode EnablingMode { get; set; }

        public AocDefaultMode DefaultMode { get; set; }

        public int NumberOfPoints { get; set; }

        public int PwmWidth { get; set; }
        public int PwmPeriod { get; set; }
        public bool PwmEnabled { get; set; }

        public bool IsAocWrite { get; set; }
        public bool AloPwmEnabled { get; set; }
        public bool AloEnabled { get; set; }
        public int AloValue { get; set; }

        /// <summary>
        /// Returns a single entry headed by ReadableName. Its children are the enabled flag
        /// followed by each parameter's own serialized item, in the dictionary's enumeration order.
        /// </summary>
        public override List<SerializedFeatureItemData> Serialize()
        {
            var ret = new List<SerializedFeatureItemData>();
            var featureData = new SerializedFeatureItemData(ReadableName, "", "", null);

            featureData.ItemValues.Add(new SerializedFeatureItemData(FeatureGenericStrings.ViewModel_Enabled, FeatureEnabled.ToString(), "", null));

            foreach (var data in Parameters)
                featureData.ItemValues.Add(data.Value.Serialize());

            ret.Add(featureData);

            return ret;
        }
        public override object Clone()
        {
            var ret = new AocViewModelData(this);
            return ret;
        }

        /// <summary>
        /// A null or non-AOC model gives the ConstantLookup.ol(1) result. When compareEnable is set
        /// and both models are disabled, the ol(0) result is returned without comparing parameters.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable = false, bool compareConfiguration = true)
        {
            var otherModel = other as AocViewModelData;

            if (otherModel == null)
                return ConstantLookup.ol(1) != 0;
            if (compareEnable && !FeatureEnabled && !otherModel.FeatureEnabled)
                return ConstantLookup.ol(0) != 0;

            return base.EqualsWithParams(otherModel, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// A model that is not an AocViewModelData throws on the cast, and null throws on the first
        /// property read. EnablingMode and DefaultMode are not taken over here.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var aocViewModel = (AocViewModelData)model;

            ShowNtcOnLedSetWarning = aocViewModel.ShowNtcOnLedSetWarning;
            NumberOfPoints = aocViewModel.NumberOfPoints;
            PwmPeriod = aocViewModel.PwmPeriod;
            PwmWidth = aocViewModel.PwmWidth;
            AocValues = aocViewModel.AocValues;
            PwmWidthValues = aocViewModel.PwmWidthValues;
            PwmEnabled = aocViewModel.PwmEnabled;
            AloValue = aocViewModel.AloValue;
            AloEnabled = aocViewModel.AloEnabled;
            IsAocWrite = aocViewModel.IsAocWrite;
            AloPwmEnabled = aocViewModel.AloPwmEnabled;

            base.Copy(aocViewModel);

            // The event fires only after base.Copy, so listeners see the fully copied state.
            InvokeViewModelChanged(ConstantLookup.ol(1) != 0);
        }

        /// <summary>
        /// Only the two mode enums are compared. A null or non-AOC model, or a differing
        /// EnablingMode, gives the ConstantLookup.ol(1) result.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            var castedOther = other as AocViewModelData;

            if (castedOther == null)
                return ConstantLookup.ol(1) != 0;
            if (EnablingMode != castedOther.EnablingMode)
                return ConstantLookup.ol(1) != 0;

            return DefaultMode == castedOther.DefaultMode;
        }

        /// <summary>
        /// Sealed, so derived types cannot change what the constructors call. Each call replaces
        /// Parameters with a fresh dictionary holding only AocValue.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Dictionary<string, Parameter> parametersDictionary;
            parametersDictionary = new Dictionary<string, Parameter>();
            parametersDictionary.Add(AocParameters.AocValue, new Parameter<int>(AocParameters.AocValue, Strings.LocalizedTextFirst, ConstantLookup.ol(0) != 0, (ulong)ConstantLookup.ol(2), ConstantLookup.ol(1) != 0) { Unit = FeatureGenericStrings.ViewModel_MilliAmpere });
            Parameters = parametersDictionary;
        }

        /// <summary>
        /// DefaultMode must be assigned before ConfigureParametersFromEnableFeature, because that
        /// method chooses the new value from it.
        /// </summary>
        internal void SetEnablingAndDefaultMode(AocEnablingMode enablingMode, AocDefaultMode defaultMode)
        {
            EnablingMode = enablingMode;

            ConfigureEnableFeatureFromParameters();

            DefaultMode = defaultMode;

            ConfigureParametersFromEnableFeature();
        }

        private void ConfigureEnableFeatureFromParameters()
        {
            // HasEnabled is turned into 1 or 0 and compared with ConstantLookup.ol(1).
            _enabled = (HasEnabled ? 1 : 0) == ConstantLookup.ol(1);
        }

        /// <summary>
        /// Modes other than the two checked below keep the current value. For example, Temperature
        /// (3) is left unchanged unless ol(0) returns 3.
        /// </summary>
        private void ConfigureParametersFromEnableFeature()
        {
            int valueToSet = ((Parameter<int>)Parameters[AocParameters.AocValue]).Value;

            // MinimumValue is 0 and is tested first, so it wins over the ol(0) comparison below.
            if (this.DefaultMode == AocDefaultMode.MinimumValue)
            {
                valueToSet = ((Parameter<int>)Parameters[AocParameters.AocValue]).Min;
            }
            else if ((int)this.DefaultMode == ConstantLookup.ol(0))
            {
                valueToSet = ConstantLookup.ol(21);
            }

            ((Parameter<int>)Parameters[AocParameters.AocValue]).Value = valueToSet;
        }

        /// <summary>
        /// The initial value is set from the same lookup as Min, so the parameter starts at its
        /// lower limit.
        /// </summary>
        void SetParameterMetadata()
        {
            ((Parameter<int>)Parameters[AocParameters.AocValue]).Min = ConstantLookup.ol(22);
            ((Parameter<int>)Parameters[AocParameters.AocValue]).Max = ConstantLookup.ol(23);
            ((Parameter<int>)Parameters[AocParameters.AocValue]).Value = ConstantLookup.ol(22);
            PwmPeriod = ConstantLookup.ol(4);
        }
    }
}
