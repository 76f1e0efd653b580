using System;
using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureEmergency;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureEmergency
{
    [Collection("CommunicationManager")]
    public class FeatureEmergencyTests
    {
        private static readonly global::FeatureEmergency.FeatureEmergency Plugin = new global::FeatureEmergency.FeatureEmergency();

        [Fact]
        public void ReadsLevelDimmingAndEnabledAndWritesThem()
        {
            // User memory is bank 0/sub 5; the stand-in never writes bank 0, so the writes are checked as acknowledged.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"5\" data=\"0F 00 FF 00 2A 00 01 01\" />"))
            {
                var model = (EmergencyViewModelData)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("ScriptConfiguration", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, () => { handler.ReadEnabled(); handler.ReadConfiguration(); }, 3);
                Assert.True(read.All(n => n[0] == '+'), string.Join(", ", read));
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));
                var device = (EmergencyViewModelData)handler.TempModel;
                Assert.Equal(42, device.EmergencyLevel.Value);
                Assert.True(device.DimmingEnabled.Value);
                Assert.True(device.FeatureEnabled);

                model.EmergencyLevel.Value = 50;
                Assert.Equal(2, bus.Run(handler.Script, handler.WriteConfiguration, 2).Count(n => n[0] == '+'));
            }
        }

        [Fact]
        public void LevelAboveNinetyNineIsRefusedBeforeAnythingIsQueued()
        {
            var model = (EmergencyViewModelData)Plugin.GetViewModel(1);
            var handler = Plugin.GetDataHandler(model);
            handler.Script = Plugin.GetScript("ScriptConfiguration", null);
            model.EmergencyLevel.Value = 100;
            Assert.Throws<ArgumentException>(() => handler.WriteConfiguration());
        }

        [Fact]
        public void SavedSettingsLoadBackAndLevelIsConvertedToTheDeviceFormat()
        {
            var model = (EmergencyViewModelData)Plugin.GetViewModel(1);
            model.EmergencyLevel.Value = 50;
            model.FeatureEnabled = true;
            model.DimmingEnabled.Value = true;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var target = (EmergencyViewModelData)Plugin.GetViewModel(1);
            var loaded = (EmergencyViewModelData)((IFileDataHandler)Plugin.GetDataHandler(target)).SetFeatureData(data, true, true);
            Assert.Equal(50, loaded.EmergencyLevel.Value);
            Assert.True(loaded.FeatureEnabled);
            Assert.True(loaded.DimmingEnabled.Value);

            target.LevelInArcPower = !model.LevelInArcPower;
            loaded = (EmergencyViewModelData)((IFileDataHandler)Plugin.GetDataHandler(target)).SetFeatureData(data, true, true);
            Assert.NotEqual(50, loaded.EmergencyLevel.Value);
        }
    }
}
