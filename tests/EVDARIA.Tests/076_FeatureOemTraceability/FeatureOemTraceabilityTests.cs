using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureOemTraceability;
using Xunit;

namespace EVDARIA.Tests.FeatureOemTraceability
{
    public class FeatureOemTraceabilityTests
    {
        private static readonly global::FeatureOemTraceability.FeatureOemTraceability Plugin = new global::FeatureOemTraceability.FeatureOemTraceability();

        // The device read runs through ConstantTable (hidden bank, addresses and lengths): not tested here.
        // The text fields' length limits are hidden (OemTraceabilityEnum, as keys a minimum length of 196),
        // so a record never validates: saving stops with an error and no items, and loading refuses that data.
        [Fact]
        public void SavingStopsAtTheHiddenLengthLimitsAndLoadingRefusesTheEmptyRecord()
        {
            var model = (OemTraceabilityViewModel)Plugin.GetViewModel(1);
            Plugin.InitializeViewModel(new DeviceProperties(), model);
            model.AdditionalInfo.Value = "LOT 42";
            model.Validate();
            var handler = Plugin.GetDataHandler(model);
            var errors = 0;
            handler.ErrorMessage += (s, e) => errors++;

            var data = ((IFileDataHandler)handler).GetFeatureData(true);
            Assert.False(model.IsValid);
            Assert.Empty(data.ItemData);
            Assert.Null(((IFileDataHandler)handler).SetFeatureData(data, true, true));
            Assert.Equal(2, errors);
        }

        [Fact]
        public void AFormat4RecordReadFromTheDeviceKeepsItsFourByteLightOutput()
        {
            // Format 4 decodes the additional info with the binary codec; the light output is four
            // big-endian bytes at ConstantTable.qz(13) (as keys offset 13): 00 01 86 A0 is 100000.
            var model = (OemTraceabilityViewModel)Plugin.GetViewModel(1);
            var handler = Plugin.GetDataHandler(model);
            handler.Script = Plugin.GetScript("OemTraceabilityBase", null);
            var temp = (OemTraceabilityViewModelData)model.Clone();
            temp.FormatIdentifier.Value = 4;
            handler.TempModel = temp;
            var record = new byte[40];
            record[14] = 0x01; record[15] = 0x86; record[16] = 0xA0;
            handler.Script.GetData(global::Utility.FeatureSet.OemTraceability.AdditionalInfo).Rows.Add(record);

            handler.HandleFeatureDataReceived(global::Utility.FeatureSet.OemTraceability.AdditionalInfo);
            Assert.Equal(100000, temp.NominalLightOutput.Value);
        }
    }
}
