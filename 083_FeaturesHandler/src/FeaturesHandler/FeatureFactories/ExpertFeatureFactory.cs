using System.Collections.Generic;
using FeaturesHandler.FeatureHandler.CodedLightPwm;
using FeaturesHandler.FeatureHandler.CodedLightInjector;
using FeaturesHandler.FeatureHandler.FieldTaskTuning;
using FeaturesHandler.FeatureHandler.Diagnostics;
using FeaturesHandler.FeatureHandler.EmergencyLight;
using FeaturesHandler.FeatureHandler.Dynadimmer;
using FeaturesHandler.FeatureHandler.DynadimmerDualChannel;
using FeaturesHandler.FeatureHandler.Owp;
using FeaturesHandler.FeatureHandler.MtpIndoor;
using FeaturesHandler.FeatureHandler.OptionsEcoFactory;
using FeatureGenerics.DataHandler;
using FeaturesHandler.FeatureHandler.Alo;
using FeaturesHandler.FeatureHandler.OccupancyDaylight;
using Utility;

namespace FeaturesHandler.FeatureFactories
{
	/// <summary>
	/// Expert profile: inherits the factory-link base feature and adds both coded-light hardware
	/// features.
	/// </summary>
	public class ExpertFeatureFactory:AdvancedFeatureFactory
	{
		internal override void AddHardwareFeatures(List<IFeatureInfo> featureListToBuild, List<IFeatureSettings> deviceFeatures, IProductActivator privileges)
		{
			List<IFeatures> source = new List<IFeatures>
			{
				FeatureSet.CodedLightInjector,
				FeatureSet.CodedLightPwm
			};
			// Base currently adds nothing, but calling it first keeps any inherited hardware
			// features ahead of the coded-light ones.
			base.AddHardwareFeatures(featureListToBuild, deviceFeatures, privileges);
			// Features are added in the order of the list above.
			AddFeaturesFromSet(source, ref featureListToBuild, deviceFeatures, privileges);
		}

		protected override ApplicationProfile GetApplicationProfile()
		{
			return ApplicationProfile.Expert;
		}
	}
}
