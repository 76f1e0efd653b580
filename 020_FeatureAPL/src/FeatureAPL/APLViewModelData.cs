/*
 * Holds the APL feature state: one integer APLValue parameter with a fixed default range, the list
 * of allowed values used for clamping, and a separately stored AplValue. It also provides cloning,
 * serialization and comparison hooks for the generic feature framework. Validation and
 * write-correction go through APLViewModelValidator delegates, which every constructor sets.
 */
using System.Collections.Generic;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureAPL
{
    public class APLViewModelData : FeatureViewModel
    {
        public enum APLEnablingMode
        {
            Enable = 0,
            ExternalRSet = 1
        }

        public enum APLDefaultMode
        {
            MinimumValue = 0,
            FixedValue = 1,
            DefaultValue = 2,
        }

        /// <summary>
        /// APLUtility clamps AplValue to the smallest and largest entries of this list, so it must
        /// be filled before that calculation runs.
        /// </summary>
        public List<int> APLValues { get; set; } = new List<int>();

        /// <summary>
        /// Reads through the Parameters dictionary on each access, so it always reflects the
        /// dictionary currently assigned, including after InitializeParameterDictionary replaces
        /// it.
        /// </summary>
        public Parameter<int> APLValue { get { return (Parameter<int>)Parameters[APLParameters.APLValue]; } }

        public APLDefaultMode DefaultMode { get; set; }

        public bool IsAPLWrite { get; set; }

        /// <summary>
        /// Kept apart from the APLValue parameter. A value of zero or less makes APLUtility fall
        /// back to the parameter value.
        /// </summary>
        public int AplValue { get; set; }

        public APLViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
                                : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Must run before SetAPLValueParameterAttributes, which indexes the APLValue entry and
            // would throw KeyNotFoundException if the dictionary lacked it.
            InitializeParameterDictionary();

            _enabled = true;

            SetAPLValueParameterAttributes();

            ValidateModelDelegate = APLViewModelValidator.ValidateAplViewModel;
            CorrectModelDelegate = APLViewModelValidator.ValidateAplModelForWrite;
        }

        /// <summary>
        /// Used by Clone. Builds a fresh parameter dictionary and then lets base.Copy bring over
        /// the source's shared state.
        /// </summary>
        private APLViewModelData(APLViewModelData model):
                                                    base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();

            DefaultMode = model.DefaultMode;
            AplValue = model.AplValue;
            // Assigns the same list instance, so the clone and the source share one APLValues
            // list.
            APLValues = model.APLValues;
            IsAPLWrite = model.IsAPLWrite;

            ValidateModelDelegate = APLViewModelValidator.ValidateAplViewModel;
            CorrectModelDelegate = APLViewModelValidator.ValidateAplModelForWrite;

            base.Copy(model);
        }

        /// <summary>
        /// Produces a single item named after ReadableName, holding one serialized entry per
        /// parameter in dictionary order.
        /// </summary>
        public override List<SerializedFeatureItemData> Serialize()
        {
            List <SerializedFeatureItemData> data = new List<SerializedFeatureItemData>();
            SerializedFeatureItemData featureModel = new SerializedFeatureItemData(ReadableName);

            foreach (var pair in Parameters)
            {
                featureModel.ItemValues.Add(pair.Value.Serialize());
            }

            data.Add(featureModel);

            return data;
        }

        public override object Clone()
        {
            return new APLViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            APLViewModelData otherVM = other as APLViewModelData;

            if (otherVM == null)
            {
                return false;
            }
            else if (compareEnable && !this.FeatureEnabled && !otherVM.FeatureEnabled)
            {
                return false;
            }

            return EqualsWithParams(otherVM, compareEnable, compareConfiguration);
        }

        public override void Copy(FeatureViewModel model)
        {
            // A direct cast, so a source of any other type throws InvalidCastException.
            APLViewModelData source = (APLViewModelData)model;

            // As in the copy constructor, the list reference is shared, not duplicated.
            APLValues = source.APLValues;
            AplValue = source.AplValue;

            base.Copy(source);

            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Only checks the type; APL adds no extra fields to the equality test beyond what base
        /// comparisons cover.
        /// </summary>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            APLViewModelData otherVM = other as APLViewModelData;

            if (otherVM == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// It is sealed because the constructors call it, which keeps derived classes from
        /// overriding a method that runs before their own construction.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Dictionary<string, Parameter> dictionary = new Dictionary<string, Parameter>();

            dictionary.Add(APLParameters.APLValue, new Parameter<int>(APLParameters.APLValue, Strings.ViewModel_APL_Value_Info,
                                                                    true, WaveShapeConstant.MaximumAplValue, false) { Unit = FeatureGenericStrings.ViewModel_MilliAmpere });

            Parameters = dictionary;
        }

        /// <summary>
        /// Sets the range to MinimumAplValue through MaximumAplValue and starts the value at the
        /// maximum. Device properties may later narrow this through APLViewModelInitializer.
        /// </summary>
        private void SetAPLValueParameterAttributes()
        {
            ((Parameter<int>)Parameters[APLParameters.APLValue]).Min = WaveShapeConstant.MinimumAplValue;
            ((Parameter<int>)Parameters[APLParameters.APLValue]).Max = WaveShapeConstant.MaximumAplValue;
            ((Parameter<int>)Parameters[APLParameters.APLValue]).Value = WaveShapeConstant.MaximumAplValue;
        }
    }
}
