using FeatureAPL;
using FeatureGenerics.DataHandler;
using Xunit;

namespace EVDARIA.Tests.FeatureAPL
{
    /// <summary>
    /// The APL bank, location and reply layout are hidden values (ConstantTable.Get(n) passes through as n:
    /// a 2-byte read decoded from offset 1), so no device job runs here.
    /// </summary>
    public class FeatureAPLTests
    {
        private static readonly global::FeatureAPL.FeatureAPL Plugin = new global::FeatureAPL.FeatureAPL();

        [Fact]
        public void SavedPowerLimitLoadsBack()
        {
            var model = (APLViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(null, model);
            Assert.NotNull(Plugin.GetScript("FEATURE_APL_SCRIPT", null));
            model.APLValue.Value = 1234;
            model.Validate();
            Assert.True(model.IsValid);
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (APLViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(1234, loaded.APLValue.Value);
        }

        [Fact]
        public void NegativeLimitIsClippedToTheMinimum()
        {
            var model = (APLViewModel)Plugin.GetViewModel(1);
            model.APLValue.Value = -1;
            Assert.Equal(0, model.APLValue.Value);
            Assert.True(model.IsValid);
        }
    }
}
