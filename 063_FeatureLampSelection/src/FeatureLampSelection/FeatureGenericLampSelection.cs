namespace FeatureLampSelection {
    using CommLayer;
    using FeatureGenerics.Interfaces;
    using FeatureGenerics.Scripts;
    using FeatureGenerics.ViewModel;
    using Utility;

    /// <summary>
    /// Defines the <see cref="FeatureGenericLampSelection" />.
    /// </summary>
    public class FeatureGenericLampSelection : FeatureLampSelection
    {
        /// <summary>
        /// Overriding the id lets the generic variant reuse the base script lookup and data handler
        /// unchanged.
        /// </summary>
        public override string FeatureId => FeatureSet.GenericLampSelection.FeatureId;

        /// <summary>
        /// Gets the view model associated with the feature,
        /// called when the feature is loaded upon network scan.
        /// </summary>
        /// <param name="featureVersion">The feature version number.</param>
        /// <param name="featureId">The feature identifier (short name).</param>
        /// <param name="readableName">functional name for display.</param>
        /// <returns>a View model object for the feature</returns>
        public override FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            // The id and short name come from GenericLampSelection, not from the featureId and
            // readableName arguments, which are ignored, so the generic variant always reports
            // itself under its own identity.
            return new LampSelectionViewModel(FeatureSet.GenericLampSelection.FeatureId, FeatureSet.GenericLampSelection.ShortName, featureVersion);
        }
    }

    /// <summary>
    /// Defines the <see cref="FeatureLampSelection" />.
    /// </summary>
    public class FeatureLampSelection : IFeaturePlugin
    {
        /// <summary>
        /// Gets the FeatureId.
        /// </summary>
        public virtual string FeatureId => FeatureSet.LampSelection.FeatureId;


        /// <summary>
        /// Gets the script to be associated with a feature script ID.
        /// </summary>
        /// <param name="scriptId">The Feature Script ID.</param>
        /// <param name="commManager">the current communications manager.</param>
        /// <returns>A FeatureScript object that has the Name() and Specification() methods.</returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Only two script ids are recognised, and each maps to its own script class; the
            // comparison is an exact, case-sensitive string match.
            if (scriptId == StringTable.mv(15468))
            {
                return new LampSelectionFeature(commManager);
            }
            else if (scriptId == StringTable.mv(15365))
            {
                return new LampSelectionFeature2(commManager);
            }
            else
            {
                // Any other id, including null or empty, gives null, so callers must handle an
                // unknown script id.
                return null;
            }
        }

        /// <summary>
        /// Gets the view model associated with the feature,
        /// called when the feature is loaded upon network scan.
        /// </summary>
        /// <param name="featureVersion">The feature version number.</param>
        /// <param name="featureId">The feature identifier (short name).</param>
        /// <param name="readableName">functional name for display.</param>
        /// <returns>a View model object for the feature</returns>
        public virtual FeatureViewModel GetViewModel(int featureVersion, string featureId, string readableName, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; the view model always takes
            // the standard LampSelection id and short name, with only the version passed through.
            return new LampSelectionViewModel(FeatureSet.LampSelection.FeatureId, FeatureSet.LampSelection.ShortName, featureVersion);
        }


        /// <summary>
        /// Nothing is set up from the device properties or the read node here.
        /// </summary>
        public void InitializeViewModel(DeviceLayerInterface.IDeviceProperties properties, FeatureViewModel viewModel, NetworkLayout.NetworkNode readNode = null)
        {
            return;
        }


        public FeatureGenerics.DataHandler.FeatureDataHandlerBase GetDataHandler(FeatureGenerics.ViewModel.FeatureViewModel viewModel, IFeatures featureSet, FeatureGenerics.DataHandler.PrivilegesData privilegesData = null)
        {
            // The cast yields null when the view model is not a LampSelectionViewModel, so the
            // handler then receives null instead of an exception being thrown here.
            return new LampSelectionDataHandler(viewModel as LampSelectionViewModel, featureSet);
        }
    }
}
