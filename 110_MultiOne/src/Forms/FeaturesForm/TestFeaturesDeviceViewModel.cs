/*
 * Device view model for device-test features that reports DEVICE_TEST and filters a feature list
 * to entries matching that type, returning a new list.
 */
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using FeaturesHandler;
using Utility;

namespace MultiOne.Forms.FeaturesForm
{
    public class TestFeaturesDeviceViewModel : FeaturesFormDeviceViewModel
    {
        public TestFeaturesDeviceViewModel(IDeviceLayer deviceLayer) : base(deviceLayer)
        {
        }

        internal override FeatureType FeatureType => FeatureType.DEVICE_TEST;

        internal override List<IFeatureInfo> FilterFeatures(List<IFeatureInfo> features)
        {
            return features.Where(x => x.FeatureType == FeatureType).ToList();
        }
    }
}
