using System;

using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureFccRed
{
    public class FeatureFccRed : IFeaturePlugin
    {
        #region IFeaturePlugin Members

        /// <summary>
        /// Gets the unique identifier of the feature.
        /// </summary>
        /// <value>The unique of the feature as defined in the <see cref="FeatureSet"/> class.</value>
        /// <seealso cref="FeatureSet"/>
        /// <seealso cref="FeatureSet.GetFeatureId(string)"/>        
        public string FeatureId
        {
            get { return FeatureSet.FccRed.FeatureId; }
        }

        /// <summary>
        /// Returns the script for this feature.
        /// </summary>
        /// <param name="scriptId">The id of the script requested.</param>
        /// <param name="commManager">The communication layer object that will be used by the script</param>
        /// <param name="specialParametersObject">An object with parameters specific to script requested. At the time of this writing, there are no loader specific scripts in this feature.</param>
        /// <returns>An instance of the feature script requested</returns>
        /// <remarks>
        /// <para>
        /// At the time of this writing, there are no loader specific scripts in this feature.
        /// </para>
        /// </remarks>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case FccRedScripts.FccRedGetPropertiesId:
                    return new FccRedMemoryBankHandler(commManager);

                default:
                    // no script for that scriptId
                    return null;
            }
        }

        /// <summary>
        /// Returns a view model for this feature.
        /// </summary>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureId">The id of the feature.</param>
        /// <param name="readableName">The name.</param>
        /// <param name="specialParametersObject">A feature specific object that may be used to initialize the feature view model. At the time of this writing, there are no requests of this feature that use this object.</param>
        /// <returns>The view model object for this feature</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new FccRedViewModel(FeatureSet.FccRed.FeatureId, FeatureSet.FccRed.ShortName, featureVersion);
        }

        /// <summary>
        /// Initializes the parameters of the view model from the properties read from the device.
        /// </summary>
        /// <param name="properties">The read properties.</param>
        /// <param name="viewModel">Reference to the view model.</param>
        /// <param name="readNode">The node from which properties object has been read</param>
        /// <exception cref="System.ArgumentException">Throws this exception if the model passed to this method is null.</exception>
        /// <exception cref="System.InvalidCastException">Throws this exception if the model passed to this method isn't of <see cref="FccRedViewModelData"/> type.</exception>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            FeatureInitializer.InitializeFeature(properties, viewModel);
        }


        /// <summary>
        /// Provides the Data Handler for this feature
        /// </summary>
        /// <param name="viewModel">The view model instance</param>
        /// <param name="featureSet">The feature set</param>
        /// <param name="privilegesData">Contains the feature privileges</param>
        /// <returns>The data handler instance</returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new FccRedDataHandler(viewModel);
        }        

        #endregion
    }
}
