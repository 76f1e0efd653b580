using FeatureGenerics.ViewModel;

namespace FeatureDiagnostics.DiiA
{
    /// <summary>
    /// Class-definition for DiiADiagnosticsLuminaireMaintenanceViewModel.
    /// 
    /// @represents FeatureData
    /// @staticdata 
    /// </summary>
    public sealed class DiiADiagnosticsLuminaireMaintenanceViewModel : DiiADiagnosticsLuminaireMaintenanceViewModelData
    {
        #region Constructors

        /// <summary>
        /// Constructs a new DiiADiagnosticsLuminaireMaintenance feature-viewmodel.
        /// </summary>
        /// <param name="featureId">Id of the feature.</param>
        /// <param name="readableName">Readable name of the feature.</param>
        /// <param name="featureVersion">Current version of the feature.</param>
        /// <param name = "featureIdExtension">The feature ID extension of the feature.</param>
        public DiiADiagnosticsLuminaireMaintenanceViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }
        #endregion

        #region Public operations

        /// <summary>
        /// Copies the specified model to this instance.
        /// </summary>
        /// <param name="model">Viewmodel to copy.</param>
        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(false);
        }
        #endregion
    }
}
