using EVDARIA.Tests.FeatureAlo;
using FeatureCodedMains;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureCodedMains
{
    /// <summary>
    /// The coded-mains bank and addresses are hidden values (ChangeDetector.nd(n) passes through: bank 6,
    /// i.e. bank 0 / sub 6 to the stand-in, which never writes bank 0), so the device job is the enabled
    /// read; the values read is 9 bytes long while it unpacks index 25, so it stops there (hidden values).
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeatureCodedMainsTests
    {
        private static readonly global::FeatureCodedMains.FeatureCodedMains Plugin = new global::FeatureCodedMains.FeatureCodedMains();

        [Fact]
        public void ReadsTheEnabledStateFromTheDevice()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"6\" data=\"0F 00 FF 00 00 01 00 00\" />"))
            {
                Assert.Equal(global::Utility.FeatureSet.CodedMains.FeatureId, Plugin.FeatureId);
                var model = (CodedMainsViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                model.HasEnabled = true;
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("any", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                Assert.Equal("+Enabled", Assert.Single(bus.Run(handler.Script, handler.ReadEnabled, 1)));
                handler.HandleFeatureDataReceived("Enabled");
                Assert.True(handler.TempModel.FeatureEnabled);
            }
        }

        [Fact]
        public void SavedScenesLoadBack()
        {
            var model = (CodedMainsViewModel)Plugin.GetViewModel(1);
            model.Scene5.Value = 2;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1));
            var loaded = (CodedMainsViewModelData)loader.SetFeatureData(data, true, true);
            Assert.Equal(2, loaded.Scene5.Value);
        }
    }
}
