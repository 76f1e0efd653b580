/*
 * Groups the device layer, communication manager, preferences manager, focus delegate and logger
 * as settable properties, so forms receive them as one object.
 */
using CommLayer;
using Logging;
using System.Dynamic;
using DeviceLayerInterface;

namespace MultiOne.Forms
{
    public class FormData
    {
        public IDeviceLayer DeviceLayer { get; set; }
        public ICommunicationManager CommManager { get; set; }
        public PreferencesManager PreferencesManager { get; set; }

        public FocusDelegate FocusDelegate { get; set; }
        public ILogging Logger { get; set; }
    }
}
