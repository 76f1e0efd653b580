/*
 * Registers the active cooling feature with the host: it reports the feature id and builds the
 * fan-controller script, the view model and the data handler.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureActiveCooling
{
	public class FeatureActiveCooling : IFeaturePlugin
	{
		public string FeatureId
		{
			get
			{
				return FeatureSet.ActiveCooling.FeatureId;
			}
		}
		public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
		{
			FeatureScript result;
			// Only this one script id is supported; any other id returns null.
			if (scriptId == LocalizedTextLookup.my(16522))
			{
				result = new FanController(commManager);
			}
			else
			{
				result = null;
			}
			return result;
		}
		public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
		{
			// The featureId, readableName and special-parameter arguments are ignored; the id and
			// name always come from FeatureSet.ActiveCooling.
			return new ActiveCoolingViewModel(FeatureSet.ActiveCooling.FeatureId, FeatureSet.ActiveCooling.ShortName, featureVersion, null);
		}
		public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
		{
		}
		public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
		{
			// A view model of any other type becomes null through the as-cast before it reaches
			// the handler.
			return new ActiveCoolingDataHandler(viewModel as ActiveCoolingViewModel);
		}
	}
}
