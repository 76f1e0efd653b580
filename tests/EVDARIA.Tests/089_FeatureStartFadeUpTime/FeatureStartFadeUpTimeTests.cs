using FeatureGenerics.DataHandler;
using FeatureStartFadeUpTime;
using Xunit;

namespace EVDARIA.Tests.FeatureStartFadeUpTime
{
    public class FeatureStartFadeUpTimeTests
    {
        private static readonly global::FeatureStartFadeUpTime.FeatureStartFadeUpTime Plugin = new global::FeatureStartFadeUpTime.FeatureStartFadeUpTime();

        [Fact]
        public void SavedStartupTimeLoadsBack()
        {
            // The value's range comes from hidden lookups (pass-through keys): 1 is the top of it.
            var model = (AdjustableStartupTimeViewModelData)Plugin.GetViewModel(1, null, null);
            model.AstValue.Value = 1;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model, null, null)).GetFeatureData(true);

            var loaded = (AdjustableStartupTimeViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1, null, null), null, null)).SetFeatureData(data, true, true);
            Assert.Equal(1, loaded.AstValue.Value);
        }
    }
}
