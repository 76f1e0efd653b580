using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDali207MC
{
    /// <inheritdoc />
    public class Dali207MCScriptV1 : Dali207MCScript
    {
        /// <summary>
        /// Feature memory bank
        /// </summary>
        private const ushort FEATURE_MB = 0xC10B;

        /// <summary>
        /// MC channel configurations read byte 4 is for 1st channel
        /// </summary>
        private const Byte FIRST_ADDRESS = 0x04;

        /// <summary>
        /// MC channel configurations read 2 bytes for 1st channel
        /// </summary>
        private const Byte FIRST_CHANNEL_NUMBER_OF_BYTES = 0x02;

        /// <summary>
        /// MC channel configurations read 6 bytes
        /// </summary>
        private const Byte NUMBER_OF_BYTES = 0x06;

        /// <summary>
        /// MC channel configurations write byte 6 is for 2nd channel
        /// </summary>
        private const Byte SECOND_CHANNEL_WRITE_ADDRESS = 0x06;

        /// <summary>
        /// MC channel configurations read 2 bytes Byte 6 and byte7
        /// </summary>
        private const Byte SECOND_CHANNEL_NUMBER_OF_BYTES = 0x02;

        /// <summary>
        /// MC channel configurations write byte 8 is for 3rd channel
        /// </summary>
        private const Byte THIRD_CHANNEL_WRITE_ADDRESS = 0x08;

        /// <summary>
        /// MC channel configurations read 2 bytes Byte 8 and byte9
        /// </summary>
        private const Byte THIRD_CHANNEL_NUMBER_OF_BYTES = 0x02;

        /// <inheritdoc />
        public Dali207MCScriptV1(ICommunicationManager commManager)
            : base(commManager)
        {
        }

        /// <summary>
        /// Get memory banks
        /// </summary>
        /// <returns>uesed memory banks</returns>
        public override List<UInt16> UsedMemoryBanks()
        {
            // This bank is the only one read, unlocked, written and locked by this script.
            return new List<UInt16>
            {
                FEATURE_MB
            };
        }

        /// <summary>
        ///     Reading Configuration Values
        /// </summary>
        /// <param name="node">Node to read values from</param>
        protected override void ReadValuesData(NetworkNode node)
        {
            // Reads six bytes starting at offset 0x04 of the feature memory bank. The callback
            // receives them in order, so Data[0] comes from offset 0x04 and Data[5] from offset
            // 0x09.
            ReadMemoryBank(FEATURE_MB, FIRST_ADDRESS, NUMBER_OF_BYTES, AddDataToViewModelChannels, node);
        }

        /// <summary>
        ///     Reading Channel Values
        /// </summary>
        /// <param name="node">Node to read values from</param>
        protected override void ReadChannelValuesData(NetworkNode node)
        {
            // Reads the same six bytes as ReadValuesData, starting at offset 0x04.
            // AddDataToViewModelDali207MCSettings splits them differently, as one settings byte
            // per channel.
            ReadMemoryBank(FEATURE_MB, FIRST_ADDRESS, NUMBER_OF_BYTES, AddDataToViewModelDali207MCSettings, node);
        }

        /// <summary>
        ///     Writing Configuration Values
        /// </summary>
        /// <param name="values">Values to be written</param>
        /// <param name="node">Node to write values to</param>
        protected override void WriteValuesData(byte[] values, NetworkNode node)
        {
            // Unlock memory bank
            UnlockMemoryBank(FEATURE_MB, node);

            // Write values
            WriteMemoryBank(FEATURE_MB, FIRST_ADDRESS, values, node);

            // Lock memory bank
            LockMemoryBank(FEATURE_MB, node);
        }

        /// <summary>
        ///     Writing Second Channel Configuration Values
        /// </summary>
        /// <param name="values">Values to be written</param>
        /// <param name="node">Node to write values to</param>
        protected override void WriteSecondChannelValuesData(byte[] values, NetworkNode node)
        {
            // Unlock memory bank
            UnlockMemoryBank(FEATURE_MB, node);

            // Write values
            WriteMemoryBank(FEATURE_MB, SECOND_CHANNEL_WRITE_ADDRESS, values, node);

            // Lock memory bank
            LockMemoryBank(FEATURE_MB, node);
        }

        /// <summary>
        ///     Writing Third Channel Configuration Values
        /// </summary>
        /// <param name="values">Values to be written</param>
        /// <param name="node">Node to write values to</param>
        protected override void WriteThirdChannelValuesData(byte[] values, NetworkNode node)
        {
            // Unlock memory bank
            UnlockMemoryBank(FEATURE_MB, node);

            // Write values
            WriteMemoryBank(FEATURE_MB, THIRD_CHANNEL_WRITE_ADDRESS, values, node);

            // Lock memory bank
            LockMemoryBank(FEATURE_MB, node);
        }

        /// <summary>
        ///     Writing Fourth Channel Configuration Values
        /// </summary>
        /// <param name="values">Values to be written</param>
        /// <param name="node">Node to write values to</param>
        protected override void WriteFourthChannelValuesData(byte[] values, NetworkNode node)
        {
            // Unlock memory bank
            UnlockMemoryBank(FEATURE_MB, node);

            // Write values
            WriteMemoryBank(FEATURE_MB, 0x0A, values, node);

            // Lock memory bank
            LockMemoryBank(FEATURE_MB, node);
        }      
        /// <summary>
        ///     Add data to ViewModel
        /// </summary>
        /// <param name="message">The communication message</param>
        private void AddDataToViewModelChannels(CommunicationMessage message)
        {
            // Each channel takes two consecutive bytes, fade time first and then dimming curve.
            // Channel 1 comes from offsets 0x04 and 0x05, channel 2 from 0x06 and 0x07, and
            // channel 3 from 0x08 and 0x09. This matches the second and third channel write
            // addresses, 0x06 and 0x08.
            FeatureData[FeatureSet.Dali207MC.Channel1FastFadeTimeMC].Rows.Add(new object[] { message.Data[0] });
            FeatureData[FeatureSet.Dali207MC.Channel1DimmingCurveMC].Rows.Add(new object[] { message.Data[1] });
            FeatureData[FeatureSet.Dali207MC.Channel2FastFadeTimeMC].Rows.Add(new object[] { message.Data[2] });
            FeatureData[FeatureSet.Dali207MC.Channel2DimmingCurveMC].Rows.Add(new object[] { message.Data[3] });
            FeatureData[FeatureSet.Dali207MC.Channel3FastFadeTimeMC].Rows.Add(new object[] { message.Data[4] });
            FeatureData[FeatureSet.Dali207MC.Channel3DimmingCurveMC].Rows.Add(new object[] { message.Data[5] });
        }

        /// <summary>
        ///     Add data to ViewModel
        /// </summary>
        /// <param name="message">The communication message</param>
        private void AddDataToViewModelDali207MCSettings(CommunicationMessage message)
        {
            // Only the first three bytes, from offsets 0x04 to 0x06, are used here. Byte 0x06 is
            // also the second channel's fade time byte as parsed in AddDataToViewModelChannels, so
            // these three settings overlap the channel pairs.
            FeatureData[FeatureSet.Dali207MC.ChannelOneSettingsMC].Rows.Add(new object[] { message.Data[0] });
            FeatureData[FeatureSet.Dali207MC.ChannelTwoSettingsMC].Rows.Add(new object[] { message.Data[1] });
            FeatureData[FeatureSet.Dali207MC.ChannelThreeSettingsMC].Rows.Add(new object[] { message.Data[2] });
        }
    }

    /// <summary>
    ///     Contains the default values for the FeatureDali207MCViewModelLibrary
    /// </summary>
    public static class Dali207MCViewModelDefaults
    {
        /// <summary>
        ///     Gets the DefaultConfigurations
        /// </summary>
        public static Dictionary<int, string> DefaultConfigurations => new Dictionary<int, string>
        {
            { 0, StringTable.GetString(35369) },
            { 1, StringTable.GetString(35375) },
            { 2, StringTable.GetString(35379) },
            { 3, StringTable.GetString(35377) },
            { 4, StringTable.GetString(35349) },
            { 5, StringTable.GetString(35371) },
            { 6, StringTable.GetString(35399) },
            { 7, StringTable.GetString(35397) },
            { 8, StringTable.GetString(35395) },
            { 9, StringTable.GetString(35393) },
            { 10, StringTable.GetString(35367) },
            { 11, StringTable.GetString(35386) },
            { 12, StringTable.GetString(35419) },
            { 13, StringTable.GetString(35422) },
            { 14, StringTable.GetString(35373) },
            { 15, StringTable.GetString(35360) },
            { 16, StringTable.GetString(35347) },
            { 17, StringTable.GetString(35350) },
            { 18, StringTable.GetString(35401) },
            { 19, StringTable.GetString(35404) },
            { 20, StringTable.GetString(35421) },
            { 21, StringTable.GetString(35408) },
            { 22, StringTable.GetString(35385) },
            { 23, StringTable.GetString(35388) },
            { 24, StringTable.GetString(35383) },
            { 25, StringTable.GetString(35402) },
            { 26, StringTable.GetString(35353) },
            { 27, StringTable.GetString(35356) },
        };

        /// <summary>
        ///     Gets the Dimming Curve DefaultConfigurations
        /// </summary>
        public static Dictionary<int, string> DimmingCurveConfigurations => new Dictionary<int, string>
        {
            { 0, StringTable.GetString(35438) },
            { 1, StringTable.GetString(35415) }
        };

        /// <summary>
        ///     Gets the Channel DefaultConfigurations
        /// </summary>
        public static Dictionary<int, string> ChannelConfigurations => new Dictionary<int, string>
        {
            { 0, StringTable.GetString(35450) },
            { 1, StringTable.GetString(35448) }
        };
    }

    /// <summary>
    ///     Initializer that sets default values in ViewModel
    /// </summary>
    public static class Dali207MCViewModelInitializer
    {
        /// <summary>
        ///     Initializes the view model with device properties
        /// </summary>
        /// <param name="properties">Properties from Device Layer</param>
        /// <param name="model">View Model Data</param>
        public static void Init(IDeviceProperties properties, FeatureViewModel model)
        {
            // A null model is rejected with ArgumentException before the type check. This keeps
            // model.FeatureId in the cast error message from being read through null.
            if (model == null)
            {
                throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
            }

            // The "as" cast yields null instead of throwing. That lets the next check raise
            // InvalidCastException with a message naming the feature id.
            Dali207MCViewModelData viewModelData = model as Dali207MCViewModelData;
            if (viewModelData == null)
            {
                throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
            }

            // If properties does not implement IPropertiesDali207MC, the "as" cast passes null
            // rather than throwing. InitModelData currently ignores both arguments.
            InitModelData(properties as DeviceLayerInterface.FeatureProperties.IPropertiesDali207MC, viewModelData);
        }

        /// <summary>
        ///     Initializes the data of the view model with the properties from device layer
        /// </summary>
        /// <param name="properties">Properties from Device Layer</param>
        /// <param name="model">View Model Data</param>
        private static void InitModelData(DeviceLayerInterface.FeatureProperties.IPropertiesDali207MC properties,
            Dali207MCViewModelData model)
        {

        }
    }
}
