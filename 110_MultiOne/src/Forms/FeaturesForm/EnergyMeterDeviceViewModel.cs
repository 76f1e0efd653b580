/*
 * Energy-meter variant of the features view model: it filters a feature list down to entries whose
 * FeatureType is EnergyMeter and returns them as a new list.
 */
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using Utility;

namespace MultiOne.Forms.FeaturesForm
{
	public class EnergyMeterDeviceViewModel : FeaturesFormDeviceViewModel
	{
		internal EnergyMeterDeviceViewModel(IDeviceLayer deviceLayer) : base(deviceLayer)
		{
		}

		internal override FeatureType FeatureType => FeatureType.EnergyMeter;

		internal override List<FeaturesHandler.IFeatureInfo> FilterFeatures(List<FeaturesHandler.IFeatureInfo> features)
		{
			return features.Where(x => x.FeatureType == FeatureType).ToList();
		}
	}
}
