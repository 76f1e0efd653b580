using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureFieldTaskTuning
{
    /// <summary>
    /// Keeps the field task tuning value as an int parameter between 300 and 1000, the range the
    /// script accepts on write.
    /// </summary>
    public class FieldTaskTuningViewModelData : FeatureViewModel
    {
        private const int MIN_FIELD_TASK_TUNING_VALUE = 300;
        private const int MAX_FIELD_TASK_TUNING_VALUE = 1000;

        public FieldTaskTuningViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
        }

        private FieldTaskTuningViewModelData(FieldTaskTuningViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            Copy(model);
        }

        public Parameter<int> FieldTaskTuningValue => (Parameter<int>)Parameters[FeatureSet.FieldTaskTuning.FieldTaskTuningValue];

        public override object Clone()
        {
            return new FieldTaskTuningViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is FieldTaskTuningViewModelData))
            {
                return false;
            }

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public override sealed void InitializeParameterDictionary()
        {
            string key = FeatureSet.FieldTaskTuning.FieldTaskTuningValue;
            Parameters = new Dictionary<string, Parameter>
            {
                { key, new Parameter<int>(key, key) { Min = MIN_FIELD_TASK_TUNING_VALUE, Max = MAX_FIELD_TASK_TUNING_VALUE, Value = MAX_FIELD_TASK_TUNING_VALUE } },
            };
        }
    }

    /// <summary>
    /// The field task tuning view model the plug-in hands out (083 looks for it by this type).
    /// </summary>
    public sealed class FieldTaskTuningViewModel : FieldTaskTuningViewModelData
    {
        public FieldTaskTuningViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }
    }
}
