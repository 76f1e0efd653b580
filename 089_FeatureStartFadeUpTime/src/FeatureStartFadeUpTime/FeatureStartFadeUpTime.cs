using CommLayer;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureStartFadeUpTime;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System;

namespace FeatureStartFadeUpTime
{
    /// <summary>
    /// Class FeatureStartFadeUpTime is the MEF target
    /// It contains the minimal methods for a Feature plug-in with no UI and minimal functionality
    /// </summary>
    public class FeatureStartFadeUpTime : IFeaturePlugin
    {
        /// <summary>
        /// Gets a string identifier for this Feature.
        /// </summary>
        /// <value>Feature identifier.</value>
        public string FeatureId
        {
            // This key is the same one that GetViewModel passes to the view model.
            get { return Utility.FeatureSet.StartUpFadeTime.FeatureId; }
        }

        /// <summary>
        /// Selects the appropriate script for this Feature.
        /// </summary>
        /// <param name="scriptId">Requested script identifier</param>
        /// <param name="commManager">Communication manager</param>
        /// <param name="specialParametersObject">Special parameters object</param>
        /// <returns>Script matching the required script identifier</returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Each effect script ID maps to its own bank accessor class, and every call returns a
            // new instance.
            if (scriptId == GeneralFeatureScriptIds.EffectAnalogScript)
            {
                return new SecondaryBankAccessor(commManager);
            }
            else if (scriptId == GeneralFeatureScriptIds.EffectDigitalScript)
            {
                return new BigEndianBankAccessor(commManager);
            }
            else if (scriptId == GeneralFeatureScriptIds.EffectTriColourScript)
            {
                return new PrimaryBankAccessor(commManager);
            }
            // For any other script ID there is no script, and callers get null.
            return null;
        }

        /// <summary>
        /// Returns a populated FeatureViewModel for this Feature.
        /// </summary>
        /// <param name="featureVersion">Feature Version</param>
        /// <param name="featureId">The Feature Identifier</param>
        /// <param name="readableName">The Feature Name</param>
        /// <param name="specialParametersObject">Special parameters object</param>
        /// <returns>Populated FeatureViewModel for this Feature</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored; the ID and short name always
            // come from FeatureSet.StartUpFadeTime.
            return new AdjustableStartupTimeViewModel(Utility.FeatureSet.StartUpFadeTime.FeatureId, Utility.FeatureSet.StartUpFadeTime.ShortName, featureVersion, null);
        }


        /// <summary>
        /// Initializes the FeatureViewModel FeatureViewModel element given a properties set.
        /// If any other configuration is required by Feature, this can be implemented here.
        /// </summary>
        /// <param name="properties">The device properties</param>
        /// <param name="viewModel">The feture view model</param>
        /// <param name="readNode">The selected physical node as reference of properties</param>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // Throws if viewModel is null or has the wrong type; see
            // StartupTimeBinder.ApplyToViewModel.
            StartupTimeBinder.ApplyToViewModel(properties, viewModel);
        }

        /// <summary>
        /// Returns the data handler during operation (transferring FeatureViewModel attributes between PC and chip)
        /// </summary>
        /// <param name="viewModel">The feature view model</param>
        /// <param name="featureSet">The feature set</param>
        /// <param name="privilegesData">Privileges of privileged user</param>
        /// <returns>The data handler</returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, Utility.IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The 'as' cast passes null when viewModel is not an AdjustableStartupTimeViewModel.
            return new StartupFadeTimeHandler(viewModel as AdjustableStartupTimeViewModel);
        }
        
    }
}
