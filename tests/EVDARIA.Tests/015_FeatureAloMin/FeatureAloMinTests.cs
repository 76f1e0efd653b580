using System;
using FeatureAloMin;
using FeatureGenerics.DataHandler;
using Xunit;

namespace EVDARIA.Tests.FeatureAloMin
{
    /// <summary>
    /// The ALO min bank, its size and the value's upper bound are hidden values (ConstantLookup.kx(n) and
    /// FeatureResources pass through as their keys: a 0-byte read, maximum 0), so no device job runs here.
    /// </summary>
    public class FeatureAloMinTests
    {
        private static readonly global::FeatureAloMin.FeatureAloMin Plugin = new global::FeatureAloMin.FeatureAloMin();

        [Fact]
        public void PluginServesTheAloMinFeatureAndSavesAndLoadsItsValue()
        {
            Assert.Equal(global::Utility.FeatureSet.AloMin.FeatureId, Plugin.FeatureId);
            var model = (AloMinViewModel)Plugin.GetViewModel(4);
            Plugin.InitializeViewModel(null, model);
            Assert.NotNull(Plugin.GetScript("any", null));
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(4));
            var loaded = (AloMinViewModelData)loader.SetFeatureData(data, true, true);
            Assert.Equal(model.AloMinValue.Value, loaded.AloMinValue.Value);
            Assert.True(loaded.IsValid);
            Assert.Null(loader.SetFeatureData(new FeatureData(data.FeatureId, null, 4), true, true));
        }

        [Fact]
        public void ValueAboveTheMaximumIsClippedToIt()
        {
            var model = (AloMinViewModel)Plugin.GetViewModel(4);
            model.AloMinValue.Value = model.AloMinValue.Max + 1;
            Assert.Equal(model.AloMinValue.Max, model.AloMinValue.Value);
            Assert.True(model.IsValid);
        }
    }
}
