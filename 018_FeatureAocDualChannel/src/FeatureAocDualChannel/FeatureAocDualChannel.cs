using System;
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;

namespace FeatureAocDualChannel
{
    /// <summary>
    /// Feature Aoc Dual Channel implementation.
    /// </summary>
    public class FeatureAocDualChannel : IFeaturePlugin
    {
        /// <summary>
        /// Retrieves the Feature
        /// </summary>
        public string FeatureId
        {
            get
            {
                return FeatureSet.AocDualChannel.FeatureId;
            }
        }

        /// <summary>
        /// Gets the Script
        /// </summary>
        /// <param name="scriptId">The script identifier.</param>
        /// <param name="commManager">The communication manager.</param>
        /// <param name="specialParametersObject">The special parameters object.</param>
        /// <returns> The FeatureScript corresponding to the command provided </returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Script ids are looked up through the string table, so the V1 and V2 scripts are
            // chosen by table entry.
            if (scriptId == StringTable.GetString(6560))
            {
                return (new AocDualChannelScriptV1(commManager));
            }
            if (scriptId == StringTable.GetString(6539))
            {
                return (new AocDualChannelScriptV2(commManager));
            }

            // An unknown script id returns null instead of throwing, so callers must check the
            // result.
            return null;
        }

        /// <summary>
        /// Gets the AocDualChannel view model.
        /// </summary>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureId">The feature identifier.</param>
        /// <param name="readableName">The name of the readable.</param>
        /// <param name="specialParametersObject">Optional Special Parameteres Object.</param>
        /// <returns>FeatureViewModel</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId, readableName and special-parameter arguments are ignored; the id and
            // short name always come from FeatureSet.
            return new AocDualChannelViewModel(FeatureSet.AocDualChannel.FeatureId, FeatureSet.AocDualChannel.ShortName, featureVersion, null);
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="readNode">An optional readNode.</param>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            // A wrong model type throws InvalidCastException, and properties that do not support
            // dual channel are skipped without error.
            AocViewModelInitializer.InitializeViewModel(properties, viewModel);
        }

        /// <summary>
        /// Gets the data hander
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="featureSet">The feature set.</param>
        /// <param name="privilegesData">The privileges data.</param>
        /// <returns>returns the FeatureDataHandler</returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // A view model of another type becomes null here, and the handler receives null.
            return new AocDualChannelDataHandler(viewModel as AocDualChannelViewModel);
        }
    }
}
