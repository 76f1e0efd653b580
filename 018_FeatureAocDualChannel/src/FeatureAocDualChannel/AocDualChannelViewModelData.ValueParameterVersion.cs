using NetworkLayout.DeviceAx5206;
using FeatureGenerics.ViewModel;
using ViewModel;

namespace FeatureAocDualChannel
{
    //These models will be consumed by the UI
    public class AocDualChannelViewModelData : FeatureViewModel
    {
        //Parameters
        //Bind this property to the control that manages the enabled/disabled channels
        public ValueParameter<int> NumberOfActiveChannels { get; set; } = new ValueParameter<int>();

        //Current-setup control bind these parameters
        public CollectionParameter<AocChannel> Currents { get; set; } = new CollectionParameter<AocChannel>();

        /// <summary>
        /// Inclusive bounds on the sum of the active channels' currents; a sum equal to either
        /// bound is accepted.
        /// </summary>
        public int SumMaxValue { get; set; }

        public int SumMinValue { get; set; }

        public CombinedTechnologyType Technology { get; set; }

        private bool isEnabled = false;
        /// <summary>
        /// Bind this property to the button that enable the complete UI
        /// </summary>
        public bool IsEnabled 
        {
            get { return isEnabled; }
            set
            {
                // Raises the event only on a real change, so setting the same value again sends
                // nothing to the device.
                if (isEnabled != value)
                {
                    isEnabled = value;
                    // Asks for user input to be filtered and validated before being sent, which is
                    // where the validator's two methods are applied.
                    FeatureConfigurationOptions featureConfigurationOptions = new FeatureConfigurationOptions()
                    {
                        FilterUserInput = true,
                        ValidateDataBeforeSending = true
                    };

                    OnDataInputProvided(
                        new DataChangedEventArgs(
                            value,
                            FeatureGenerics.DataInputType.UserInput,
                            fullName: nameof(IsEnabled),
                            name: nameof(IsEnabled),
                            target: DataTarget.damper,
                            transaction: Transaction.Session,
                            action: InstructionAction.Create,
                            featureConfigurationOptions: featureConfigurationOptions));
                }
            }
        }

    //Number of channels
    public int MaxNumberOfChannels { get; set; }
    }
    /// <summary>
    /// One output channel; Channel holds its current, while ChannelMaxValue is a plain value that
    /// the validator shown never reads.
    /// </summary>
    public class AocChannel: ViewModelBase
    {
        /// <summary>
        /// Max Value of the single current in mA
        /// </summary>
        public int ChannelMaxValue { get; set; } = 700;
        /// <summary>
        /// Name of the Channel ( ex. "Channel 1")
        /// </summary>
        public string Name { get; set; }

        public ValueParameter<int> Channel { get; set; } = new ValueParameter<int>();
    }
}
