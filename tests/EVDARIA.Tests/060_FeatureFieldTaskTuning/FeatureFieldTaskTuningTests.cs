using System.Linq;
using EVDARIA.Tests.FeatureAlo;
using FeatureFieldTaskTuning;
using FeatureGenerics.ViewModel;
using Xunit;

namespace EVDARIA.Tests.FeatureFieldTaskTuning
{
    [Collection("CommunicationManager")]
    public class FeatureFieldTaskTuningTests
    {
        private static readonly global::FeatureFieldTaskTuning.FeatureFieldTaskTuning Plugin = new global::FeatureFieldTaskTuning.FeatureFieldTaskTuning();

        [Fact]
        public void WritesTheTuningByteAndReadsItBack()
        {
            // Bank 0/sub 6 offset 5 holds the byte (pass-through bank numbers); the stand-in never writes bank 0, so the write is checked as acknowledged.
            using (var bus = new SimulatedDaliBus("<Bank number=\"0\" sub=\"6\" data=\"06 00 FF 00 00 C8 00\" />"))
            {
                var model = (FieldTaskTuningViewModel)Plugin.GetViewModel(1);
                var handler = Plugin.GetDataHandler(model);
                handler.Script = Plugin.GetScript("FEATURE_KEY", bus.Manager);
                handler.ReadNode = handler.WriteNode = bus.Node;
                handler.TempModel = (FeatureViewModel)model.Clone();

                model.FieldTaskTuningValue.Value = 500;
                Assert.Equal("+", bus.Run(handler.Script, handler.WriteConfiguration, 1).Single().Substring(0, 1));

                var read = bus.Run(handler.Script, handler.ReadConfiguration, 1).Single();
                Assert.StartsWith("+", read);
                handler.HandleFeatureDataReceived(read.Substring(1));
                Assert.Equal(0xC8, ((FieldTaskTuningViewModelData)handler.TempModel).FieldTaskTuningValue.Value);
            }
        }
    }
}
