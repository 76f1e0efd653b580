/*
 * Builds and refreshes the DALI Actions menu, Tools menu and toolbar on top of the shared
 * MenuStripCollection base. CreateActionMenu and CreateToolsMenu get fresh items from
 * MenuStripFactory, hook their clicks to DaliActionMenuController or DaliToolsMenuController, and
 * add them to the menus. UpdateActionMenuItems and UpdateToolsMenuItems then set visibility and
 * enabled state from ApplicationState and those controllers. The update methods dereference item
 * fields that only the create methods assign, so creation must run before any update.
 */
using System;
using System.Windows.Forms;
using CommLayerInterface;
using MultiOne.Forms;
using MultiOne.FirmwareUpdate;
using LordeMex;
using Utility;

namespace MultiOne.MenuStrip
{
    /// <summary>
    /// Dali menu strip collection
    /// </summary>
    internal class DaliMenuStripCollection : MenuStripCollection
    {
        /// <summary>
        /// Kept with its DALI type alongside the base's copy of the same object, because this class
        /// calls DALI-only members such as Commission, AddUserGroup and DiagnosticsExport.
        /// </summary>
        private readonly DaliActionMenuController _daliActionMenuController;
        private readonly DaliToolsMenuController _daliToolsMenuControl;
        /// <summary>
        /// These four items stay null until CreateActionMenu runs GetDaliActionMenuItems, and each
        /// rebuild replaces them with new instances.
        /// </summary>
        private ToolStripMenuItem _remoteFirmwareUpdateMenu;
        private ToolStripMenuItem _diagnosticsExportMenu;
        private ToolStripMenuItem _commissionMenu;
        private ToolStripMenuItem _userGroupMenu;

        /// <summary>
        /// daliMenustripCollection
        /// </summary>
        internal DaliMenuStripCollection(FileMenuController fileMenuController,
            DaliActionMenuController daliActionMenuController,
            ViewMenuController viewMenuController,
            DaliToolsMenuController toolsMenuController,
            HelpMenuController helpMenuController,
            ApplicationState state,
            MainController mainControl,
            FormController formController,
            ToolStrip toolStrip,
            ToolStripMenuItem actionsMenu,
            ToolStripMenuItem fileMenu,
            ToolStripMenuItem toolsMenu,
            ToolStripMenuItem viewMenu,
            ToolStripMenuItem helpMenu)
            : base(fileMenuController, daliActionMenuController, viewMenuController, toolsMenuController, helpMenuController, state, mainControl, formController, toolStrip, actionsMenu, fileMenu, toolsMenu, viewMenu, helpMenu)
        {
            _daliActionMenuController = daliActionMenuController;
            _daliToolsMenuControl = toolsMenuController;
        }

        internal override void UpdateActionMenuItems()
        {
            // Runs before the drop-down count of AccessLevelButton is read further down in this
            // method.
            UpdateAccessLevelButton();
            // Virtual device and user group entries exist only for the DALI and LUNATONE profiles.
            // When hidden, their Enabled value is left unchanged.
            bool enabled = (ApplicationState.ApplicationType == ApplicationProfile.DALI ||
                            ApplicationState.ApplicationType == ApplicationProfile.LUNATONE);
            VirtualDeviceMenu.Visible = enabled;
            _userGroupMenu.Visible = enabled;
            if (enabled)
            {
                VirtualDeviceMenu.Enabled = _daliActionMenuController.NetworksTabMenuEnabled();
                _userGroupMenu.Enabled = _daliActionMenuController.NetworksTabMenuEnabled();
            }
            _commissionMenu.Visible = true;
            _commissionMenu.Enabled = true;
            ScanMenu.Text = MenuStripResources.GetScanMenuItemText;
            ScanMenu.Visible = true;
            // Both toolbar buttons need a DataContainerForm as the active document. The access
            // level button is also hidden when its drop-down is empty.
            AutoReadButton.Visible = State.ActiveDocument is DataContainerForm;
            AccessLevelButton.Visible = State.ActiveDocument is DataContainerForm && AccessLevelButton.DropDownItems.Count > 0;
            // The Enabled value set above is replaced here. Commissioning is allowed only with an
            // active document whose Status is Idle. A null active document disables it.
            var dataContainerForm = State.ActiveDocument;
            _commissionMenu.Enabled = dataContainerForm != null && dataContainerForm.Status == ReadWriteStatus.Idle;

            // The read/write, scan, firmware update and diagnostics states are recomputed on every
            // call, so they follow the current document and controller state.
            InitReadWriteButtonVisibility();
            InitScanButtonVisibility();

            InitRemoteFirmwareUpdateEnableStatus();
            InitDiagnosticsExportEnableStatus();
        }

