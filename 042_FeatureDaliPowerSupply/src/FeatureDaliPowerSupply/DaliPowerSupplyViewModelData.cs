/*
 * Holds the feature's view-model state, which here is only the generic enabled flag with no
 * parameter entries, and supplies cloning and device comparison for it. Clone builds a fresh
 * instance through the private copy constructor.
 */
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureDaliPowerSupply
{
    /// <summary>
    /// Implements the <see cref="FeatureViewModel" />.
    /// </summary>
    public class DaliPowerSupplyViewModelData : FeatureViewModel
    {
        #region Constructor

        public DaliPowerSupplyViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            _enabled = false;
        }

        private DaliPowerSupplyViewModelData(DaliPowerSupplyViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // This calls FeatureViewModel's Copy directly rather than the override, so cloning
            // raises no ViewModelChanged notification.
            base.Copy(model);
        }

        #endregion

        #region FeatureViewModel implementations

        public override object Clone()
        {
            return new DaliPowerSupplyViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var feature = other as DaliPowerSupplyViewModelData;

            // Null, or any view model of another type, compares unequal.
            if (feature == null)
                return false;

            return base.EqualsWithParams(feature, compareEnable, compareConfiguration);
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);

            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Empty, so no parameter entries are registered for this feature.
        /// </summary>
        public override void InitializeParameterDictionary()
        {
        }

        #endregion
    }
}
