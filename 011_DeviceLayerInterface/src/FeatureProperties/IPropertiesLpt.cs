/*
 * Declares only a byte-list test id mask for the LPT feature.
 */
using System.Collections.Generic;

namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesLpt
    {
        List<byte> LptTestIdMask { get; set; }
    }
}
