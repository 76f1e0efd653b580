/*
 * Extends the Advanced factory for the Expert profile by adding the two coded-light features
 * through AddFeaturesFromSet after the inherited hardware step.
 */
using System.Collections.Generic;
using FeatureGenerics.DataHandler;
using Utility;

namespace FeaturesHandler.FeatureFactories
{
	public class ExpertFeatureFactory:AdvancedFeatureFactory
	{
		internal override void AddHardwareFeatures(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
		{
			List<IFeatures> source = new List<IFeatures>
			{
				FeatureSet.CodedLightInjector,
				FeatureSet.CodedLightPwm
			};
			// The base step runs first, so anything it adds comes before the coded-light features.
			base.AddHardwareFeatures(featureListToBuild, deviceFeatures, privileges);
			AddFeaturesFromSet(source, ref featureListToBuild, deviceFeatures, privileges);
		}

		protected override ApplicationProfile GetApplicationProfile()
		{
			return ApplicationProfile.Expert;
		}
	}
}
