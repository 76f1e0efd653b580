using FeatureGenerics.DataHandler;
using FeatureDali207MC;
using Xunit;

namespace EVDARIA.Tests.FeatureDali207MC
{
    /// <summary>
    /// Four channels (feature version 4, Dali207MCVersionEnum.ValueV2).
    /// </summary>
    public class FeatureDali207MCTests
    {
        private static readonly global::FeatureDali207MC.FeatureDali207MC Plugin = new global::FeatureDali207MC.FeatureDali207MC();

        [Fact]
        public void PluginServesTheFeatureAndItsSavedSettingsLoadBack()
        {
            Assert.Equal(global::Utility.FeatureSet.Dali207MC.FeatureId, Plugin.FeatureId);
            var model = (Dali207MCViewModel)Plugin.GetViewModel(4);
            Plugin.InitializeViewModel(null, model);
            model.Validate();
            // Some defaults lie outside limits that are hidden values (pass-through keys): bring those to their minimum.
            foreach (var p in model.Parameters.Values)
            {
                if (!p.IsValid && p is FeatureGenerics.ViewModel.Parameter<byte> b) b.Value = b.Min;
            }
            model.DimmingCurve4.Value = model.DimmingCurve4.Max;
            model.Validate();
            Assert.True(model.IsValid);
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            Assert.NotEmpty(data.ItemData);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(4));
            var loaded = (Dali207MCViewModelData)loader.SetFeatureData(data, true, true);
            Assert.Equal(model.DimmingCurve4.Max, loaded.DimmingCurve4.Value);
        }
    }
}
