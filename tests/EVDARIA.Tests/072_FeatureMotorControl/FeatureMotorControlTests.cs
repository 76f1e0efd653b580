using System.Data;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.ViewModel;
using FeatureMotorControl;
using Xunit;

namespace EVDARIA.Tests.FeatureMotorControl
{
    [Collection("CommunicationManager")]
    public class FeatureMotorControlTests
    {
        // The handler's HandleFeatureDataReceived reads the rows under hidden column keys (Strings.ro, ...):
        // the test stops at the script's table, which the read fills.
        [Fact]
        public void ReadsTheThreeMotorRecordsFromTheDevice()
        {
            var plugin = new global::FeatureMotorControl.FeatureMotorControl();
            const string tilt = "01 7D 00 7D 64 01 2C 05 0A 07 ";
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xC7\" sub=\"0x03\" data=\"00 00 00 00 " + tilt + tilt + tilt + "\" />"))
            {
                var model = plugin.GetViewModel(1);
                var handler = plugin.GetDataHandler(model);
                handler.Script = plugin.GetScript(FeatureMotorControlScripts.MOTORS_SCRIPT_V1, bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var values = global::Utility.FeatureSet.MotorControl.Values;
                Assert.Equal("+" + values, Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                DataTable table = handler.Script.GetData(values);
                Assert.Equal(3, table.Rows.Count);
                Assert.Equal(new object[] { true, 0, 100, 300, 5, 10, 7 }, table.Rows[0].ItemArray);
            }
        }
    }
}
