/*
 * Concrete view model handed to the data handler, which subscribes its events as soon as it is
 * constructed.
 */
using FeatureGenerics.ViewModel;

namespace FeatureDaliPowerSupply
{
    /// <summary>
    /// Implements the <see cref="DaliPowerSupplyViewModelData" />.
    /// </summary>
    public sealed class DaliPowerSupplyViewModel : DaliPowerSupplyViewModelData
    {
        #region C'tors & D'tor

        /// <summary>
        /// Initializes a new instance of the <see cref="DaliPowerSupplyViewModel" /> class.
        /// </summary>
        public DaliPowerSupplyViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.SubscribeEvents();
        }

        #endregion

        #region Public methods

        public override void Copy(FeatureViewModel model)
        {
            // Handlers registered by SubscribeEvents are detached while the base copies values and
            // reattached afterwards. The change notification is then raised again, in addition to
            // the one the base Copy raises.
            UnsubscribeEvents();

            base.Copy(model);

            SubscribeEvents();

            InvokeViewModelChanged(false);
        }

        #endregion
    }
}
