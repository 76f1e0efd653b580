/*
 * Holds the five FCC red settings that the view models edit and the data handler exchanges, and
 * names the properties the base class treats as feature properties. The valid range for Channel
 * depends on WirelessInterface: 11 to 26 for ZigBee (0) and 0 to 39 for BLE (1). LightLevel must
 * lie between 0 and 100.
 */
using FeatureGenerics.ViewModel;
using FeatureGenerics.ViewModel.Attributes;
using Utility;

namespace FeatureFccRed
{
    public sealed class FccRedViewModelData : FeatureViewModelData
    {
        public FccRedViewModelData()
        {
            // A new object starts on ZigBee with channel 11, so it already meets the ZigBee
            // channel range; light level starts at 0.
            LightLevel = new((byte)FccRedDefaults.LIGHT_LEVEL_MIN);
            Channel = new(FccRedDefaults.INTERFACE_ZIGBEE, FccRedDefaults.ZIGBEE_CHANNEL_MIN);
            WirelessInterface = new(FccRedDefaults.INTERFACE_ZIGBEE);
            FrtExecutionState = new();
            FrtTestId = new();
        }

        /// <inheritdoc/>
        public override string FeatureId => FeatureSet.FccRed.FeatureId;

        /// <inheritdoc/>
        protected override string[] FeaturePropertyNames => [
            nameof(Channel),
            nameof(FrtExecutionState),
            nameof(FrtTestId),
            nameof(LightLevel),
            nameof(WirelessInterface)
            ];

        //FRT Execution state
        public IntValueData FrtExecutionState { get; set; }
        //Wireless Interface being used --> ZigBeeOrBLE
        public IntValueData WirelessInterface { get; set; }
        //Test ID to be executed --> single tone transmitter test or light level test
        public IntValueData FrtTestId { get; set; }
        //Wireless channel / Frequency
        [DependentRange(nameof(WirelessInterface), FccRedDefaults.INTERFACE_ZIGBEE, FccRedDefaults.ZIGBEE_CHANNEL_MIN, FccRedDefaults.ZIGBEE_CHANNEL_MAX)]
        [DependentRange(nameof(WirelessInterface), FccRedDefaults.INTERFACE_BLE, FccRedDefaults.BLE_CHANNEL_MIN, FccRedDefaults.BLE_CHANNEL_MAX)]
        public IntValueData Channel { get; private set; }
        //Light level
        [Range(FccRedDefaults.LIGHT_LEVEL_MIN, FccRedDefaults.LIGHT_LEVEL_MAX)]
        public IntValueData LightLevel { get; private set; }
    }
}
