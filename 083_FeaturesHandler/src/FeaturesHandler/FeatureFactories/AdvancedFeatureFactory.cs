/*
 * Builds the feature list for the Advanced profile. The base step looks up the plugin for the
 * EcoFactoryLink feature and, if one is loaded, wraps its view model and data handler into one
 * FeatureInfo. The hardware step adds nothing. ExpertFeatureFactory inherits the base step
 * unchanged and extends the hardware step.
 */
using System.Collections.Generic;
using FeaturesHandler.DataHandler;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeaturesHandler.FeatureFactories
{
	public class AdvancedFeatureFactory:AbstractFeatureFactory
	{
		internal override void AddBaseFeatures(List<IFeatureInfo> featureListToBuild, IProductActivator privileges)
		{
			IFeaturePlugin featurePlugin = FeaturePluginLoader.FindPlugin(FeatureSet.EcoFactoryLink.FeatureId);
			// When no plugin is found, the list is left unchanged rather than failing.
			if (featurePlugin != null)
			{
				//Creates OptionsEcoFactory feature
				FeatureViewModel featureViewModel = featurePlugin.GetViewModel(0, string.Empty);
				FeatureDataHandlerBase featureModuleDataHandler = featurePlugin.GetDataHandler(featureViewModel);
				// GetApplicationProfile is virtual, so a derived factory passes its own profile
				// here; ExpertFeatureFactory passes Expert.
				IScriptDataHandler scriptDataHandler = new ScriptDataHandler(featureModuleDataHandler, privileges, GetApplicationProfile(), isResettable: false);
				// The plugin's data handler must implement IFileDataHandler, or this cast throws.
				featureListToBuild.Add(new FeatureInfo(scriptDataHandler, (IFileDataHandler)featureModuleDataHandler, FeatureSet.EcoFactoryLink, featureViewModel, featureViewModel.FeatureVersion, privileges));
			}
		}

		internal override void AddHardwareFeatures(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
		{

		}

		protected override ApplicationProfile GetApplicationProfile()
		{
			return ApplicationProfile.Advanced;
		}
	}
}
