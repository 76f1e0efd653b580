using System.Collections.Generic;
using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureControlsInterfaceSelection;
using FeatureGenerics.ViewModel;
using Interfaces = global::FeatureControlsInterfaceSelection.Interfaces;
using Xunit;
using FeatureSet = global::Utility.FeatureSet;

namespace EVDARIA.Tests.FeatureControlsInterfaceSelection
{
    [Collection("CommunicationManager")]
    public class FeatureControlsInterfaceSelectionTests
    {
        private static readonly FeatureControlsInterfaceSelectionPlugin Plugin = new FeatureControlsInterfaceSelectionPlugin();

        private static ControlsInterfaceSelectionViewModel Model()
        {
            var model = (ControlsInterfaceSelectionViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(null, model);
            // Filled from a higher level (the features handler) in the program.
            model.AvailableInterfaces.Parameters.Add(new Parameter<string>(FeatureSet.Dynadim.FeatureId) { Value = FeatureSet.Dynadim.FeatureId });
            model.AvailableInterfaces.Parameters.Add(new Parameter<string>(FeatureSet.CodedMains.FeatureId) { Value = FeatureSet.CodedMains.FeatureId });
            model.OverrideInterfaces.Parameters.Add(new Parameter<string>(FeatureSet.CodedMains.FeatureId) { Value = FeatureSet.CodedMains.FeatureId });
            model.OverrideInterfacesEnabled.Parameters.Add(new Parameter<bool>(FeatureSet.CodedMains.FeatureId));
            return model;
        }

        [Fact]
        public void DynadimDrivesTheOutputAndCodedMainsBecomesItsEnabledOverride()
        {
            Assert.Equal(FeatureSet.ControlsInterfaceSelection.FeatureId, Plugin.FeatureId);
            Assert.NotNull(Plugin.GetDataHandler(Plugin.GetViewModel(1)));
            var model = Model();
            Assert.True(model.SetSelectedInterfaces(new List<string> { FeatureSet.CodedMains.FeatureId, FeatureSet.Dynadim.FeatureId }));
            Assert.Equal(0, model.SelectedInterface.Value);
            Assert.True(model.OverrideInterfacesEnabled.Parameters[0].Value);
        }

        [Fact]
        public void SeveralInterfacesWithoutADrivingOneAreRejected()
        {
            var model = Model();
            Assert.False(model.SetSelectedInterfaces(new List<string> { FeatureSet.LineSwitch.FeatureId, FeatureSet.AmpDim.FeatureId }));
            Assert.Equal(-1, model.SelectedInterface.Value);
        }

        // One read through the given script; the single selected-interface row it leaves.
        private static Interfaces ReadSelectedInterface(SimulatedDaliBus bus, ControlsInterfaceSelectionViewModel model, string scriptId)
        {
            var handler = Plugin.GetDataHandler(model);
            handler.Script = Plugin.GetScript(scriptId, bus.Manager);
            handler.ReadNode = bus.Node;
            handler.TempModel = (FeatureViewModel)model.Clone();

            Assert.StartsWith("+", Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
            var rows = handler.Script.GetData(FeatureSet.ControlsInterfaceSelection.SelectedInterface).Rows;
            return (Interfaces)Assert.Single(rows.Cast<System.Data.DataRow>())[0];
        }

        [Fact]
        public void ARefreshWithoutPlayPauseReportsTheEnabledInterface()
        {
            // Coded mains enabled (bank 0x2400, byte 4), line switch off (bank 0x6405, byte 13).
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x24\" sub=\"0\" data=\"00 00 00 00 01\" />" +
                                                 "<Bank number=\"0x64\" sub=\"5\" data=\"00 00 00 00 00 00 00 00 00 00 00 00 00 00\" />"))
            {
                var model = (ControlsInterfaceSelectionViewModel)Plugin.GetViewModel(1);
                model.AvailableInterfaces.Parameters.Add(new Parameter<string>(FeatureSet.CodedMains.FeatureId) { Value = FeatureSet.CodedMains.FeatureId });
                model.AvailableInterfaces.Parameters.Add(new Parameter<string>(FeatureSet.LineSwitch.FeatureId) { Value = FeatureSet.LineSwitch.FeatureId });
                Assert.Equal(Interfaces.CodedMains, ReadSelectedInterface(bus, model, "ControlsInterfaceFeature"));
            }
        }

        [Fact]
        public void AnEldOnlyDeviceWithTheDimmingFeatureReadsAsEld()
        {
            // Bank 0x6401: dimming feature bit 3 set at byte 5, only the Eld interface bit (bit 1) set at byte 7.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x64\" sub=\"1\" data=\"00 00 00 00 00 08 00 02\" />"))
            {
                var model = (ControlsInterfaceSelectionViewModel)Plugin.GetViewModel(1);
                Assert.Equal(Interfaces.Eld, ReadSelectedInterface(bus, model, "ControlsInterfaceFeature2"));
            }
        }
    }
}
