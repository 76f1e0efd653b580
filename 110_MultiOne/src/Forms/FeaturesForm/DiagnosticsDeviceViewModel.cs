/*
 * Device view model that reports the DIAGNOSTICS feature type and narrows any feature list to
 * entries of that type, returning a new list.
 */
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using FeaturesHandler;
using Utility;

namespace MultiOne.Forms.FeaturesForm
{
    public class DiagnosticsDeviceViewModel : FeaturesFormDeviceViewModel
    {
        internal DiagnosticsDeviceViewModel(IDeviceLayer deviceLayer) : base(deviceLayer)
        {

        }

        internal override FeatureType FeatureType => FeatureType.DIAGNOSTICS;

        internal override List<IFeatureInfo> FilterFeatures(List<IFeatureInfo> features)
        {
            return features.Where(x => x.FeatureType == FeatureType.DIAGNOSTICS).ToList();
        }
    }
}