        /// <summary>
        /// Fresh items are fetched on every call, so handlers attach to new objects instead of
        /// stacking on old ones. The menu order is Scan, Commission, firmware update, diagnostics
        /// export, virtual device, user group, separator, then Read, Write and Reset.
        /// </summary>
        protected override void CreateActionMenu()
        {
            ActionsMenu.DropDownItems.Clear();
            GetDaliActionMenuItems();
            ActionsMenu.DropDownItems.Add(ScanMenu);
            ActionsMenu.DropDownItems.Add(_commissionMenu);
            _commissionMenu.Click += CommissionMenuOnClick;
            ActionsMenu.DropDownItems.Add(_remoteFirmwareUpdateMenu);
            _remoteFirmwareUpdateMenu.Click += RemoteFirmwareUpdateOnClick;
            ActionsMenu.DropDownItems.Add(_diagnosticsExportMenu);
            _diagnosticsExportMenu.Click += (sender, args) => _daliActionMenuController.DiagnosticsExport();
            ActionsMenu.DropDownItems.Add(VirtualDeviceMenu);
            VirtualDeviceMenu.Click += VirtualDeviceMenuOnClick;
            ActionsMenu.DropDownItems.Add(_userGroupMenu);
            _userGroupMenu.Click += UserGroupMenuOnClick;
            ActionsMenu.DropDownItems.Add(new ToolStripSeparator());
            ActionsMenu.DropDownItems.Add(ReadMenu);
            ActionsMenu.DropDownItems.Add(WriteMenu);
            ActionsMenu.DropDownItems.Add(ResetMenu);
            // Read, Write, Reset and a separator go to toolbar indexes 0 to 3, ahead of anything
            // already there. AutoRead and AccessLevel are appended at the end. The toolbar itself
            // is not cleared here.
            ToolStrip.Items.Insert(0, ReadButton);
            ToolStrip.Items.Insert(1, WriteButton);
            ToolStrip.Items.Insert(2, ResetButton);
            ToolStrip.Items.Insert(3, new ToolStripSeparator());
            ToolStrip.Items.Add(AutoReadButton);
            ToolStrip.Items.Add(AccessLevelButton);
        }

        /// <summary>
        /// Must run before CreateActionMenu subscribes to Click and adds the items, because those
        /// fields are null until assigned here.
        /// </summary>
        protected void GetDaliActionMenuItems()
        {
            _commissionMenu = MenuStripFactory.GetCommissionMenuItem();
            VirtualDeviceMenu = MenuStripFactory.GetVirtualDeviceMenuItem();
            _remoteFirmwareUpdateMenu = MenuStripFactory.GetRemoteFirmwareUpdateMenuItem();
            _userGroupMenu = MenuStripFactory.GetAddUserGroupMenuItem();
            _diagnosticsExportMenu = MenuStripFactory.GetDiagnosticsExportMenuItem();
        }

        /// <summary>
        /// Each call re-reads the controller's current answer, so availability changes show up on
        /// the next update.
        /// </summary>
        private void InitRemoteFirmwareUpdateEnableStatus()
        {
            _remoteFirmwareUpdateMenu.Enabled = _daliActionMenuController.RemoteFirmwareUpdateEnabled();
        }

