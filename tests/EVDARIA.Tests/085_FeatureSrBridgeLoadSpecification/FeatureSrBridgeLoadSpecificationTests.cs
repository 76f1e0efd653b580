using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureSrBridgeLoadSpecification;
using Xunit;

namespace EVDARIA.Tests.FeatureSrBridgeLoadSpecification
{
    [Collection("CommunicationManager")]
    public class FeatureSrBridgeLoadSpecificationTests
    {
        private static readonly global::FeatureSrBridgeLoadSpecification.FeatureSrBridgeLoadSpecification Plugin = new global::FeatureSrBridgeLoadSpecification.FeatureSrBridgeLoadSpecification();
        private static readonly global::Utility.SrBridgeLoadSpecificationFeatures Keys = global::Utility.FeatureSet.SrBridgeLoadSpecification;

        [Fact]
        public void WrittenLoadSpecificationReadsBackFromTheDevice()
        {
            // Script id: the plug-in's own ScriptId constant (an opaque token, as the database would hand it).
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x9D\" data=\"08 00 00 00 00 00 00 00 00\" />"))
            {
                var model = (SrBridgeLoadSpecificationViewModel)Plugin.GetViewModel(1);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("MarshallingTableExtractionScriptId", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                model.PowerLimit.Value = 300;
                model.MinimumLampDetectionDimLevel.Value = 10;
                Assert.Equal("+" + Keys.Values, Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal("+" + Keys.Values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(Keys.Values);

                var read = (SrBridgeLoadSpecificationViewModelData)handler.TempModel;
                Assert.Equal(300, read.PowerLimit.Value);
                Assert.Equal((byte)10, read.MinimumLampDetectionDimLevel.Value);
            }
        }

        [Fact]
        public void SavedLoadSpecificationLoadsBackAndTheDeviceLimitBoundsThePowerLimit()
        {
            var model = (SrBridgeLoadSpecificationViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(new global::DeviceLayerInterface.DeviceProperties { SrbMaxPowerLimit = 500 }, model);
            model.PowerLimit.Value = 600;
            model.Validate();
            Assert.False(model.IsValid);

            model.PowerLimit.Value = 450;
            model.MinimumLampDetectionDimLevel.Value = 7;
            model.LFITEnabled = false;
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (SrBridgeLoadSpecificationViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(450, loaded.PowerLimit.Value);
            Assert.Equal((byte)7, loaded.MinimumLampDetectionDimLevel.Value);
            Assert.False(loaded.LFITEnabled);
        }

        [Fact]
        public void DataWithoutTheConfigurationItemsLoadsAndKeepsTheCurrentValues()
        {
            // Without the saving privilege the plug-in saves the feature with no items.
            var data = ((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).GetFeatureData(false);
            var model = (SrBridgeLoadSpecificationViewModel)Plugin.GetViewModel(1);
            model.PowerLimit.Value = 120;

            var loaded = (SrBridgeLoadSpecificationViewModelData)((IFileDataHandler)Plugin.GetDataHandler(model)).SetFeatureData(data, true, true);
            Assert.Equal(120, loaded.PowerLimit.Value);
        }
    }
}
