/*
 * Declares a list of available interface names and nullable support flags for AmpDim, minimum dim
 * level and line switch.
 */
using System.Collections.Generic;

namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesInterfaceSelection
    {
        List<string> AvailableInterfaces { get; set; }
        bool? SupportsAmpDim { get; set; }
        bool? SupportsMinDimLevel { get; set; }
        bool? SupportsLineSwitch { get; set; }
    }
}
