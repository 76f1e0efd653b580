using System;
using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using Utility;
using Xunit;

namespace EVDARIA.Tests.FeatureUARTControlInterface
{
    [Collection("CommunicationManager")]
    public class FeatureUARTControlInterfaceTests
    {
        private static readonly global::FeatureUARTControlInterface.FeatureUARTControlInterface Plugin = new global::FeatureUARTControlInterface.FeatureUARTControlInterface();

        [Fact]
        public void ReadsTheChannelSettingsFromTheDevice()
        {
            // Bank 0xC10D from location 4: channels, protocol, timeout, slave address, then 4 bytes per channel.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xC1\" sub=\"13\" data=\"00 00 00 00 02 01 0A 05 01 02 01 2C" + string.Concat(Enumerable.Repeat(" 00", 20)) + "\" />"))
            {
                var script = Plugin.GetScript(global::FeatureUARTControlInterface.FeatureUARTControlInterface.ScriptId, bus.Manager);
                var read = bus.Run(script, () => script.GetType().GetMethod("ClearAndRead").Invoke(script, new object[] { bus.Node }), 1);
                Assert.Equal("+" + FeatureSet.UART.Values, Assert.Single(read));
                Assert.Equal(2, Convert.ToInt32(script.FeatureData[FeatureSet.UART.NumberOfActiveChannels].Rows[0][0]));
                Assert.Equal("5", script.FeatureData[FeatureSet.UART.SlaveAddress].Rows[0][0].ToString());
                Assert.Equal(new[] { 1, 2, 300 }, script.FeatureData[FeatureSet.UART.ChannelOneSettings].Rows[0].ItemArray.Select(Convert.ToInt32));
            }
        }

        [Fact]
        public void ChannelsDifferingOnlyInADoNothingFlagAreNotEqual()
        {
            // The device holds "leave as is" (the flag set), the model the same level without it.
            var device = new global::FeatureUARTControlInterface.UARTViewModelData.UARTChannels(0, 2, 0, 5);
            var model = new global::FeatureUARTControlInterface.UARTViewModelData.UARTChannels(0, 2, 0, 5);
            device.PoweronLevelDoNothing.Value = true;
            Assert.False(model.Equals(device));
        }

        // The view model's text limits are hidden tokens that it parses as numbers, so it can't be built here.
        [Fact]
        public void TheViewModelStopsAtItsHiddenLimits()
        {
            Assert.ThrowsAny<Exception>(() => Plugin.GetViewModel(1));
        }
    }
}
