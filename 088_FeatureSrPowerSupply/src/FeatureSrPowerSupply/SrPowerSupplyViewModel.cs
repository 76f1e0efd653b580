namespace FeatureSrPowerSupply
{
    using FeatureGenerics.ViewModel;
    
    
    /// <summary>
    /// The enabled view model data for the SrPowerSupply feature.
    /// </summary>
    /// <seealso cref="FeatureSrPowerSupply.SrPowerSupplyViewModelData">The generated data model. This has all of the no-logic properties and methods.</seealso>
    public sealed class SrPowerSupplyViewModel : SrPowerSupplyViewModelData
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SrPowerSupplyViewModel"/> class.
        /// </summary>
        /// <param name="featureId">Unique identifier for the feature.</param>
        /// <param name="readableName">Name of the feature to show on a display.</param>
        public SrPowerSupplyViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : 
                base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Subscribe all the events that need to be subscribed.
            this.SubscribeEvents();
        }
        
        /// <summary>
        ///     Copies the passed in view model's data into this view model.
        ///     Caution: This should only be used in a <see cref="TaskType.Controller"/> and not on the main thread.
        /// </summary>
        /// <param name="model">
        ///     The model to use to copy from.
        /// </param>
        public override void Copy(FeatureViewModel model)
        {
            // Events are detached during the base copy so that setting each parameter does not
            // raise handlers partway through. They are reattached afterwards, and one change
            // notification is then raised for the whole copy.
            this.UnsubscribeEvents();
            base.Copy(model);
            this.SubscribeEvents();
            // The base Copy has already raised ViewModelChanged, so a full copy notifies twice.
            this.InvokeViewModelChanged();
        }
    }
}
