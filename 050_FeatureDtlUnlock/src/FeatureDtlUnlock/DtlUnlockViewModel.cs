using DeviceLayerInterface;
using FeatureGenerics.ViewModel;

namespace FeatureDtlUnlock
{
    #region View Model class

    /// <summary>
    /// ViewModel contains the DTL Unlock Feature properties
    /// </summary>
    public sealed class DtlUnlockViewModel : DtlUnlockViewModelData
    {
        #region Constructor

        /// <summary>
        /// Constructor, sets feature ID.
        /// </summary>
        public DtlUnlockViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Subscribed here so a new instance reacts to changes without a Copy call.
            SubscribeEvents();
        }
        #endregion

        #region FeatureViewModel methods

        /// <summary>
        /// Copy provided view model (Source) into this one (Destination)
        /// </summary>
        /// <param name="model">Provided view model (Source)</param>
        public override void Copy(FeatureViewModel model)
        {
            // Events are detached during the copy so the property changes made by base.Copy do not
            // fire handlers one by one; a single change notification is raised afterwards instead.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged();
        }

        #endregion
    }

    #endregion
}
