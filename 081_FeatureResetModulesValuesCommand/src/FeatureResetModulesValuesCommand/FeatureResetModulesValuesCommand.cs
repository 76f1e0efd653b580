/*
 * Connects the reset-modules-values feature to the host. For its one script id it builds a
 * MemoryBankResetter over the given communication manager. It also hands out a new
 * ResetModulesValuesCommandViewModel and a ResetModulesValuesDataHandler that reads and writes
 * that model. The handler expects the model that GetViewModel produced, so a model of another type
 * reaches it as null.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureResetModulesValuesCommand.Properties;
using NetworkLayout;
using System.Diagnostics.CodeAnalysis;
using Utility;

namespace FeatureResetModulesValuesCommand
{
    public class FeatureResetModulesValuesCommand : IFeaturePlugin
    {
        public string FeatureId => Utility.FeatureSet.ResetModulesValuesCommand.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            switch (scriptId)
            {
                case Utility.FeatureSet.ScriptIdResetModulesValuesCommand:
                    return new MemoryBankResetter(commManager);
            }
            // Any other script id gets null.
            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            var viewModel = new ResetModulesValuesCommandViewModel(Utility.FeatureSet.ResetModulesValuesCommand.FeatureId,
                                                                   Utility.FeatureSet.ResetModulesValuesCommand.ShortName,
                                                                   featureVersion);

            return viewModel;
        }

        /// <summary>
        /// Left empty, because the view model already sets its limits and defaults in its own
        /// constructor.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as cast passes null to the handler when the model is not a
            // ResetModulesValuesCommandViewModel.
            return new ResetModulesValuesDataHandler(viewModel as ResetModulesValuesCommandViewModel);
        }
    }
}
