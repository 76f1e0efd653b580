/*
 * Builds and refreshes the Actions menu and toolbar for NFC mode, passing every controller and
 * menu item unchanged to the MenuStripCollection base. CreateActionMenu fills the Actions menu,
 * puts the read and write buttons at the front of the toolbar and the auto-read and access-level
 * buttons at its end. UpdateActionMenuItems then sets the scan text and the button visibility from
 * the active document held in State. VirtualDeviceMenu is created by GetNfcActionMenuItems just
 * before it is added to the menu.
 */
using System.Windows.Forms;
using CapabilitiesModule;
using MultiOne.Forms;

namespace MultiOne.MenuStrip
{
    internal class NfcMenuStripCollection : MenuStripCollection
    {
        #region Constructor

        internal NfcMenuStripCollection(FileMenuController fileMenuController,
                                        NfcActionMenuController nfcActionMenuController,
                                        ViewMenuController viewMenuController,
                                        DefaultToolsMenuController toolsMenuController,
                                        HelpMenuController helpMenuController,
                                        ApplicationState state,
                                        MainController mainControl,
                                        FormController formController,
                                        ToolStrip toolStrip,
                                        ToolStripMenuItem actionsMenu,
                                        ToolStripMenuItem fileMenu,
                                        ToolStripMenuItem toolsMenu,
                                        ToolStripMenuItem viewMenu,
                                        ToolStripMenuItem helpMenu) : base(fileMenuController,
                                                                           nfcActionMenuController,
                                                                           viewMenuController,
                                                                           toolsMenuController,
                                                                           helpMenuController,
                                                                           state,
                                                                           mainControl,
                                                                           formController,
                                                                           toolStrip,
                                                                           actionsMenu,
                                                                           fileMenu,
                                                                           toolsMenu,
                                                                           viewMenu,
                                                                           helpMenu)
        {
        }
        #endregion Constructor

        #region Internal Methods

        internal override void UpdateActionMenuItems()
        {
            UpdateAccessLevelButton();
            ScanMenu.Text = MenuStripResources.GetScanNfCText;
            // Auto-read and access-level apply only to a DataContainerForm. For any other
            // document, or a null one (where `is` yields false), both buttons are hidden.
            bool isDataContainerForm = State.ActiveDocument is DataContainerForm;
            AutoReadButton.Visible = isDataContainerForm;
            // Even for a DataContainerForm, the access-level button stays hidden while its
            // drop-down has no items.
            AccessLevelButton.Visible = isDataContainerForm && AccessLevelButton.DropDownItems.Count > 0;
            InitReadWriteButtonVisibility();
            InitScanButtonVisibility();
        }
        #endregion Internal Methods

        #region Protected members

        protected override void CreateActionMenu()
        {
            // Clearing first means the Actions menu holds only the items this call adds.
            ActionsMenu.DropDownItems.Clear();
            // This replaces VirtualDeviceMenu with a new factory item, so the Add and the Click
            // subscription below apply to that fresh item.
            GetNfcActionMenuItems();
            ActionsMenu.DropDownItems.Add(ScanMenu);
            ActionsMenu.DropDownItems.Add(VirtualDeviceMenu);
            VirtualDeviceMenu.Click += VirtualDeviceMenuOnClick;
            ActionsMenu.DropDownItems.Add(new ToolStripSeparator());
            ActionsMenu.DropDownItems.Add(ReadMenu);
            ActionsMenu.DropDownItems.Add(WriteMenu);
            // Indexes 0, 1 and 2 place Read, Write and a separator ahead of any items the toolbar
            // already holds, while AutoRead and AccessLevel are appended at the end.
            ToolStrip.Items.Insert(0, ReadButton);
            ToolStrip.Items.Insert(1, WriteButton);
            ToolStrip.Items.Insert(2, new ToolStripSeparator());
            ToolStrip.Items.Add(AutoReadButton);
            ToolStrip.Items.Add(AccessLevelButton);
        }

        protected void GetNfcActionMenuItems()
        {
            VirtualDeviceMenu = MenuStripFactory.GetVirtualDeviceMenuItem();
        }
        #endregion Protected members
    }
}
