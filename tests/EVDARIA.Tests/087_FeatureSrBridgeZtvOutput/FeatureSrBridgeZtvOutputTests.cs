using FeatureGenerics.DataHandler;
using FeatureSrBridgeZtvOutput;
using Xunit;

namespace EVDARIA.Tests.FeatureSrBridgeZtvOutput
{
    /// <summary>
    /// The allowed number of points is a hidden value (FeatureConstants.lx(8) passes through as 8), below the
    /// default point count, so the test trims the default curve to that count before saving.
    /// </summary>
    public class FeatureSrBridgeZtvOutputTests
    {
        private static readonly global::FeatureSrBridgeZtvOutput.FeatureSrBridgeZtvOutput Plugin = new global::FeatureSrBridgeZtvOutput.FeatureSrBridgeZtvOutput();

        [Fact]
        public void SavedCurveSelectionAndPointsLoadBack()
        {
            var model = (SrBridgeZtvOutputViewModel)Plugin.GetViewModel(1);
            Assert.NotNull(Plugin.GetScript("SrBridgeZtvOutputScript", null));
            while (model.UserSpecifiedCurves.Parameters.Count > model.MaxNumberOfUserSpecifiedCurves)
                model.UserSpecifiedCurves.Parameters.RemoveAt(model.UserSpecifiedCurves.Parameters.Count - 1);
            model.ZtvCurveSelection.Value = 0x03;
            model.Validate();
            Assert.True(model.IsValid);
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (SrBridgeZtvOutputViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal((byte)0x03, loaded.ZtvCurveSelection.Value);
            Assert.Equal(model.UserSpecifiedCurves.Parameters.Count, loaded.UserSpecifiedCurves.Parameters.Count);
        }
    }
}
