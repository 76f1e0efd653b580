/*
 * Provides the UART control interface feature's id, names, protocol and timing value keys, and six
 * per-channel settings keys as strings. Every property calls Code.Decrypt whenever it is read and
 * stores nothing. Channel settings are exposed as six separate properties, not as an indexed
 * collection.
 */
namespace Utility
{
    /// <summary>
    /// Inherits BaseFeatures and implements IFeatures. All of its members are read-only computed
    /// properties.
    /// </summary>
    public  class UARTControlInterfaceFeatures : BaseFeatures, IFeatures
    {
        #region Values for UART Control Interface Features 
        public string FeatureId => Code.Decrypt(Code.UartControlInterfaceFeature);
        public string LongName => Code.Decrypt(Code.UartControlInterfaceFeatureLongName);
        public string ShortName => Code.Decrypt(Code.UartControlInterfaceFeatureShortName);
        /// <summary>
        /// Each key in this region maps to one Code member whose name carries the Values segment.
        /// </summary>
        public string NumberOfActiveChannels => Code.Decrypt(Code.UartControlInterfaceFeatureValuesNumberOfActiveChannels);
        public string ControlProtocol => Code.Decrypt(Code.UartControlInterfaceFeatureValuesControlProtocol);
        public string FailureDetectionTimeout => Code.Decrypt(Code.UartControlInterfaceFeatureValuesFailureDetectionTimeout);
        public string SlaveAddress => Code.Decrypt(Code.UartControlInterfaceFeatureValuesSlaveAddress);
        /// <summary>
        /// UniDirectionalModbus, BidirectionalModbus and DALIOverUART are separate keys, each
        /// reading its own member.
        /// </summary>
        public string UniDirectionalModbus => Code.Decrypt(Code.UartControlInterfaceFeatureValuesUniDirectionalModbus);
        public string BidirectionalModbus => Code.Decrypt(Code.UartControlInterfaceFeatureValuesBidirectionalModbus);
        public string DALIOverUART => Code.Decrypt(Code.UartControlInterfaceFeatureValuesDALIOverUART);
        public string PoweronLevel => Code.Decrypt(Code.UartControlInterfaceFeatureValuesPoweronLevel);
        public string SystemFailureLevel => Code.Decrypt(Code.UartControlInterfaceFeatureValuesSystemFailureLevel);
        public string ChannelAddress => Code.Decrypt(Code.UartControlInterfaceFeatureValuesChannelAddress);
        public string Values => Code.Decrypt(Code.UartControlInterfaceFeatureValuesValues);
        /// <summary>
        /// The six channel properties, One through Six, each read their own member. Supporting a
        /// further channel means adding both a property and a Code member.
        /// </summary>
        public string ChannelOneSettings => Code.Decrypt(Code.UartControlInterfaceFeatureValuesChannelOneSettings);
        public string ChannelTwoSettings => Code.Decrypt(Code.UartControlInterfaceFeatureValuesChannelTwoSettings);
        public string ChannelThreeSettings => Code.Decrypt(Code.UartControlInterfaceFeatureValuesChannelThreeSettings);
        public string ChannelFourSettings => Code.Decrypt(Code.UartControlInterfaceFeatureValuesChannelFourSettings);
        public string ChannelFiveSettings => Code.Decrypt(Code.UartControlInterfaceFeatureValuesChannelFiveSettings);
        public string ChannelSixSettings => Code.Decrypt(Code.UartControlInterfaceFeatureValuesChannelSixSettings);
        #endregion
    }
}
