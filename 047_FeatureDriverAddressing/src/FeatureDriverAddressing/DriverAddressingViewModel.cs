using FeatureGenerics.ViewModel;

namespace FeatureDriverAddressing
{
    /// <summary>
    /// View model class for driver addressing.
    /// </summary>
    /// <seealso cref="FeatureDriverAddressing.DriverAddressingViewModelData" />
    public sealed partial class DriverAddressingViewModel : DriverAddressingViewModelData
    {
        private const int DISABLED_VALUE = 0;
        private const int GROUP_SIZE_STARTING_VALUE = 2;
        private const int GROUP_ADDRESS_STARTING_VALUE = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverAddressingViewModel" /> class.
        /// </summary>
        /// <param name="featureId">An identifier for this virtual device.</param>
        /// <param name="readableName">The readable name of this ViewModel.</param>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureIdExtension">The optional extension id used for identification.</param>
        public DriverAddressingViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        /// <summary>
        /// Gets the value zero used to indicate that group configuration is disabled.
        /// </summary>
        public int DisabledValue => DISABLED_VALUE;

        /// <summary>
        /// Gets the starting value for the group size.
        /// </summary>
        public int GroupSizeStartingValue => GROUP_SIZE_STARTING_VALUE;

        /// <summary>
        /// Gets the starting value for the group address.
        /// </summary>
        public int GroupAddressStartingValue => GROUP_ADDRESS_STARTING_VALUE;
        
        /// <summary>
        /// Copies the data from the specified view model.
        /// </summary>
        /// <param name="model">The model to be copied from.</param>
        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            InvokeViewModelChanged(DisabledValue != 0);
            SubscribeEvents();
        }
    }
}
