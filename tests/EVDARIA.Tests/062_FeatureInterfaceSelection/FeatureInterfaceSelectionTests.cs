using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureInterfaceSelection;
using Xunit;

namespace EVDARIA.Tests.FeatureInterfaceSelection
{
    [Collection("CommunicationManager")]
    public class FeatureInterfaceSelectionTests
    {
        private static readonly global::FeatureInterfaceSelection.FeatureInterfaceSelection Plugin = new global::FeatureInterfaceSelection.FeatureInterfaceSelection();

        [Fact]
        public void ReadsTheSelectedInterfaceAndWritesAnotherOne()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0xCB\" sub=\"0x6A\" data=\"0F 00 FF 00 00 00 00 00 00 00 00 00 00 02 00\" />"))
            {
                var model = (InterfaceSelectionViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(new global::DeviceLayerInterface.DeviceProperties { SupportsLineSwitch = true }, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript(global::FeatureInterfaceSelection.FeatureInterfaceSelection.ScriptId, bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                var selected = global::Utility.FeatureSet.InterfaceSelection.SelectedInterface;
                Assert.Contains("+" + selected, bus.Run(handler.Script, handler.ReadConfiguration, 2));
                handler.HandleFeatureDataReceived(selected);
                Assert.Equal((int)InterfacesRosemont.AmpDim, ((InterfaceSelectionViewModelData)handler.TempModel).SelectedInterface.Value);

                model.SelectedInterface.Value = (int)InterfacesRosemont.LineSwitch; // not 0: no dimming curve write
                Assert.Equal("+" + selected, Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal(new byte[] { 3 }, bus.Read(0xCB6A, 13, 1));
            }
        }

        [Fact]
        public void UnsupportedInterfaceIsWarnedAndSavedSelectionLoadsBack()
        {
            var model = (InterfaceSelectionViewModel)Plugin.GetViewModel(1);
            model.SelectedInterface.Value = (int)InterfacesRosemont.LineSwitch;
            model.Validate();
            Assert.Equal("The device does not support LineSwitch", model.SelectedInterface.StatusMessage); // Status reads back Undefined (061: only Success is readable)

            model.SelectedInterface.Value = (int)InterfacesRosemont.NotSelected;
            model.SelectedDimmingCurve.Value = 1;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);
            var loaded = (InterfaceSelectionViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(1, loaded.SelectedDimmingCurve.Value);
            Assert.Equal((int)InterfacesRosemont.NotSelected, loaded.SelectedInterface.Value);
        }
    }
}
