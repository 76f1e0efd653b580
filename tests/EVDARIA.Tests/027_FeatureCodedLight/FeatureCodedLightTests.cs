using FeatureGenerics.DataHandler;
using Xunit;

namespace EVDARIA.Tests.FeatureCodedLight
{
    public class FeatureCodedLightTests
    {
        private static readonly global::FeatureCodedLight.FeatureCodedLight Plugin = new global::FeatureCodedLight.FeatureCodedLight();

        // The device read/write hinges on hidden values (ConstantTable.Get(n) passes n through: banks 4/6/7
        // are bank 0, which the stand-in never writes, and the read length is 0), so the job tested is
        // the plug-in's script choice and the saved-file round trip.
        [Fact]
        public void ChoosesTheScriptByIdAndSavedEnabledLoadsBack()
        {
            Assert.Equal("PassiveBankReader", Plugin.GetScript("COLOCATION", null).GetType().Name);
            Assert.Equal("LockableBankController", Plugin.GetScript("DEVICE_ONLY", null).GetType().Name);
            Assert.Null(Plugin.GetScript("11", null));

            var model = Plugin.GetViewModel(1);
            model.FeatureEnabled = true;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1));
            Assert.True(loader.SetFeatureData(data, true, true).FeatureEnabled);
            Assert.False(loader.SetFeatureData(data, false, true).FeatureEnabled);
            Assert.Empty(((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(false).ItemData);
        }
    }
}
