/*
 * Subscribes events on construction, and Copy detaches them, copies through the base, reattaches
 * them and raises a change notification with whether DeviceConstants.mr(1) is nonzero.
 */
using FeatureAmpDim;
using FeatureGenerics.ViewModel;

namespace FeatureAmpDim
{
    public sealed class AmpDimViewModel : AmpDimViewModelData
    {
        #region Constructor
        public AmpDimViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }
        #endregion

        #region Methods

        public override void Copy(FeatureViewModel model)
        {
            // Detached before base.Copy so no handlers stay attached while the data is replaced.
            UnsubscribeEvents();

            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(DeviceConstants.mr(1) != 0);
        }
        #endregion




    }
}
