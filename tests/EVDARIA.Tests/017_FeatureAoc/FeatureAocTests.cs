using EVDARIA.Tests.FeatureAlo;
using FeatureAoc;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureAoc
{
    /// <summary>
    /// Bank and addresses are hidden values (ConstantLookup.ol(n) passes through as n: bank 7 = bank 0 /
    /// sub 7 to the stand-in, which never writes bank 0), so the device job is the read.
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeatureAocTests
    {
        private static readonly global::FeatureAoc.FeatureAoc Plugin = new global::FeatureAoc.FeatureAoc();

        [Fact]
        public void ReadsTheAocCurrentFromTheDevice()
        {
            // location 9..11: 00 2C 01 -> little-endian word at offset 1 = 300
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"7\" data=\"0F 00 FF 00 00 00 00 00 00 00 2C 01 00\" />"))
            {
                var model = (AocViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("AocSaveWithTemperatureMonitorScriptAsync", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, () => { handler.ReadEnabled(); handler.ReadConfiguration(); }, 2);
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));
                Assert.Equal(2, read.FindAll(n => n[0] == '+').Count);
                Assert.False(handler.TempModel.FeatureEnabled);
                Assert.Equal(300, ((AocViewModelData)handler.TempModel).AocValue.Value);
            }
        }

        [Fact]
        public void ADeviceInSecurityModeInitialisesAsEnabled()
        {
            var model = (AocViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(new global::DeviceLayerInterface.DeviceProperties { AocEnablingMode = global::DeviceLayerInterface.AocEnablingMode.SecurityMode }, model);
            Assert.Equal(AocViewModelData.AocEnablingMode.Enabled, model.EnablingMode);
            Assert.True(model.HasEnabled);
        }

        [Fact]
        public void SavedCurrentLoadsAndIncompleteDataLoadsNothing()
        {
            // Saving needs a valid model, which the hidden PWM period (token 4, not 4000) never gives; loading runs.
            var data = new FeatureData(global::Utility.FeatureSet.Aoc.FeatureId, null, 1);
            foreach (var item in new[] { global::Utility.FeatureSet.Aoc.Enabled, global::Utility.FeatureSet.Aoc.Value })
            {
                var table = new System.Data.DataTable(item);
                table.Columns.Add(item, item == global::Utility.FeatureSet.Aoc.Enabled ? typeof(bool) : typeof(int));
                table.Rows.Add(item == global::Utility.FeatureSet.Aoc.Enabled ? (object)true : 500);
                data.ItemData.Add(item, new FeatureItemData { ItemName = item, FeatureData = table });
            }

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1));
            var loaded = (AocViewModelData)loader.SetFeatureData(data, true, true);
            Assert.True(loaded.FeatureEnabled);
            Assert.True(loaded.PwmEnabled);
            Assert.Equal(500, loaded.AocValue.Value);
            data.ItemData.Remove(global::Utility.FeatureSet.Aoc.Value);
            Assert.Null(loader.SetFeatureData(data, true, true));
        }
    }
}
