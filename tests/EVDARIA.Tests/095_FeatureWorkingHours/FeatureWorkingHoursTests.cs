using FeatureGenerics.DataHandler;
using FeatureWorkingHours;
using Xunit;

namespace EVDARIA.Tests.FeatureWorkingHours
{
    public class FeatureWorkingHoursTests
    {
        private static readonly global::FeatureWorkingHours.FeatureWorkingHours Plugin = new global::FeatureWorkingHours.FeatureWorkingHours();

        [Fact]
        public void SavedWorkingHoursLoadBack()
        {
            var model = (WorkingHoursViewModel)Plugin.GetViewModel(1, null, null);
            model.WorkingHours.Value = 12;
            model.Validate();
            var data = ((IFileDataHandler)Plugin.GetDataHandler(model, null, null)).GetFeatureData(true);

            var loaded = (WorkingHoursViewModelData)((IFileDataHandler)Plugin.GetDataHandler(Plugin.GetViewModel(1, null, null), null, null)).SetFeatureData(data, true, true);
            Assert.Equal(12, loaded.WorkingHours.Value);
        }
    }
}
