/*
 * A network controller that reuses the base constructor unchanged and replaces adding a virtual
 * device with an empty method, so that request does nothing.
 */
using CommLayer;
using DeviceLayerInterface;
using System.Windows.Forms;

namespace MultiOne.Forms.Network
{
    class NetworkNullController : NetworkController
    {
        public NetworkNullController(NetworkViewModel model, ICommunicationManager commManager, IDeviceLayer devLayer, Preferences preferences, Control mainForm)
            : base(model, commManager, devLayer, preferences, mainForm)
        {
        }

        protected override void AddActualVirtualDevice()
        {
        }
    }
}
