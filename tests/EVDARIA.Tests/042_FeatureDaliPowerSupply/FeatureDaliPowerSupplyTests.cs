using FeatureDaliPowerSupply;
using FeatureGenerics.DataHandler;
using Xunit;

namespace EVDARIA.Tests.FeatureDaliPowerSupply
{
    /// <summary>
    /// The power-supply bank, offset and read length are hidden values (ValueLookup.kp(n) passes through:
    /// a 0-byte read of bank 0 / sub 4, which the stand-in never writes), so no device job runs here.
    /// </summary>
    public class FeatureDaliPowerSupplyTests
    {
        private static readonly global::FeatureDaliPowerSupply.FeatureDaliPowerSupply Plugin = new global::FeatureDaliPowerSupply.FeatureDaliPowerSupply();

        [Fact]
        public void PluginServesTheFeatureAndTheSavedStateLoadsBack()
        {
            Assert.Equal(global::Utility.FeatureSet.DaliPowerSupply.FeatureId, Plugin.FeatureId);
            Assert.NotNull(Plugin.GetScript("DaliPowerSupplyScript", null));
            var model = (DaliPowerSupplyViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(null, model);
            model.FeatureEnabled = !model.FeatureEnabled;
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1));
            Assert.Equal(model.FeatureEnabled, loader.SetFeatureData(data, true, true).FeatureEnabled);
            Assert.Null(loader.SetFeatureData(new FeatureData(data.FeatureId, null, 1), true, true));
        }
    }
}
