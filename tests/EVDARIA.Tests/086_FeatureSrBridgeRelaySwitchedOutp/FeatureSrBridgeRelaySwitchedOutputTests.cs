using FeatureGenerics.DataHandler;
using FeatureSrBridgeRelaySwitchedOutput;
using Xunit;

namespace EVDARIA.Tests.FeatureSrBridgeRelaySwitchedOutput
{
    public class FeatureSrBridgeRelaySwitchedOutputTests
    {
        private static readonly global::FeatureSrBridgeRelaySwitchedOutput.FeatureSrBridgeRelaySwitchedOutput Plugin = new global::FeatureSrBridgeRelaySwitchedOutput.FeatureSrBridgeRelaySwitchedOutput();

        [Fact]
        public void SavedRelayBehaviorLoadsBack()
        {
            var model = (SrBridgeRelaySwitchedOutputViewModel)Plugin.GetViewModel(1);
            Assert.NotNull(Plugin.GetScript("8.0.4", null));
            model.RelayBehavior.Value = 1;
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (SrBridgeRelaySwitchedOutputViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal((byte)1, loaded.RelayBehavior.Value);
        }
    }
}
