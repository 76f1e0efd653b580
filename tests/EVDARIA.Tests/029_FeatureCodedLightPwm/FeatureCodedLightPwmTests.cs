using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureCodedLightPwm;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureCodedLightPwm
{
    [Collection("CommunicationManager")]
    public class FeatureCodedLightPwmTests
    {
        private static readonly global::FeatureCodedLightPwm.FeatureCodedLightPwm Plugin = new global::FeatureCodedLightPwm.FeatureCodedLightPwm();

        private static string Bank(int sub, params (int at, byte value)[] bytes)
        {
            var data = new byte[256];
            data[0] = 0xFF;
            foreach (var b in bytes) data[b.at] = b.value;
            return $"<Bank number=\"0\" sub=\"{sub}\" data=\"{string.Join(" ", data.Select(x => x.ToString("X2")))}\" />";
        }

        // The banks and addresses are hidden values (ConfigConstants.sb(n) passes n through): RAM is bank 0
        // sub 24, the offset ROMs subs 25/26. Bank 0 is never written by the stand-in, so the job is the read.
        [Fact]
        public void ReadsDutyCyclesCurrentAndOffsetTablesIntoTheModel()
        {
            using (var bus = new SimulatedDaliBus(
                Bank(24, (4, 0x01), (5, 0x23), (27, 0x01), (28, 0x02)) +
                Bank(25, (5, 1), (7, 2), (9, 3), (11, 4), (13, 5)) + Bank(26)))
            {
                var model = (CodedLightPwmViewModel)Plugin.GetViewModel(1);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("StandbyGetScriptId", bus.Manager);
                handler.ReadNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 16);
                Assert.All(read, n => Assert.StartsWith("+", n));
                read.ForEach(n => handler.HandleFeatureDataReceived(n.Substring(1)));

                var device = (CodedLightPwmViewModelData)handler.TempModel;
                Assert.Equal(0x0123, device.DutyCycle10Percent.Value);
                Assert.Equal(0x0102, device.CalibratedLedCurrent.Value);
                var channel0 = device.Offset10Percent.Parameters[0];
                Assert.Equal(new short[] { 1, 2, 3, 4, 5 },
                    new[] { channel0.MinusOne.Value, channel0.MinusH.Value, channel0.Zero.Value, channel0.PlusH.Value, channel0.PlusOne.Value });
            }
        }
    }
}
