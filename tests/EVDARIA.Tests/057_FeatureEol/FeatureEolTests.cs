using System;
using FeatureEol;
using FeatureGenerics.DataHandler;
using Xunit;

namespace EVDARIA.Tests.FeatureEol
{
    public class FeatureEolTests
    {
        private static readonly global::FeatureEol.FeatureEol Plugin = new global::FeatureEol.FeatureEol();

        [Fact]
        public void SavedEolSettingsLoadBack()
        {
            // The device read/write rests on hidden bank numbers and sizes (BankConstants.lt tokens), so the job is tested through the file.
            var model = (EOLViewModel)Plugin.GetViewModel(1);
            model.EOLValue.Value = 1500;
            model.FeatureEnabled = true;
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model)).GetFeatureData(true);

            var loaded = (EOLViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1))).SetFeatureData(data, true, true);
            Assert.Equal(1500, loaded.EOLValue.Value);
            Assert.True(loaded.FeatureEnabled);
        }

        [Fact]
        public void ValueOffTheFiveHundredStepIsRefusedOnWrite()
        {
            var model = (EOLViewModel)Plugin.GetViewModel(1);
            var handler = Plugin.GetDataHandler(model);
            handler.Script = Plugin.GetScript("GetString19989", null);
            model.EOLValue.Value = 1250;
            Assert.Throws<ArgumentException>(() => handler.WriteConfiguration());
        }
    }
}
