using EVDARIA.Tests.FeatureAlo;
using FeatureDriverTemperatureProtection;
using FeatureGenerics.ViewModel;
using Xunit;
using FeatureSet = Utility.FeatureSet;

namespace EVDARIA.Tests.FeatureDriverTemperatureProtection
{
    [Collection("CommunicationManager")]
    public class FeatureDriverTemperatureProtectionTests
    {
        private static readonly global::FeatureDriverTemperatureProtection.FeatureDriverTemperatureProtection Plugin =
            new global::FeatureDriverTemperatureProtection.FeatureDriverTemperatureProtection();

        // The bank, locations and lengths of the feature are hidden values (ValueLookup.mm(n) passes n through):
        // the enabled flag is read from bank 6 (bank 0 / sub 6 to the stand-in) location 7 and is on when it holds 1.
        // The dim values read (2 bytes, indexed up to 9) and the writes (bank 0 is never written) hinge on them too.
        [Theory]
        [InlineData("01", true)]
        [InlineData("00", false)]
        public void ReadsTheEnabledFlagFromTheDevice(string flag, bool enabled)
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"6\" data=\"0F 00 FF 00 00 00 00 " + flag + "\" />"))
            {
                var model = Plugin.GetViewModel(1);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("WriteDeviceValues", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                Assert.Equal("+" + FeatureSet.DriverTemperatureProtection.Enabled, Assert.Single(bus.Run(handler.Script, handler.ReadEnabled, 1)));
                Assert.Equal(enabled, handler.Script.GetData(FeatureSet.DriverTemperatureProtection.Enabled).Rows[0][0]);
            }
        }

        [Fact]
        public void CorrectingClampsAShutdownAboveItsMaximumAndKeepsStopDim()
        {
            var model = (DriverTemperatureProtectionViewModelData)Plugin.GetViewModel(1);
            model.ShutDown.SetHasParameter(true);
            model.StopDim.SetHasParameter(true);
            model.ShutDownMaxValue = 110;
            model.StopDimMaxValue = 110;
            model.ShutDown.Value = 120;
            model.StopDim.Value = 90;

            model.ValidateAndCorrect();

            Assert.Equal(110, model.ShutDown.Value);
            Assert.Equal(90, model.StopDim.Value);
        }
    }
}
