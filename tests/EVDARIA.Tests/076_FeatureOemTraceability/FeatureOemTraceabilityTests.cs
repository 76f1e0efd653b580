using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureOemTraceability;
using Xunit;

namespace EVDARIA.Tests.FeatureOemTraceability
{
    public class FeatureOemTraceabilityTests
    {
        private static readonly global::FeatureOemTraceability.FeatureOemTraceability Plugin = new global::FeatureOemTraceability.FeatureOemTraceability();

        // The device read runs through ConstantTable (hidden bank, addresses and lengths): not tested here.
        // The text fields' length limits are hidden (OemTraceabilityEnum, as keys a minimum length of 196),
        // so a record never validates: saving stops with an error and no items, and loading refuses that data.
        [Fact]
        public void SavingStopsAtTheHiddenLengthLimitsAndLoadingRefusesTheEmptyRecord()
        {
            var model = (OemTraceabilityViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(new DeviceProperties(), model);
            model.AdditionalInfo.Value = "LOT 42";
            model.Validate();
            var handler = Plugin.GetDataHandler(model);
            var errors = 0;
            handler.ErrorMessage += (s, e) => errors++;

            var data = ((IFileDataHandler)handler).GetFeatureData(true);
            Assert.False(model.IsValid);
            Assert.Empty(data.ItemData);
            Assert.Null(((IFileDataHandler)handler).SetFeatureData(data, true, true));
            Assert.Equal(2, errors);
        }
    }
}
