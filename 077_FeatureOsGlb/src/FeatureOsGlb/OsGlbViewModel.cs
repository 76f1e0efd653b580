using FeatureGenerics.ViewModel;

namespace FeatureOsGlb
{
    /// <summary>
    /// The live OsGlb model the plug-in hands out and 110's view binds to (shaped as the neighbouring
    /// plug-ins' view models).
    /// </summary>
    public sealed class OsGlbViewModel : OsGlbViewModelData
    {
        public OsGlbViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            // Detached while copying, so the copy raises one change notification, not one per value.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
    }
}
