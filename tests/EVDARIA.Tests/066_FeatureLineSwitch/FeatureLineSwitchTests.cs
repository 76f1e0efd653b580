using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureLineSwitch;
using Xunit;

namespace EVDARIA.Tests.FeatureLineSwitch
{
    [Collection("CommunicationManager")]
    public class FeatureLineSwitchTests
    {
        private static readonly global::FeatureLineSwitch.FeatureLineSwitch Plugin = new global::FeatureLineSwitch.FeatureLineSwitch();

        [Fact]
        public void ReadsTheSwitchVoltagesFromTheDevice()
        {
            // Bank 25605 (DTR1 0x64/DTR2 0x05): active level at 4, inactive at 6 (volts * 255, big-endian), polarity at 8.
            // Polarity 1: the active level is the high voltage (4 V), the inactive one the low voltage (3 V).
            // The min dim level is the answer to QUERY PHYSICAL MINIMUM LEVEL (arc power 1) as a light level; bank
            // 25650 (0x64/0x32, 51 at 65) is read only when the query fails.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x64\" sub=\"0x05\" data=\"00 00 00 00 03 FC 02 FD 01\" />" +
                "<Bank number=\"0x64\" sub=\"0x32\" data=\"" + string.Join(" ", Enumerable.Repeat("33", 66)) + "\" />"))
            {
                var model = Plugin.GetViewModel(1, null, null);
                var handler = Plugin.GetDataHandler(model, null);
                handler.Script = Plugin.GetScript(global::Utility.FeatureSet.LineSwitch.ScriptIdRead, bus.Manager);
                handler.ReadNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var done = bus.Run(handler.Script, handler.ReadConfiguration, 2);
                var values = "+" + global::Utility.FeatureSet.LineSwitch.Values;
                Assert.Contains(values, done);
                handler.HandleFeatureDataReceived(values.Substring(1));
                var device = (LineSwitchViewModelData)handler.TempModel;
                Assert.Equal(4, device.HighVoltageLevel.Value);
                Assert.Equal(3, device.LowVoltageLevel.Value);
                var minDimLevel = global::Utility.FeatureSet.LineSwitch.MinDimLevel;
                Assert.Contains("+" + minDimLevel, done);
                Assert.Equal(global::Utility.Dali.ArcPowerToLightLevel(1), (int)handler.Script.GetData(minDimLevel).Rows[0][minDimLevel]);
            }
        }

        [Fact]
        public void SavedVoltagesLoadBackAndDataOfAnUnknownVersionIsRefused()
        {
            var model = (LineSwitchViewModelData)Plugin.GetViewModel(1, null, null);
            model.HighVoltageLevel.Value = 5;
            model.LowVoltageLevel.Value = 2;
            var saved = ((IFileDataHandler)Plugin.GetDataHandler(model, null)).GetFeatureData(true);

            var loaded = (LineSwitchViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1, null, null), null)).SetFeatureData(saved, true, true);
            Assert.Equal(5, loaded.HighVoltageLevel.Value);
            Assert.Equal(2, loaded.LowVoltageLevel.Value);

            saved.FeatureVersion = 9;
            Assert.Null(((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1, null, null), null)).SetFeatureData(saved, true, true));
        }
    }
}
