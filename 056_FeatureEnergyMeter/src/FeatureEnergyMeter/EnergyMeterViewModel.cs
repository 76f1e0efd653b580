using FeatureGenerics.ViewModel;

namespace FeatureEnergyMeter
{
    /// <summary>
    /// ViewModel for the Energy Meter Feature.
    /// </summary>
    public sealed class EnergyMeterViewModel : EnergyMeterViewModelData, IEnergyMeterValues
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the EnergyMeterViewModel class.
        /// </summary>
        /// <param name="featureId">The Feature Id.</param>
        /// <param name="readableName">The readable name of the Feature.</param>
        /// <param name="featureVersion">The version of the Feature.</param>
        /// <param name="featureIdExtension">The optional Feature Id extension.</param>
        public EnergyMeterViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Subscription happens in the constructor so that each instance listens from the
            // start; Copy relies on it being active so it can remove and restore it.
            SubscribeEvents();
        }

        #endregion

        #region Public Method(s)

        /// <summary>
        /// Copies the values of the given model into this instance and notifies about the change.
        /// </summary>
        /// <param name="model">The model to copy from.</param>
        public override void Copy(FeatureViewModel model)
        {
            // Events are detached while the base copy overwrites the values, so the copy does not
            // raise per-field notifications; afterwards they are restored and one change
            // notification is sent for the whole copy.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            base.InvokeViewModelChanged(false);
        }

        #endregion
    }
}
