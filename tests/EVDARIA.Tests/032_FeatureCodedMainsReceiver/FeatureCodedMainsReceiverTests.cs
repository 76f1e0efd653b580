using EVDARIA.Tests.FeatureAlo;
using FeatureCodedMainsReceiver;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureCodedMainsReceiver
{
    [Collection("CommunicationManager")]
    public class FeatureCodedMainsReceiverTests
    {
        private static readonly global::FeatureCodedMainsReceiver.FeatureCodedMainsReceiver Plugin = new global::FeatureCodedMainsReceiver.FeatureCodedMainsReceiver();

        [Fact]
        public void ReadsTheControlOutputAndWritesItBack()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x9F\" sub=\"0\" data=\"0F 00 FF 00 07 00 00 00\" />"))
            {
                Assert.Equal(global::Utility.FeatureSet.CodedMainsReceiver.FeatureId, Plugin.FeatureId);
                var model = (CodedMainsReceiverViewModel)Plugin.GetViewModel(1);
                Plugin.InitializeViewModel(null, model);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("any", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                Assert.Equal("+ControlOutput", Assert.Single(bus.Run(handler.Script, handler.ReadConfiguration, 1)));
                handler.HandleFeatureDataReceived("ControlOutput");
                Assert.Equal(7, ((CodedMainsReceiverViewModelData)handler.TempModel).ControlOutput.Value);

                model.ControlOutput.Value = 9;
                Assert.Equal("+ControlOutput", Assert.Single(bus.Run(handler.Script, handler.WriteConfiguration, 1)));
                Assert.Equal(new byte[] { 9 }, bus.Read(0x9F00, 4, 1));
            }
        }

        [Fact]
        public void SavedControlOutputLoadsBackAndAFileWithoutItLoadsNothing()
        {
            var model = (CodedMainsReceiverViewModel)Plugin.GetViewModel(1);
            model.ControlOutput.Value = 200;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loader = (IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1));
            Assert.Equal(200, ((CodedMainsReceiverViewModelData)loader.SetFeatureData(data, true, true)).ControlOutput.Value);
            Assert.Null(loader.SetFeatureData(new FeatureData(data.FeatureId, null, 1), true, true));
        }
    }
}
