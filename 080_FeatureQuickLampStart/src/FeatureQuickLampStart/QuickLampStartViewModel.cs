/*
 * The concrete quick lamp start view model, which adds only a change notification after Copy to
 * its data base class.
 */
using FeatureGenerics.ViewModel;

namespace FeatureQuickLampStart
{
    public class QuickLampStartViewModel : QuickLampStartViewModelData
    {
        public QuickLampStartViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            InvokeViewModelChanged(false);
        }
    }
}
