using System;
using System.Linq;
using System.Text;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.ViewModel;
using FeaturePowerBox;
using Xunit;

namespace EVDARIA.Tests.FeaturePowerBox
{
    [Collection("CommunicationManager")]
    public class FeaturePowerBoxTests
    {
        [Fact]
        public void ReadsTheDeviceInfoFromTheDevice()
        {
            var bank = new byte[0x45];
            Encoding.ASCII.GetBytes("SN0000000042").CopyTo(bank, 0x04);
            Encoding.ASCII.GetBytes("9290011111111111").CopyTo(bank, 0x10);
            Encoding.ASCII.GetBytes("LLC-POWERBOX-001").CopyTo(bank, 0x20);
            Encoding.ASCII.GetBytes("SW-01.02.0003").Take(12).ToArray().CopyTo(bank, 0x39);
            var plugin = new global::FeaturePowerBox.FeaturePowerBox();
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x54\" sub=\"0x00\" data=\"" + BitConverter.ToString(bank).Replace("-", " ") + "\" />"))
            {
                var model = plugin.GetViewModel(1);
                var handler = plugin.GetDataHandler(model);
                handler.Script = plugin.GetScript("PowerBoxScript", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var deviceInfo = global::Utility.FeatureSet.PowerBox.DeviceInfo;
                Assert.Equal("+" + deviceInfo, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived(deviceInfo);
                var read = (PowerBoxViewModelData)handler.TempModel;
                Assert.Equal("SN0000000042", read.SerialNumber.Value);
                Assert.Equal("SW-01.02.000", read.SwVersion.Value);
            }
        }
    }
}
