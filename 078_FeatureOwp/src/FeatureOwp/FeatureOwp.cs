using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureOwp
{
    /// <summary>
    /// Plug-in entry point for the password-protection feature. It hands out the view model, the
    /// data handler and the protocol script for a given script id.
    /// </summary>
    public class FeatureOwp : IFeaturePlugin
    {
        /// <summary>
        /// Gets the feature identifier.
        /// </summary>
        /// <value>
        /// The feature identifier.
        /// </value>
        public string FeatureId
        {
            get
            {
                return Utility.FeatureSet.Owp.FeatureId;
            }
        }

        /// <summary>
        /// Gets the feature view model.
        /// </summary>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureId">The feature identifier.</param>
        /// <param name="readableName">Name of the readable.</param>
        /// <param name="specialParametersObject">The special parameters object.</param>
        /// <returns>The feature view model of the input parameter <paramref name="featureVersion"/>.</returns>
        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The Owp id and short name are always used, so any featureId or readableName passed
            // in has no effect on the result.
            return new OwpViewModel(Utility.FeatureSet.Owp.FeatureId, Utility.FeatureSet.Owp.ShortName, featureVersion);
        }

        /// <summary>
        /// Gets the feature data handler.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="featureSet">The feature set. Null if not needed.</param>
        /// <param name="privilegesData">The privileges data.</param>
        /// <returns>The feature data handler to which the <paramref name="viewModel"/> belongs to.</returns>
        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The 'as' cast yields null when the view model is not an OwpViewModel, so the handler
            // is then built with a null view model.
            return new OwpDataHandler(viewModel as OwpViewModel, privilegesData);
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        /// <param name="properties">The device properties.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="readNode">The read node.</param>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        /// <summary>
        /// Gets the feature script.
        /// </summary>
        /// <param name="scriptId">The script identifier.</param>
        /// <param name="commManager">The communication manager.</param>
        /// <param name="specialParametersObject">The special parameters object.</param>
        /// <returns>The feature script of the input parameter <paramref name="scriptId"/>. Null if no such script exists.</returns>
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Each script id maps to exactly one script class. Supporting a new protocol version
            // needs both a new id in ScriptSet.Owp and a case here.
            switch (scriptId)
            {
                case Utility.ScriptSet.Owp.ScriptIdOwpV1:
                    {
                        return new OwpScriptV1(commManager);
                    }
                case Utility.ScriptSet.Owp.ScriptIdOwpV2:
                    {
                        return new OwpScriptV2(commManager);
                    }
                case Utility.ScriptSet.Owp.ScriptIdOwpV3:
                    {
                        return new OwpScriptV3(commManager);
                    }
                case Utility.ScriptSet.Owp.ScriptIdOwpV4:
                    {
                        return new OwpScriptV4(commManager);
                    }
                case Utility.ScriptSet.Owp.ScriptIdOwpV5:
                    {
                        return new OwpScriptV5(commManager);
                    }
                case Utility.ScriptSet.Owp.ScriptIdOwpV6:
                    {
                        return new OwpScriptV6(commManager);
                    }
                case Utility.ScriptSet.Owp.ScriptIdOwpV7:
                    {
                        return new OwpScriptV7(commManager);
                    }
            }

            // Unknown script ids return null rather than throwing, so callers must check the
            // result.
            return null;
        }
    }
}
