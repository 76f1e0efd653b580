using FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureAlo
{
    [Collection("CommunicationManager")]
    public class FeatureAloTests
    {
        private static readonly global::FeatureAlo.FeatureAlo Plugin = new global::FeatureAlo.FeatureAlo();

        [Fact]
        public void ReadsAloFromTheDeviceAndWritesItThroughTheCommandEntry()
        {
            using (var bus = new SimulatedDaliBus(
                "<Bank number=\"0xC8\" sub=\"8\" data=\"0F 00 FF 00 01 03 00 00 00 00 00 00 00 00 00 00\" />" +
                "<Bank number=\"0xC8\" sub=\"2\" data=\"0F 00 FF 00 00 00 00 00 00 00 00 00 00 00 00 00\" />"))
            {
                var model = (AloViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                model.IsAloWrite = true; // as the ALO master handler sets it for a read-back
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("AloScript", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, () => { handler.ReadEnabled(); handler.ReadConfiguration(); }, 2);
                Assert.Equal(new[] { "+Enabled", "+Value" }, read.ToArray());
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));
                Assert.True(handler.TempModel.FeatureEnabled);
                Assert.Equal(3, ((AloViewModelData)handler.TempModel).AloValue.Value);

                model.FeatureEnabled = true;
                model.AloValue.Value = 4;
                Assert.Equal("+Value", Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                // 0x00, flag, 0x00, level, then the ALO command 0x08 at the command entry's location 12.
                Assert.Equal(new byte[] { 0, 1, 0, 4, 0x08 }, bus.Read(0xC802, 8, 5));
            }
        }

        [Fact]
        public void AocPwmScriptReadsAutoBrightnessAndPwmState()
        {
            // The AOC and PWM banks are hidden values (IndexHelper.nc(n) passes through as n: banks 7 and 6 are
            // bank 0 / sub 7 and 6 to the stand-in, which never writes bank 0), so the job is the read.
            using (var bus = new SimulatedDaliBus(
                "<Bank number=\"0xC8\" sub=\"8\" data=\"0F 00 FF 00 01 03 00 00\" />" +
                "<Bank number=\"0\" sub=\"7\" data=\"0F 00 FF 00 00 00 00 00 01 01 F4 00\" />" +
                "<Bank number=\"0\" sub=\"6\" data=\"0F 00 FF 00 00 A0 0F 2C 81 00\" />"))
            {
                var model = (AloViewModel)Plugin.GetViewModel(3);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("AocPwmScript", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 4);
                Assert.Equal(4, read.FindAll(n => n[0] == '+').Count);
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));
                var device = (AloViewModelData)handler.TempModel;
                Assert.True(device.AocEnabled);
                Assert.Equal(500, device.AocValue);
                Assert.Equal(4000, device.PwmPeriod);
                Assert.Equal(300, device.PwmWidth);
                Assert.True(device.PwmEnabled);
            }
        }

        [Fact]
        public void SavedAloLoadsBackAndMissingItemsLoadNothing()
        {
            var model = (AloViewModel)Plugin.GetViewModel(1);
            model.FeatureEnabled = true;
            model.AloValue.Value = 4;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1));
            var loaded = (AloViewModelData)loader.SetFeatureData(data, true, true);
            Assert.True(loaded.FeatureEnabled);
            Assert.Equal(4, loaded.AloValue.Value);
            Assert.True(loaded.IsValid);
            data.ItemData.Remove(global::Utility.FeatureSet.Alo.Enabled);
            Assert.Null(loader.SetFeatureData(data, true, true));
        }

        [Fact]
        public void PwmWidthStaysWithinThePointsInUseWhenTheDeviceReportsMorePoints()
        {
            var model = (AloViewModel)Plugin.GetViewModel(1);
            model.NumberOfPoints = 2;
            model.AocValues.AddRange(new[] { 100, 200, 300, 400 });
            model.PwmWidthValues.AddRange(new[] { 10, 20, 30, 40 });
            model.AocEnabled = true;
            model.AocValue = 500; // above the last point in use (200 mA)
            Assert.Equal(20, AloUtility.CalculatePwmWidthValue(model));
        }

        [Fact]
        public void ValueOutsideTheDeviceRangeIsInvalid()
        {
            var model = (AloViewModel)Plugin.GetViewModel(1);
            model.AloValue.Value = 6; // the default range is 0..5
            model.Validate();
            Assert.False(model.IsValid);
            Assert.Empty(((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true).ItemData);
        }
    }
}
