using FeatureGenerics.DataHandler;
using Xunit;

namespace EVDARIA.Tests.FeatureCodedLightInjector
{
    public class FeatureCodedLightInjectorTests
    {
        private static readonly global::FeatureCodedLightInjector.FeatureCodedLightInjector Plugin =
            new global::FeatureCodedLightInjector.FeatureCodedLightInjector();

        // The device job and the parameter ranges hinge on hidden values (ConfigValues.pk(n) passes n
        // through: bank 15 is bank 0, which the stand-in never writes, reads are 0 bytes long, and the
        // ranges come out inverted, so no model validates); the script id is the token of
        // StringLookup.ph(32212). What runs: the script choice and the save/load refusals.
        [Fact]
        public void ChoosesTheDeviceScriptAndRefusesInvalidOrUnconvertibleData()
        {
            Assert.Equal("CodedLightInjectorDevice", Plugin.GetScript("ph32212", null).GetType().Name);
            Assert.Null(Plugin.GetScript("11", null));

            var model = Plugin.GetViewModel(1);
            model.Validate();
            Assert.False(model.IsValid);
            var handler = (IFileDataHandler)Plugin.GetDataHandler(model);
            var data = handler.GetFeatureData(true);
            Assert.Empty(data.ItemData);
            Assert.Null(handler.SetFeatureData(data, true, true)); // version 1 is not convertible (hidden rule)
        }

        [Fact]
        public void DataWithANullPayloadLoadsNothingInsteadOfThrowing()
        {
            var items = global::Utility.FeatureSet.CodedLightInjector;
            var data = new FeatureData(items.FeatureId, null, 2); // version 2 passes the hidden conversion rule
            foreach (var item in new (string Name, object Value)[] { (items.UseCrc, true), (items.CrcPreloadValue, (byte)3), (items.Imi, (byte)3),
                (items.Ipi, (byte)3), (items.UseRandomData, false), (items.Enabled, true), (items.SymbolRate, (ushort)12), (items.ModulationDepth, (byte)12),
                (items.AbsRel, (byte)1), (items.DataLength, (byte)1), (items.CodedLightData, null) })
            {
                var table = new System.Data.DataTable(item.Name);
                table.Columns.Add(item.Name, item.Value == null ? typeof(string) : item.Value.GetType());
                table.Rows.Add(item.Value); // a null payload is stored as a null cell
                data.ItemData.Add(item.Name, new FeatureItemData { ItemName = item.Name, FeatureData = table });
            }

            Assert.Null(((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(2))).SetFeatureData(data, true, true));
        }
    }
}
