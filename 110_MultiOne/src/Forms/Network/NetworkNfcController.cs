using CommLayer;
using DeviceLayerInterface;
using MultiOne.UserActions;
using System.Windows.Forms;

namespace MultiOne.Forms.Network
{
    /// <summary>
    /// Controller of the NFC network panel (NetworkNfcViewFactory): the base's scan and selection, and virtual
    /// devices picked from the NFC device types.
    /// </summary>
    class NetworkNfcController : NetworkController
    {
        public NetworkNfcController(NetworkViewModel model, ICommunicationManager commManager, IDeviceLayer devLayer, Preferences preferences, Control mainForm)
            : base(model, commManager, devLayer, preferences, mainForm)
        {
        }

        protected override void AddActualVirtualDevice()
        {
            UserActionsController.AddVirtualDevice(ViewModel, CommunicationMode.NFC);
        }
    }
}
