using FeatureGenerics.DataHandler;
using FeatureLampSelection;
using Xunit;

namespace EVDARIA.Tests.FeatureLampSelection
{
    public class FeatureLampSelectionTests
    {
        private static readonly global::FeatureLampSelection.FeatureLampSelection Plugin = new global::FeatureLampSelection.FeatureLampSelection();

        [Fact]
        public void SavedLampSelectionLoadsBack()
        {
            var model = (LampSelectionViewModelData)Plugin.GetViewModel(1, null, null);
            foreach (var id in new[] { 4, 7 })
            {
                var lamp = new LampSelection { Type = "Lamp" + id };
                lamp.Id.Value = id;
                lamp.Version.Value = 2;
                model.SelectableLamps.Parameters.Add(lamp);
            }
            model.Validate(); // sets the index range from the list
            model.SelectedLampIndex.Value = 1;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model, null, null)).GetFeatureData(true);
            Assert.Equal(3, data.ItemData[global::Utility.FeatureSet.LampSelection.AvailableLamps].FeatureData.Rows.Count);
            Assert.Equal(4, (int)data.ItemData[global::Utility.FeatureSet.LampSelection.SelectedLamp].FeatureData.Rows[0][0]);

            var loaded = (LampSelectionViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1, null, null), null, null)).SetFeatureData(data, true, true);
            var selected = loaded.SelectableLamps.Parameters[loaded.SelectedLampIndex.Value];
            Assert.Equal(4, selected.Id.Value);
            Assert.Equal("Lamp4", selected.Type);
        }
    }
}
