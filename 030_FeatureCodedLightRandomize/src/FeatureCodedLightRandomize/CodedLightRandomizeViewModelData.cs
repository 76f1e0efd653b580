/*
 * Holds the feature's state, which starts out enabled, and adds no parameters beyond the generic
 * feature view model. Cloning goes through a private constructor that passes on the identity
 * values and copies the rest. A clone is therefore a plain data model, even when the source is the
 * subscribing subclass.
 */
using Utility;

namespace FeatureCodedLightRandomize
{
    public class CodedLightRandomizeViewModelData : FeatureGenerics.ViewModel.FeatureViewModel
    {
        public CodedLightRandomizeViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = default) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this._enabled = true;
        }

        private CodedLightRandomizeViewModelData(CodedLightRandomizeViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // Calls the generic base Copy rather than this class's override, so building a clone
            // raises no change notification.
            base.Copy(model);
        }

        public override object Clone()
        {
            return new CodedLightRandomizeViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureGenerics.ViewModel.FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            CodedLightRandomizeViewModelData codedLightOnOffModel = other as CodedLightRandomizeViewModelData;
            // Any other model type, or null, never counts as equal.
            if (codedLightOnOffModel == null)
            {
                return false;
            }

            // This class adds no compared state of its own, so the base comparison decides.
            return base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            base.Copy(model);

            this.InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Empty, so this model registers no parameters.
        /// </summary>
        public override void InitializeParameterDictionary()
        {
        }
    }
}
