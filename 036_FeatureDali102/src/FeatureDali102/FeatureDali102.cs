/*
 * Acts as the plugin entry point for the DALI 102 feature and hands each request to a
 * feature-specific class. The view model it creates is later filled by DaliViewModelInitializer
 * and wrapped by Dali102DataHandler. Script lookup is by exact id.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureDali102
{
	public class FeatureDali102 : IFeaturePlugin
	{
		public string FeatureId => FeatureSet.Dali102.FeatureId;

		public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
		{
			// Any other id, including null, returns null, so callers must handle a missing script.
			if (scriptId == "Dali102_Script")
			{
				return new Dali102MemoryBankHandler(commManager);
			}
			return null;
		}

		public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
		{
			// The id and short name always come from FeatureSet.Dali102, whatever featureId or
			// readableName the caller passes.
			return new Dali102ViewModel(FeatureSet.Dali102.FeatureId, FeatureSet.Dali102.ShortName, featureVersion);
		}

		public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
		{
			DaliViewModelInitializer.Initialize(properties, viewModel);
		}

		public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
		{
			return new Dali102DataHandler(viewModel);
		}
	}
}
