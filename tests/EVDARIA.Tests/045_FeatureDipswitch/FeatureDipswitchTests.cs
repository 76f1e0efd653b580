using System.Data;
using FeatureDipswitch;
using FeatureGenerics.DataHandler;
using Xunit;
using FeatureSet = Utility.FeatureSet;

namespace EVDARIA.Tests.FeatureDipswitch
{
    public class FeatureDipswitchTests
    {
        private static readonly global::FeatureDipswitch.FeatureDipswitch Plugin = new global::FeatureDipswitch.FeatureDipswitch();

        private static FeatureData Settings(int version, params int[] currents)
        {
            var table = new DataTable(FeatureSet.Dipswitch.Settings);
            for (var i = 0; i < currents.Length; i++)
                table.Columns.Add((string)typeof(global::Utility.ProgrammableDipswitchSettings).GetProperty("Current_Dipswitch_Setting_" + i).GetValue(FeatureSet.Dipswitch), typeof(int));
            var row = new object[currents.Length];
            currents.CopyTo(row, 0);
            table.Rows.Add(row);
            var data = new FeatureData(FeatureSet.Dipswitch.FeatureId, null, version);
            data.ItemData.Add(FeatureSet.Dipswitch.Settings, new FeatureItemData { ItemName = FeatureSet.Dipswitch.Settings, FeatureData = table });
            return data;
        }

        private static DipswitchViewModelData Model()
        {
            var model = (DipswitchViewModelData)Plugin.GetViewModel(1);
            model.AocMinCurrent = 100;
            model.AocMaxCurrent = 700;
            model.NrOfProgDipswitchSettings = 8;
            return model;
        }

        [Fact]
        public void SavedSettingsLoadBackAndSaveAgain()
        {
            var model = Model();
            var loaded = (DipswitchViewModelData)((IFileDataHandler)Plugin.GetDataHandler(model)).SetFeatureData(Settings(1, 150, 200, 250, 300, 350, 400, 450, 500), true, true);
            Assert.True(loaded.IsValid);
            Assert.Equal(250, loaded.Schedule.Parameters[0].Current_Dipswitch_Setting_2.Value);

            model.Copy(loaded);
            var saved = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true).ItemData[FeatureSet.Dipswitch.Settings].FeatureData;
            Assert.Equal(new object[] { 150, 200, 250, 300, 350, 400, 450, 500 }, saved.Rows[0].ItemArray);
        }

        [Fact]
        public void CorrectingSetsAnOutOfRangeCurrentToTheMinimum()
        {
            var loaded = (DipswitchViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Model())).SetFeatureData(Settings(1, 150, 900, 250, 300, 350, 400, 450, 500), true, true);
            Assert.False(loaded.IsValid);
            loaded.ValidateAndCorrect();
            Assert.Equal(100, loaded.Schedule.Parameters[0].Current_Dipswitch_Setting_1.Value);
            Assert.Equal(150, loaded.Schedule.Parameters[0].Current_Dipswitch_Setting_0.Value);
        }
    }
}
