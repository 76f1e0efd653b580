using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using CapabilitiesModule;
using DatabaseHandler;
using DeviceLayerInterface;
using LordeMex;
using MultiOne.Forms.Network;
using MultiOne.Privileges;
using NetworkLayout;

namespace MultiOne.Forms
{
    /// <summary>Dialog layout shared by the small dialogs: content on top, OK and Cancel below.</summary>
    internal class DialogBase : Form
    {
        protected readonly TableLayoutPanel Content = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        protected readonly FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };

        protected DialogBase(string title, bool withCancel = true)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Width = 420;
            Height = 320;
            BackColor = ColorScheme.GeneralColors.BackgroundColor1;
            var ok = new ZentevikButton { Text = "OK", Width = 90 };
            ok.Click += (sender, args) => { if (Accept()) { DialogResult = DialogResult.OK; Close(); } };
            Buttons.Controls.Add(ok);
            AcceptButton = ok;
            if (withCancel)
            {
                var cancel = new ZentevikButton { Text = "Cancel", Width = 90, DialogResult = DialogResult.Cancel };
                Buttons.Controls.Add(cancel);
                CancelButton = cancel;
            }
            Controls.Add(Content);
            Controls.Add(Buttons);
        }

        /// <summary>Checks and takes over the input; false keeps the dialog open.</summary>
        protected virtual bool Accept() => true;

        protected void AddRow(string caption, Control control)
        {
            Content.Controls.Add(new ZentevikLabel { Text = caption, AutoSize = true });
            Content.Controls.Add(control);
        }
    }

    /// <summary>Asks for a new DALI short address (0-63) for the selected device.</summary>
    internal class InputBox : DialogBase
    {
        private readonly NumericUpDown _address = new NumericUpDown { Minimum = 0, Maximum = 63 };

        internal InputBox(byte shortAddress)
            : base(DaliNetworkResources.SetAddressText)
        {
            Height = 150;
            _address.Value = Math.Min(shortAddress, (byte)63);
            AddRow(DaliNetworkResources.SetAddressText, _address);
        }

        internal byte ShortAddress => (byte)_address.Value;
    }

    /// <summary>
    /// Members of a group: every device of the selected network, those in the group ticked. The
    /// changes are handed back as devices to remove and devices to add.
    /// </summary>
    internal class GroupConfigurationForm : DialogBase
    {
        private readonly NetworkNode _group;
        private readonly CheckedListBox _devices = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, Height = 200 };

        internal GroupConfigurationForm(NetworkNode group, GroupsViewModel viewModel)
            : base(group.ToString())
        {
            _group = group;
            Content.ColumnCount = 1;
            Content.Controls.Add(_devices);
            IEnumerable<NetworkNode> devices = viewModel.SelectedNodeForGroups?.Nodes ?? Enumerable.Empty<NetworkNode>();
            foreach (NetworkNode device in devices)
                _devices.Items.Add(device, group.Nodes.Contains(device));
        }

        internal IEnumerable<NetworkNode> DevicesToRemove { get; private set; } = Enumerable.Empty<NetworkNode>();

        internal IEnumerable<NetworkNode> DevicesToAdd { get; private set; } = Enumerable.Empty<NetworkNode>();

        protected override bool Accept()
        {
            List<NetworkNode> ticked = _devices.CheckedItems.Cast<NetworkNode>().ToList();
            DevicesToRemove = _group.Nodes.Where(device => !ticked.Contains(device)).ToList();
            DevicesToAdd = ticked.Where(device => !_group.Nodes.Contains(device)).ToList();
            return true;
        }
    }

    /// <summary>The group configuration dialog for DALI groups.</summary>
    internal class GroupConfigurationDaliForm : GroupConfigurationForm
    {
        internal GroupConfigurationDaliForm(NetworkNode group, GroupsViewModel viewModel)
            : base(group, viewModel)
        {
        }
    }

    /// <summary>
    /// The groups of one device: every group of the network, those holding the device ticked. The
    /// changes are handed back as groups to remove it from and groups to add it to.
    /// </summary>
    internal class DeviceGroupConfigurationForm : DialogBase
    {
        private readonly NetworkNode _device;
        private readonly List<NetworkNode> _groups;
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, Height = 200 };

        internal DeviceGroupConfigurationForm(NetworkNode device, NetworkNode network)
            : base(device.ToString())
        {
            _device = device;
            _groups = network?.Groups.ToList() ?? new List<NetworkNode>();
            Content.ColumnCount = 1;
            Content.Controls.Add(_list);
            foreach (NetworkNode group in _groups)
                _list.Items.Add(group, group.Nodes.Contains(device));
        }

        internal IEnumerable<NetworkNode> GroupsToRemoveFrom { get; private set; } = Enumerable.Empty<NetworkNode>();

        internal IEnumerable<NetworkNode> GroupsToAddTo { get; private set; } = Enumerable.Empty<NetworkNode>();

        protected override bool Accept()
        {
            List<NetworkNode> ticked = _list.CheckedItems.Cast<NetworkNode>().ToList();
            GroupsToRemoveFrom = _groups.Where(group => group.Nodes.Contains(_device) && !ticked.Contains(group)).ToList();
            GroupsToAddTo = ticked.Where(group => !group.Nodes.Contains(_device)).ToList();
            return true;
        }
    }

    /// <summary>Adds an access level of the user's own: name, level number and password.</summary>
    internal class CustomAccessLevelForm : DialogBase
    {
        private readonly TextBox _name = new TextBox { Width = 200 };
        private readonly NumericUpDown _level = new NumericUpDown { Minimum = 0, Maximum = 255 };
        private readonly TextBox _password = new TextBox { Width = 200, UseSystemPasswordChar = true };

        internal CustomAccessLevelForm()
            : base(MenuStrip.MenuStripResources.AccessLevelButtonAddCustomLevel)
        {
            Height = 200;
            AddRow("Name", _name);
            AddRow("Level", _level);
            AddRow("Password", _password);
        }

        protected override bool Accept()
        {
            try
            {
                AccessControl.AddLevel(new AccessLevel((byte)_level.Value, _name.Text, new SimpleAccessLevelPassword(_password.Text), true));
                return true;
            }
            catch (ArgumentException exception)
            {
                ZentevikMessageBox.Show(this, exception.Message, Text);
                return false;
            }
        }
    }

    /// <summary>The devices the program supports, as the device database lists them.</summary>
    internal class SupportedDriversForm : DialogBase
    {
        internal SupportedDriversForm()
            : base(MenuStrip.MenuStripResources.SupportedDevicesMenuItemText, false)
        {
            Width = 700;
            Height = 500;
            FormBorderStyle = FormBorderStyle.Sizable;
            Content.ColumnCount = 1;
            var grid = new ZentevikDataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            Content.Controls.Add(grid);
            grid.DataSource = SqliteDatabaseHandler.Instance.GetSupportedDrivers(ApplicationState.ApplicationType);
        }
    }

    /// <summary>Picks a device type from the database and adds a virtual device of it to the DALI network.</summary>
    internal class VirtualDeviceCreationForm : VirtualDevice.ManualDeviceSelection
    {
        internal VirtualDeviceCreationForm()
            : base(SqliteDatabaseHandler.Instance, CommunicationMode.DALI)
        {
        }
    }

    /// <summary>
    /// The licence state: activated or not, the licence details and the code support asks for.
    /// An activated licence can be deactivated here. At start-up the dialog offers to start the
    /// program.
    /// </summary>
    internal class ActivationForm : DialogBase
    {
        private readonly PrivilegesController _privilegesController;

        internal ActivationForm(PrivilegesController privilegesController, bool beforeApplicationRuns, Preferences preferences, global::Logging.ILogging logger)
            : base(beforeApplicationRuns ? ActivationFormStrings.TitleBeforeApplicationRuns : ActivationFormStrings.Profile, false)
        {
            _privilegesController = privilegesController;
            Width = 520;
            PrivilegesWrapper.IPrivilegesAdapter privileges = privilegesController.Privileges;
            AddRow(ActivationFormStrings.Profile, new ZentevikLabel { AutoSize = true, Text = privileges.IsActivated ? ActivationFormStrings.Activated : ActivationFormStrings.NotActivated });
            foreach (KeyValuePair<string, string> detail in privileges.GetDisplayableLicenseDetails())
                AddRow(detail.Key, new ZentevikLabel { AutoSize = true, Text = detail.Value });
            AddRow(ActivationFormStrings.Key, new TextBox { ReadOnly = true, Width = 300, Text = privileges.GetDisplayableBackdoorCode() });
            if (privileges.IsActivated)
            {
                var deactivate = new ZentevikButton { Text = ActivationFormStrings.Deactivate, Width = 110 };
                deactivate.Click += DeactivateClick;
                Buttons.Controls.Add(deactivate);
            }
        }

        private void DeactivateClick(object sender, EventArgs e)
        {
            if (ZentevikMessageBox.Show(this, ActivationFormStrings.ConfirmDeactivateText, ActivationFormStrings.ConfirmDeactivateTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            if (!_privilegesController.Privileges.DeActivate())
                ZentevikMessageBox.Show(this, ActivationFormStrings.Error_DeactivationFailed, ActivationFormStrings.Error_DeactivationFailedTitle);
            else
                Close();
        }
    }

    /// <summary>Tells that the program stopped on an error and where its crash log is; the log can be opened.</summary>
    internal static class ErrorDialog
    {
        internal static void Show(IWin32Window owner, string errorLogLocation)
        {
            string text = string.Format("{0}{1}{1}{2}", string.Format(Strings.ExceptionOccurred, Application.ProductName), Environment.NewLine, errorLogLocation);
            if (ZentevikMessageBox.Show(owner, text, Strings.Error, MessageBoxButtons.YesNo) == DialogResult.Yes && System.IO.File.Exists(errorLogLocation))
                Process.Start(errorLogLocation);
        }
    }
}
