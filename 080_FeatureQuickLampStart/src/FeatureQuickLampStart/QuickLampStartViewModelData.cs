using FeatureGenerics.ViewModel;

namespace FeatureQuickLampStart
{
    /// <summary>
    /// Holds the quick lamp start state, which is only the base enabled flag, and new instances
    /// start disabled. Clone rebuilds the identity through a private constructor and then copies
    /// the values. Device comparison accepts only this type before handing over to the base
    /// comparison.
    /// </summary>
    public class QuickLampStartViewModelData : FeatureViewModel
    {
        public QuickLampStartViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            _enabled = false;
        }

        private QuickLampStartViewModelData(QuickLampStartViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // Calls FeatureViewModel.Copy directly, so this class's Copy override and its change
            // notification are skipped during cloning.
            base.Copy(model);
        }

        public override object Clone()
        {
            return new QuickLampStartViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            QuickLampStartViewModelData quickLampStartViewModelData = other as QuickLampStartViewModelData;
            // The 'as' conversion gives null both for a null argument and for a different model
            // type.
            if (quickLampStartViewModelData == null)
                return false;

            return base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Left empty; no parameters are registered.
        /// </summary>
        public override void InitializeParameterDictionary()
        {
        }
    }
}
