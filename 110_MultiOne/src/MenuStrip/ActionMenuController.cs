using System.Linq;
using System.Windows.Forms;
using MultiOne.Forms;
using MultiOne.Forms.Network;

namespace MultiOne.MenuStrip
{
    /// <summary>
    /// Menu controller class for the menu strip action related menu buttons.
    /// </summary>
    abstract class ActionMenuController : MenuController
    {
        internal ActionMenuController(FormController formControl, MainController mainControl, Control mainForm) 
                                    : base(formControl, mainControl, mainForm)
        {
        }

        internal virtual void Scan()
        {
            FormControl.NetworkControl.Discover();
        }

        internal virtual void Read()
        {
            MainControl.Read();
        }

        internal virtual void Write()
        {
            MainControl.Write();
        }
        internal virtual void WriteNetwork()
        {
            MainControl.WriteNetwork();
        }
        internal virtual void Reset()
        {
            MainControl.Reset();
        }

        internal void AddVirtualDevice()
        {
            FormControl.AddVirtualDevice();
        }
    }

    /// <summary>
    /// Action menu controller that adds network commands: firmware update, commissioning, user
    /// groups and diagnostics export.
    /// </summary>
    class DaliActionMenuController : ActionMenuController
    {
        private readonly NetworkViewModel _network;

        internal DaliActionMenuController(FormController formControl, MainController mainControl, Control mainForm) 
                                    : base(formControl, mainControl, mainForm)
        {
            // The view model is read once here; both enable checks below use this same instance.
            _network = formControl.NetworkControl.NetworkViewModel;
        }

        /// <summary>
        /// Remote firmware update enabled if there is atleast one first level node.
        /// </summary>
        /// <returns></returns>
        internal bool RemoteFirmwareUpdateEnabled()
        {
            // True only when the root has children and its first child has children of its own.
            // Only that first child is examined. A root with one child that has no nodes returns
            // false.
            return _network.Network.Root.HasNodes && _network.Network.Root.Nodes.First().HasNodes;
        }

        /// <summary>
        /// Diagnostics export enabled if there is atleast one device in the network.
        /// </summary>
        /// <returns></returns>
        internal bool ExportDiagnosticsEnabled()
        {
            // Same condition as RemoteFirmwareUpdateEnabled: the first child of the root must
            // itself have nodes.
            return _network.Network.Root.HasNodes && _network.Network.Root.Nodes.First().HasNodes;
        }

        /// <summary>
        /// Start the remote firmware update process.
        /// </summary>
        internal void ExecuteRemoteFirmwareUpdate()
        {
            MainControl.ShowSoftwareUpdateForm();
        }

        /// <summary>
        /// Start the commission process.
        /// </summary>
        internal void Commission()
        {
            FormControl.NetworkControl.Commission();
        }

        internal void AddUserGroup()
        {
            FormControl.AddUserGroup();
        }

        internal void DiagnosticsExport()
        {
            MainControl.ShowDiagnosticsExportForm();
        }

        internal bool NetworksTabMenuEnabled()
        {
            return FormControl.IsNetworkTabActive();
        }
    }
}
