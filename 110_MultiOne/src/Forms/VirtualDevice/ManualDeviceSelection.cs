/*
 * Lets the user pick one supported device type for a communication mode. The constructor loads the
 * device rows from the database into _devices, then builds a product-group filter from that list.
 * Choosing a group rebinds the device combo to the matching devices, sorted by display name. The
 * device combo's selection is mirrored into _selectedDevice, which OK checks before closing with
 * DialogResult.OK. SelectedDevice exposes the choice and throws once the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LordeMex;

using DatabaseHandler;

namespace MultiOne.Forms.VirtualDevice
{
    public partial class ManualDeviceSelection : Form
    {
        private PrivilegesWrapper.IPrivilegesAdapter _privileges = new PrivilegesNative();
        private readonly ISqliteDatabaseHandler _databaseHandler;

        private List<DeviceSelection> _devices;
        private DeviceSelection _selectedDevice;

        public ManualDeviceSelection(ISqliteDatabaseHandler databaseHandler, CommunicationMode communicationMode)
        {
            _databaseHandler = databaseHandler;

            InitializeComponent();
            // InitializeDevices must run first because InitializeComboboxes builds the group list
            // from _devices. The group combo's selection change then fills the device combo
            // through CboProductGroupSelectedIndexChanged.
            InitializeDevices(communicationMode);
            InitializeComboboxes();
            
            // Colors
            BackColor = LordeMex.ColorScheme.GeneralColors.BackgroundColor1;

            // The resource value is stored as the link's data so that LblLinkClicked can open it.
            // The label starts hidden.
            var link = new LinkLabel.Link();
            link.LinkData = Properties.Resources.supportedDevicesList;
            lblLink.Links.Add(link);
            lblLink.LinkBehavior = LinkBehavior.NeverUnderline;
            lblLink.Text = Properties.Resources.supportedDevicesLinkText;
            lblLink.Visible = false;
        }

        public DeviceSelection SelectedDevice
        {
            get
            {
                CheckDisposedStatus();

                return _selectedDevice;
            }
        }

        /// <summary>
        /// Guards SelectedDevice so that the choice cannot be read from a form that has already
        /// been disposed.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        /// <summary>
        /// Asks the database for the drivers matching the mode's displayable protocol string and
        /// the application type, passing an empty driver-type id array. On an SQLite error it shows
        /// a message and leaves _devices empty, so the filter offers only "&lt;All&gt;" and the
        /// device list is empty.
        /// </summary>
        private void InitializeDevices(CommunicationMode communicationMode)
        {
            DataTable devicesTable;
            try
            {
                var driverTypeIds = new int[] { };
                devicesTable = _databaseHandler.GetSupportedDriversByProtocol(GuiUtility.GetDisplayableProtocolString(communicationMode), ApplicationState.ApplicationType, driverTypeIds);
            }
            catch (System.Data.SQLite.SQLiteException)
            {
                ZentevikMessageBox.Show(Strings.DatabaseException, Strings.DatabaseError);
                _devices = new List<DeviceSelection>();
                return;
            }

            _devices = new List<DeviceSelection>();
            // Any row with a missing or wrongly typed column, DBNull included, aborts the whole
            // load as an IOException that carries the original message.
            try
            {
                foreach (DataRow row in devicesTable.Rows)
                {
                    _devices.Add(new DeviceSelection()
                    {
                        ID = Convert.ToInt32(row["typeid"]),
                        GroupID = Convert.ToInt32(row["groupid"]),
                        GroupName = (string)row["groupname"],
                        DisplayName = (string)row["typename"],
                        Version = (string)row["version"],
                        DeviceDisplayName = (string)row["groupname"] + " " + (string)row["typename"] + " " + (string)row["version"]
                    });
                }
            }
            catch (Exception ex)
            {
                throw new IOException("The data has an invalid format: " + ex.Message);
            }
        }

        private void InitializeComboboxes()
        {
            
            var data = new List<KeyValuePair<int, string>>();
            data.Add(new KeyValuePair<int, string>(0, "<All>"));
            // Distinct compares KeyValuePair values, so rows sharing both group id and name
            // collapse into one entry. The same id with two different names would still produce
            // two entries.
            data.AddRange(_devices.Select(d => new KeyValuePair<int, string>(d.GroupID, d.GroupName)).Distinct().ToList());

            cboProductGroup.DataSource = data;
            cboProductGroup.ValueMember = "Key";
            cboProductGroup.DisplayMember = "Value";

            cboProductGroup.SelectedIndex = 0; // "<All>"
        }

        private void CboProductGroupSelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected, and the device list is left as it was.
            if (cboProductGroup.SelectedIndex > -1)
            {
                //filter the devices
                if (cboProductGroup.SelectedIndex == 0)
                {
                    cboDevice.DataSource = _devices.OrderBy(d => d.DeviceDisplayName).ToList();
                }
                else
                {
                    // The bound items are KeyValuePair<int, string>, so the group id is read from
                    // Key.
                    int selectedGroupId = ((KeyValuePair<int, string>)cboProductGroup.SelectedItem).Key;
                    cboDevice.DataSource = _devices.Where(d => d.GroupID == selectedGroupId).OrderBy(d => d.DeviceDisplayName).ToList();
                }

                cboDevice.ValueMember = "ID";
                cboDevice.DisplayMember = "DeviceDisplayName";
            }
        }

        private void CboDeviceSelectedIndexChanged(object sender, EventArgs e)
        {
			// Holds the bound DeviceSelection, or null when the combo has no selected item.
			_selectedDevice = (DeviceSelection)cboDevice.SelectedItem;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // Compares references, so OK closes the dialog only when the recorded selection is the
            // very object the combo currently holds. Otherwise a message is shown and the dialog
            // stays open.
            if(_selectedDevice == cboDevice.SelectedItem)
            {
                DialogResult = DialogResult.OK;
			    Close();
            }
            else
            {
                ZentevikMessageBox.Show(Strings.AddVirtualDevice);
            }
        }

        private void ManualDeviceSelection_FormClosing(object sender, FormClosingEventArgs e)
        {
            UnsubscribeToEvents();
        }

        private void UnsubscribeToEvents()
        {
        }
       
        private void LblLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Data that is not a string, or is empty, is ignored.
            var link = e.Link.LinkData as string;
            if (!string.IsNullOrEmpty(link))
                Process.Start(link);
        }
    }

    /// <summary>
    /// One supported driver type row. DeviceID, ProtocolId and ProtocolName are not filled in by
    /// InitializeDevices.
    /// </summary>
    public class DeviceSelection
    {
        public int ID { get; set; }

        public int GroupID { get; set; }
        public string GroupName { get; set; }

        public string DisplayName { get; set; }
        public string Version { get; set; }
        public string DeviceDisplayName { get; set; }

        public int DeviceID { get; set; }
        public int ProtocolId { get; set; }
        public string ProtocolName { get; set; }
        /// <summary>
        /// Matches GroupName exactly and case-sensitively. Any other value, null included, yields
        /// Undefined.
        /// </summary>
        public NetworkLayout.DeviceType GetDeviceType()
        {
            switch (GroupName)
            {
                case "HID":
                    return NetworkLayout.DeviceType.HidDriver;
                case "FLUO":
                    return NetworkLayout.DeviceType.FlouDriver;
                case "LED":
                    return NetworkLayout.DeviceType.LedDriver;
                case "CONTROL":
                    return NetworkLayout.DeviceType.ControlDriver;
                case "SwitchBox":
                    return NetworkLayout.DeviceType.SwitchBoxDriver;
                default:
                    return NetworkLayout.DeviceType.Undefined;
            }
        }
    }


}
