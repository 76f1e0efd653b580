/*
 * Declares a nullable wireless interfaces byte and a byte-list test id mask.
 */
using System.Collections.Generic;

namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesFccRed
    {
        byte? FccRedWirelessInterfaces { get; set; }
        List<byte> FccRedTestIdMask { get; set; }
    }
}
