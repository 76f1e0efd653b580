using System.Text;
using EVDARIA.Tests.FeatureAlo;
using FeatureDeviceInfo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureDeviceInfo
{
    [Collection("CommunicationManager")]
    public class FeatureDeviceInfoTests
    {
        private static readonly global::FeatureDeviceInfo.FeatureDeviceInfo Plugin = new global::FeatureDeviceInfo.FeatureDeviceInfo();

        // The simulated device's bank 2 holding the header and then the text.
        private static SimulatedDaliBus Bank2(string text) =>
            new SimulatedDaliBus("<Bank number=\"2\" sub=\"0\" data=\"45 00 00 " + string.Join(" ", System.Array.ConvertAll(Encoding.ASCII.GetBytes(text), b => b.ToString("X2"))) + "\" />");

        // The plug-in's view model and data handler on the simulated bus, as 083 joins them.
        private static FeatureDataHandlerBase Handler(SimulatedDaliBus bus, out DeviceInfoViewModel model)
        {
            model = (DeviceInfoViewModel)Plugin.GetViewModel(1);
            var handler = Plugin.GetDataHandler(model);
            handler.Script = Plugin.GetScript("DeviceData", bus.Manager);
            handler.ReadNode = handler.WriteNode = bus.Node;
            handler.TempModel = (FeatureViewModel)model.Clone();
            return handler;
        }

        [Fact]
        public void ReadsTheDeviceStringsAndWritesAChangedLabelBack()
        {
            // Bank 2: header, then model (16), label (16), order code (8), LED reference bin, colour, bin (8 each), space padded.
            var text = "SimModel".PadRight(16) + "lobby".PadRight(16) + "12345678" + "ref".PadRight(8) + "red".PadRight(8) + "bin".PadRight(8);
            using (var bus = Bank2(text))
            {
                var handler = Handler(bus, out var model);

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 6);
                Assert.Equal(6, read.FindAll(n => n[0] == '+').Count);
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));
                var device = (DeviceInfoViewModelData)handler.TempModel;
                Assert.Equal("SimModel", device.DeviceModel.Value);
                Assert.Equal("lobby", device.DeviceLabel.Value);
                Assert.Equal("12345678", device.OrderCode.Value);
                Assert.Equal("red", device.LedColorCode.Value);

                model.Copy(device);
                model.DeviceLabel.Value = "hall";
                Assert.Equal(6, bus.Run(handler.Script, handler.WriteConfiguration, 6).FindAll(n => n[0] == '+').Count);
                Assert.Equal("hall".PadRight(16), Encoding.ASCII.GetString(bus.Read(0x0200, 19, 16)));
            }
        }

        [Fact]
        public void AValueLongerThanItsFieldIsCutAndLeavesTheNextBytesAlone()
        {
            // The LED bin code (8 bytes at 59) is the last field; the bytes after it must survive its write.
            var text = "SimModel".PadRight(16) + "lobby".PadRight(16) + "12345678" + "ref".PadRight(8) + "red".PadRight(8) + "bin".PadRight(8) + "tail";
            using (var bus = Bank2(text))
            {
                var handler = Handler(bus, out var model);
                bus.Run(handler.Script, handler.ReadConfiguration, 6).ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));

                model.Copy(handler.TempModel);
                model.LedBinCode.Value = "bin4567890ab";
                Assert.Equal(6, bus.Run(handler.Script, handler.WriteConfiguration, 6).FindAll(n => n[0] == '+').Count);
                Assert.Equal("bin45678tail", Encoding.ASCII.GetString(bus.Read(0x0200, 59, 12)));
            }
        }

        [Fact]
        public void OnlyLettersAndDigitsPassTheValidator()
        {
            var model = (DeviceInfoViewModel)Plugin.GetViewModel(1);
            Assert.False(model.OrderCode.IsValid); // the default order code is not all digits
            model.OrderCode.Value = "";
            model.DeviceModel.Value = "model";
            model.Validate();
            Assert.True(model.IsValid);
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (DeviceInfoViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal("model", loaded.DeviceModel.Value);

            model.DeviceModel.Value = "Model 1";
            model.Validate();
            Assert.False(model.IsValid);
        }
    }
}
