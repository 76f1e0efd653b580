using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System;
using Utility;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;

namespace FeatureWorkingHours
{
    /// <summary>
    /// Plug-in entry point for the working-hours feature, handing out the scripts, view model and
    /// data handler that the tool combines for this feature.
    /// </summary>
    public class FeatureWorkingHours : IFeaturePlugin
    {
        /// <summary>
        /// Gets the feature identifier.
        /// </summary>
        /// <value>
        /// The feature identifier.
        /// </value>
        public string FeatureId => FeatureSet.WorkingHours.FeatureId;

        /// <summary>
        /// Gets the script.
        /// </summary>
        /// <param name="scriptId">The script identifier.</param>
        /// <param name="commManager">The comm manager.</param>
        /// <param name="specialParametersObject">The special parameters object.</param>
        /// <returns></returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Check if the working hours script is requested.
            if (scriptId == Strings.ScriptID_Read)
            {
                // Each script id maps to its own command type, and an unknown id yields null, so
                // callers must handle a null script.
                return new WorkingHoursCommand(commManager);
            }
            // Check if the working minutes script is requested.
            else if (scriptId == Strings.ScriptID_RequestData1)
            {
                return new WorkingMinutesCommand(commManager);
            }
            // Check if the working minutes bytes script is requested.
            else if (scriptId == Strings.ScriptID_Write)
            {
                return new WorkingMinutesBytesCommand(commManager);
            }

            // If there is no valid type available, return null
            return null;
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <param name="featureVersion">Version of the feature.</param>
        /// <param name="featureId">The feature identifier.</param>
        /// <param name="readableName">Name of the readable.</param>
        /// <param name="specialParametersObject">The special parameters object.</param>
        /// <returns></returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The feature id and short name always come from FeatureSet, so the featureId and
            // readableName arguments are ignored.
            return new WorkingHoursViewModel(FeatureSet.WorkingHours.FeatureId, FeatureSet.WorkingHours.ShortName, featureVersion);
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="readNode">The node that has requested the data to that node, if the data comes without asking converts the properties into node</param>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {

        }

        /// <summary>
        /// Gets the data serializer.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="featureSet">The features.</param>
        /// <param name="privilegesData">The user privileges data.</param>
        /// <returns></returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // A view model of another type makes the "as" cast give null, so the handler would
            // hold a null model.
            return new WorkingHoursDataHandler(viewModel as WorkingHoursViewModel);
        }
    }
}
