using EVDARIA.Tests.FeatureAlo;
using FeatureDali202;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureDali202
{
    [Collection("CommunicationManager")]
    public class FeatureDali202Tests
    {
        private static readonly global::FeatureDali202.FeatureDali202 Plugin = new global::FeatureDali202.FeatureDali202();

        [Fact]
        public void ReadsTheEmergencyTestSettingsAndWritesThemBack()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xBE\" sub=\"5\" data=\"0F 00 FF 00 03 02 00 00 00 00 01 08 05 04 02 00\" />"))
            {
                Assert.Equal(global::Utility.FeatureSet.Dali202.FeatureId, Plugin.FeatureId);
                var model = (Dali202ViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("ScriptDali202", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var values = global::Utility.FeatureSet.Dali202.Values;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(values);
                var device = (Dali202ViewModelData)handler.TempModel;
                Assert.Equal(new byte[] { 3, 2, 1, 8, 5, 4 }, new[] { device.EmergencyLevel.Value, device.ProlongTime.Value,
                    device.FunctionTestInterval.Value, device.DurationTestInterval.Value, device.TestExecutionTimeout.Value, device.LampEmergencyTime.Value });

                model.Copy(device);
                model.EmergencyLevel.Value = 4;
                model.TestExecutionTimeout.Value = 2;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal(new byte[] { 4, 2 }, bus.Read(0xBE05, 4, 2));
                Assert.Equal(new byte[] { 1, 8, 2 }, bus.Read(0xBE05, 10, 3));
            }
        }

        [Fact]
        public void SavedSettingsLoadBack()
        {
            var model = (Dali202ViewModel)Plugin.GetViewModel(1);
            model.Validate();
            Assert.True(model.IsValid); // the factory defaults lie within their limits
            model.ProlongTime.Value = 30;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (Dali202ViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(30, loaded.ProlongTime.Value);
        }
    }
}