        private void InitDiagnosticsExportEnableStatus()
        {
            _diagnosticsExportMenu.Enabled = _daliActionMenuController.ExportDiagnosticsEnabled();
        }

        private void RemoteFirmwareUpdateOnClick(object sender, EventArgs eventArgs)
        {
            _daliActionMenuController.ExecuteRemoteFirmwareUpdate();
        }

        private void CommissionMenuOnClick(object sender, EventArgs eventArgs)
        {
            _daliActionMenuController.Commission();
        }

        private void UserGroupMenuOnClick(object sender, EventArgs eventArgs)
        {
            _daliActionMenuController.AddUserGroup();
        }

        /// <summary>
        /// The base items come first, then the DALI ones, and both must exist before handlers are
        /// attached. Drop-down index 0 is wired to enable and index 1 to disable, so each factory
        /// sub-menu must supply at least two items in that order.
        /// </summary>
        protected override void CreateToolsMenu()
        {
            ToolsMenu.DropDownItems.Clear();
            GetToolsMenuItems();
            GetDaliToolsMenuItems();
            PreferencesMenu.Click += PreferencesMenuOnClick;
            ConnectionSettingsMenu.Click += ConnectionSettingsMenuOnClick;
            PowerSupplyMenu.DropDownItems[0].Click += PowerSupplyEnableMenuOnClick;
            PowerSupplyMenu.DropDownItems[1].Click += PowerSupplyDisableMenuOnClick;
            GlitchFilterMenu.DropDownItems[0].Click += GlitchFilterEnableMenuOnClick;
            GlitchFilterMenu.DropDownItems[1].Click += GlitchFilterDisableMenuOnClick;

            ToolsMenu.DropDownItems.Add(PreferencesMenu);
            ToolsMenu.DropDownItems.Add(ConnectionSettingsMenu);
            ToolsMenu.DropDownItems.Add(PowerSupplyMenu);
            ToolsMenu.DropDownItems.Add(GlitchFilterMenu);
        }

        protected void GetDaliToolsMenuItems()
        {
            PowerSupplyMenu = MenuStripFactory.GetPowerSupplyMenu();
            GlitchFilterMenu = MenuStripFactory.GetGlitchFilterMenu();
        }

        /// <summary>
        /// Checks are case-sensitive substring matches on the selected interface name, which must
        /// not be null. Power supply control shows for DaliBuster2 or Lunatone interfaces. The
        /// glitch filter shows only for DaliBuster2 and only while a sniffing form is active.
        /// </summary>
        protected override void UpdateToolsMenuItems()
        {
            // Recomputed on every update, so switching the interface or the active form toggles
            // these menus.
            PowerSupplyMenu.Visible = State.SelectedInterface.Contains("DaliBuster2") || State.SelectedInterface.Contains("Lunatone");
            GlitchFilterMenu.Visible = State.SelectedInterface.Contains("DaliBuster2") && State.ActiveDocument is SniffingForm;
        }

        /// <summary>
        /// These four handlers forward to DaliToolsMenuController, which sends the matching
        /// one-byte control command over DALI.
        /// </summary>
        private void GlitchFilterEnableMenuOnClick(object sender, EventArgs eventArgs)
        {
            _daliToolsMenuControl.EnableGlitchFilter();
        }

        private void GlitchFilterDisableMenuOnClick(object sender, EventArgs eventArgs)
        {
            _daliToolsMenuControl.DisableGlitchFilter();
        }

        private void PowerSupplyEnableMenuOnClick(object sender, EventArgs eventArgs)
        {
            _daliToolsMenuControl.EnablePowerSupply();
        }

        private void PowerSupplyDisableMenuOnClick(object sender, EventArgs eventArgs)
        {
            _daliToolsMenuControl.DisablePowerSupply();
        }
    }
}
