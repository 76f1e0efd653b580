/*
 * Builds the File, Actions, Tools, View and Help drop-downs and the tool strip buttons, and routes
 * each click either to one of the menu controllers or to the active document held in State. The
 * constructor stores its collaborators and then creates the action items through GetMenuItems;
 * CreateMenus must run afterwards to clear the tool strip and fill every menu, and its call order
 * fixes where the buttons sit. UpdateMenuItems re-evaluates visibility and enabled states against
 * State.ActiveDocument and FormControl.AvailablePanels. While a document is still initializing, it
 * subscribes to the document's InitializedEvent so that the buttons are evaluated again once
 * initialization finishes.
 */
using System;
using System.Windows.Forms;
using MultiOne.Forms;
using MultiOne.Forms.FeaturesForm;

namespace MultiOne.MenuStrip
{
    abstract class MenuStripCollection
    {
        /// <summary>
        /// Help and View items are kept privately and replaced with new instances by
        /// GetHelpMenuItems and GetViewMenuItems each time those menus are built.
        /// </summary>
        private ToolStripMenuItem _userSoftwareKeyInfoMenu,
                                  _supportedDevicesMenu,
                                  _gettingStartedMenu,
                                  _userManualMenu,
                                  _engineerManualMenu,
                                  _thirdPartyComponentsMenu,
                                  _aboutMenu,
                                  _eULAMenu,
                                  _modeSelectMenu,
                                  _panelsMenu;


        #region Abstract menu strip collection
        internal MenuStripCollection(FileMenuController fileMenuController,
                                     ActionMenuController actionMenuController,
                                     ViewMenuController viewMenuController,
                                     ToolsMenuController toolsMenuController,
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
        {
            MainControl = mainControl;
            FormControl = formController;
            State = state;
            ToolStrip = toolStrip;
            ActionsMenu = actionsMenu;
            FileMenu = fileMenu;
            ToolsMenu = toolsMenu;
            ViewMenu = viewMenu;
            HelpMenu = helpMenu;
            FileMenuControl = fileMenuController;
            ActionsMenuControl = actionMenuController;
            ViewMenuControl = viewMenuController;
            ToolsMenuControl = toolsMenuController;
            HelpMenuController = helpMenuController;
            // This runs last because GetMenuItems passes MainControl to the factory for the
            // auto-read and access-level buttons, so the property must already be set.
            GetMenuItems();
        }
        #endregion


        #region Menu strip collections
        protected MainController MainControl { get; private set; }

        protected FormController FormControl { get; private set; }

        protected ApplicationState State { get; private set; }

        protected FileMenuController FileMenuControl { get; private set; }

        protected ActionMenuController ActionsMenuControl { get; private set; }

        protected ViewMenuController ViewMenuControl { get; private set; }

        protected ToolsMenuController ToolsMenuControl { get; private set; }

        protected HelpMenuController HelpMenuController { get; private set; }

        protected ToolStripMenuItem FileMenu { get; private set; }

        protected ToolStripMenuItem ActionsMenu { get; private set; }

        protected ToolStripMenuItem ToolsMenu { get; private set; }

        protected ToolStripMenuItem ViewMenu { get; private set; }

        protected ToolStripMenuItem HelpMenu { get; private set; }

        protected ToolStrip ToolStrip { get; private set; }
        #endregion


        #region Common Menu actions
        /// <summary>
        /// Create the Menu strip buttons and menu strip options
        /// </summary>
        internal virtual void CreateMenus()
        {
            // Clearing first makes a repeated call start from an empty strip. CreateFileMenu
            // appends Open and Save, then CreateActionMenu inserts Read, Write, Reset and a
            // separator at positions 0 to 3 and appends AutoRead and AccessLevel. The result is
            // Read, Write, Reset, separator, Open, Save, AutoRead, AccessLevel; calling the two
            // builders in the other order would put Open and Save after the drop-down buttons.
            ToolStrip.Items.Clear();

            CreateFileMenu();
            CreateActionMenu();
            CreateToolsMenu();
            CreateViewMenu();
            CreateHelpMenu();
        }

        /// <summary>
        /// Called on FormsHandler invoke (after initialization of the SWU).
        /// This is to deal with text in a different language
        /// </summary>
        internal virtual void UpdateMenuItems()
        {
            // The Help menu is not refreshed here; its items are only built by CreateHelpMenu.
            UpdateFileMenuItems();
            UpdateActionMenuItems();
            UpdateToolsMenuItems();
            UpdateViewMenuItems();
        }

        protected void GetMenuItems()
        {
            // These action items are created once, at construction, and their Click handlers are
            // attached here, so rebuilding the Actions menu reuses the same instances without
            // stacking handlers.
            ScanMenu = MenuStripFactory.GetScanMenuItem();
            ScanMenu.Click += ScanMenuOnClick;

            ReadMenu = MenuStripFactory.GetReadMenuItem();
            ReadMenu.Click += ReadMenuOnClick;

            WriteMenu = MenuStripFactory.GetWriteMenuItem();
            WriteMenu.Click += WriteMenuOnClick;

            WriteNetworkMenu = MenuStripFactory.GetWriteNetworkMenuItem();
            WriteNetworkMenu.Click += WriteNetworkMenuOnClick;

            ResetMenu = MenuStripFactory.GetResetMenuItem();
            ResetMenu.Click += ResetMenuOnClick;

            // Each toolbar button shares the handler of the matching menu item, so both paths run
            // the same controller call.
            ReadButton = MenuStripFactory.GetReadButton();
            ReadButton.Click += ReadMenuOnClick;

            WriteButton = MenuStripFactory.GetWriteButton();
            WriteButton.Click += WriteMenuOnClick;

            ResetButton = MenuStripFactory.GetResetButton();
            ResetButton.Click += ResetMenuOnClick;

            // No click handlers are wired here; the access-level button's items get their handlers
            // in UpdateAccessLevelButton, which also replaces this instance.
            AutoReadButton = MenuStripFactory.GetAutoReadButton(MainControl);
            AccessLevelButton = MenuStripFactory.GetAccessLevelButton(MainControl);
        }

        /// <summary>
        /// InitializedEvent for FeatureForm.
        /// If sender is not a feature form or is not set, then no need to check its initialization.
        /// If the feature form is initialized, then Load Button and Save button may be visible, and the buttons should be updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void FeatureFormOnInitializedEvent(object sender, EventArgs eventArgs)
        {
            // The handler is attached to any ParentUserForm that is initializing, but only a
            // FeaturesForm sender causes the buttons to be evaluated again.
            FeaturesForm featureForm = sender as FeaturesForm;

            if (featureForm != null)
            {
                // Unsubscribing before the refresh matters because both refresh methods subscribe
                // again if the form still reports IsInitializing.
                featureForm.InitializedEvent -= FeatureFormOnInitializedEvent;
                InitReadWriteButtonVisibility();
                InitOpenSaveButtonVisibility();
            }
        }
        #endregion


        #region File Menu
        protected ToolStripMenuItem OpenMenu { get; set; }

        protected ToolStripMenuItem SaveMenu { get; set; }

        protected ToolStripMenuItem SaveAsMenu { get; set; }

        protected ToolStripMenuItem SaveLogMenu { get; set; }

        protected ToolStripSeparator AfterSaveLogSeparator { get; set; }

        protected ToolStripMenuItem LoadMbMenu { get; set; }

        protected ToolStripSeparator AfterLoadMbSeparator { get; set; }

        protected ToolStripMenuItem ExitMenu { get; set; }

        protected ToolStripButton SaveButton { get; set; }

        protected ToolStripButton OpenButton { get; set; }

        protected virtual void CreateFileMenu()
        {
            // The items are cleared before adding so that a repeated call does not duplicate
            // entries.
            FileMenu.DropDownItems.Clear();

            // This creates new item instances on every call, so the handlers attached below belong
            // only to the new objects.
            GetFileMenuItems();
            OpenMenu.Click += OpenMenuOnClick;
            SaveMenu.Click += SaveMenuOnClick;
            SaveAsMenu.Click += SaveAsMenuOnClick;
            SaveLogMenu.Click += SaveLogMenuOnClick;
            LoadMbMenu.Click += LoadMbMenuOnClick;
            ExitMenu.Click += ExitMenuOnClick;
            // The toolbar Save button is wired to the Save As handler, which calls
            // SaveToFile(true), not to the plain Save handler.
            SaveButton.Click += SaveAsMenuOnClick;
            OpenButton.Click += OpenMenuOnClick;

            // The two separators are kept in properties so UpdateFileMenuItems can hide them
            // together with the item above them. The separator after Save As is not stored and
            // stays visible.
            AfterSaveLogSeparator = new ToolStripSeparator();
            AfterLoadMbSeparator = new ToolStripSeparator();
            FileMenu.DropDownItems.Add(OpenMenu);
            FileMenu.DropDownItems.Add(SaveMenu);
            FileMenu.DropDownItems.Add(SaveAsMenu);
            FileMenu.DropDownItems.Add(new ToolStripSeparator());
            FileMenu.DropDownItems.Add(SaveLogMenu);
            FileMenu.DropDownItems.Add(AfterSaveLogSeparator);
            FileMenu.DropDownItems.Add(LoadMbMenu);
            FileMenu.DropDownItems.Add(AfterLoadMbSeparator);
            FileMenu.DropDownItems.Add(ExitMenu);

            ToolStrip.Items.Add(OpenButton);
            ToolStrip.Items.Add(SaveButton);
        }

        protected virtual void UpdateFileMenuItems()
        {
            // Each optional item and its separator follow the same panel check. For example, with
            // no Logging panel, both Save Log and the separator after it are hidden, so two
            // separators never appear next to each other.
            SaveLogMenu.Visible = FormControl.AvailablePanels.ContainsKey(MultiOnePanels.Logging);
            AfterSaveLogSeparator.Visible = FormControl.AvailablePanels.ContainsKey(MultiOnePanels.Logging);
            LoadMbMenu.Visible = FormControl.AvailablePanels.ContainsKey(MultiOnePanels.Datacontainer);
            AfterLoadMbSeparator.Visible = FormControl.AvailablePanels.ContainsKey(MultiOnePanels.Datacontainer);
            InitOpenSaveButtonVisibility();
        }

        protected virtual void GetFileMenuItems()
        {
            OpenMenu = MenuStripFactory.GetOpenMenuItem();
            SaveMenu = MenuStripFactory.GetSaveMenuItem();
            SaveAsMenu = MenuStripFactory.GetSaveAsMenuItem();
            SaveLogMenu = MenuStripFactory.GetSaveLogMenuItem();
            LoadMbMenu = MenuStripFactory.GetLoadMbMenuItem();
            ExitMenu = MenuStripFactory.GetExitMenuItem();
            SaveButton = MenuStripFactory.GetSaveButton();
            OpenButton = MenuStripFactory.GetOpenButton();
        }

        /// <summary>
        /// Initialization function for Feature form specific Save and Open buttons.
        /// If the current document is a feature, then the load & save buttons must be checked.
        /// </summary>
        protected virtual void InitOpenSaveButtonVisibility()
        {
            // With no active document, both buttons and all three related menu items end up
            // disabled.
            ParentUserForm current = State.ActiveDocument;

            if (current != null)
            {
                OpenButton.Enabled = current.CanLoad();
                SaveButton.Enabled = current.CanSave();

                // A document that is still initializing may report different CanLoad and CanSave
                // results later, so the handler evaluates them again after InitializedEvent.
                if (current.IsInitializing)
                {
                    current.InitializedEvent += FeatureFormOnInitializedEvent;
                }
            }
            else
            {
                OpenButton.Enabled = false;
                SaveButton.Enabled = false;
            }
            // The menu items copy the button states: Open follows CanLoad, and both Save and Save
            // As follow CanSave.
            OpenMenu.Enabled = OpenButton.Enabled;
            SaveAsMenu.Enabled = SaveButton.Enabled;
            SaveMenu.Enabled = SaveButton.Enabled;
        }

        protected virtual void OpenMenuOnClick(object sender, EventArgs eventArgs)
        {
            // A click with no active document does nothing.
            ParentUserForm current = State.ActiveDocument;

            if (current != null)
            {
                current.LoadFromFile();
            }
        }

        protected virtual void SaveMenuOnClick(object sender, EventArgs eventArgs)
        {
            ParentUserForm current = State.ActiveDocument;

            if (current != null)
            {
                // The Save item passes false and the Save As item passes true; this flag is all
                // that distinguishes the two handlers.
                current.SaveToFile(false);
            }
        }

        protected virtual void SaveAsMenuOnClick(object sender, EventArgs eventArgs)
        {
            ParentUserForm current = State.ActiveDocument;

            if (current != null)
            {
                current.SaveToFile(true);
            }
        }

        protected virtual void SaveLogMenuOnClick(object sender, EventArgs eventArgs)
        {
            FileMenuControl.SaveLogging();
        }

        protected virtual void LoadMbMenuOnClick(object sender, EventArgs eventArgs)
        {
            FileMenuControl.OpenDataContainerFile();
        }

        protected virtual void ExitMenuOnClick(object sender, EventArgs eventArgs)
        {
            FileMenuControl.Exit();
        }
        #endregion


        #region Tools Menu
        protected ToolStripMenuItem PreferencesMenu { get; set; }

        protected ToolStripMenuItem ConnectionSettingsMenu { get; set; }

        protected ToolStripMenuItem PowerSupplyMenu { get; set; }

        protected ToolStripMenuItem GlitchFilterMenu { get; set; }

        protected ToolStripMenuItem CreateVirtualDeviceMenu { get; set; }

        protected virtual void CreateToolsMenu()
        {
            // The base class only builds Preferences and Connection Settings; the other Tools
            // properties and CreateVirtualDeviceMenuOnClick are not attached here.
            ToolsMenu.DropDownItems.Clear();

            GetToolsMenuItems();

            PreferencesMenu.Click += PreferencesMenuOnClick;
            ConnectionSettingsMenu.Click += ConnectionSettingsMenuOnClick;

            ToolsMenu.DropDownItems.Add(PreferencesMenu);
            ToolsMenu.DropDownItems.Add(ConnectionSettingsMenu);
        }

        protected void GetToolsMenuItems()
        {
            PreferencesMenu = MenuStripFactory.GetPreferencesMenu();
            ConnectionSettingsMenu = MenuStripFactory.GetConnectionSettingsMenu();
        }

        /// <summary>
        /// This is deliberately empty so derived collections can refresh their own Tools items
        /// during UpdateMenuItems.
        /// </summary>
        protected virtual void UpdateToolsMenuItems()
        {

        }

        protected void ConnectionSettingsMenuOnClick(object sender, EventArgs eventArgs)
        {
            ToolsMenuControl.OpenConnectionSettings();
        }

        protected void PreferencesMenuOnClick(object sender, EventArgs eventArgs)
        {
            ToolsMenuControl.ShowPreferences();
        }

        protected void CreateVirtualDeviceMenuOnClick(object sender, EventArgs e)
        {
            ToolsMenuControl.CreateNewVirtualDevice();
        }
        #endregion


        #region View Menu
        protected virtual void CreateViewMenu()
        {
            // The items are cleared first because UpdateViewMenuItems calls this method again on
            // every refresh.
            ViewMenu.DropDownItems.Clear();

            GetViewMenuItems();

            ViewMenu.DropDownItems.Add(_modeSelectMenu);
            _modeSelectMenu.Click += ModeSelectMenuOnClick;

            ViewMenu.DropDownItems.Add(_panelsMenu);
        }

        protected void GetViewMenuItems()
        {
            _modeSelectMenu = MenuStripFactory.GetModeSelectorMenuItem();
            // The panels item is built from FormControl at creation time, so it only reflects the
            // current panels after the View menu is rebuilt.
            _panelsMenu = MenuStripFactory.GetPanelsMenuItem(FormControl);
        }

        protected virtual void UpdateViewMenuItems()
        {
            // The View menu is rebuilt rather than updated, which gives the mode and panels items
            // new instances and new handlers each time.
            CreateViewMenu();
        }

        private void ModeSelectMenuOnClick(object sender, EventArgs eventArgs)
        {
            ViewMenuControl.ModeSelected();
        }
        #endregion


        #region Help Menu
        protected virtual void CreateHelpMenu()
        {
            // Clearing here keeps repeated calls from duplicating the Help entries, because
            // GetHelpMenuItems supplies new instances each time.
            HelpMenu.DropDownItems.Clear();

            GetHelpMenuItems();

            HelpMenu.DropDownItems.Add(_supportedDevicesMenu);
            _supportedDevicesMenu.Click += SupportedDevicesOnClick;

            HelpMenu.DropDownItems.Add(new ToolStripSeparator());

            HelpMenu.DropDownItems.Add(_gettingStartedMenu);
            _gettingStartedMenu.Click += GettingStartedOnClick;

            HelpMenu.DropDownItems.Add(_userManualMenu);
            _userManualMenu.Click += UserManualOnClick;

            HelpMenu.DropDownItems.Add(_eULAMenu);
            _eULAMenu.Click += EULAOnClick;

            HelpMenu.DropDownItems.Add(_engineerManualMenu);
            _engineerManualMenu.Click += EngineerManualOnClick;

            HelpMenu.DropDownItems.Add(new ToolStripSeparator());

            HelpMenu.DropDownItems.Add(_thirdPartyComponentsMenu);
            _thirdPartyComponentsMenu.Click += ThirdPartyComponentsOnClick;

            HelpMenu.DropDownItems.Add(_userSoftwareKeyInfoMenu);
            _userSoftwareKeyInfoMenu.Click += UserSoftwareKeyInfoOnClick;

            HelpMenu.DropDownItems.Add(_aboutMenu);
            _aboutMenu.Click += AboutOnClick;

            // The key-info item is added and wired in every case; only its visibility depends on
            // the boolean returned by GetUserSoftwareKey.
            _userSoftwareKeyInfoMenu.Visible = Utility.AssemblyInfo.GetUserSoftwareKey();
        }

        protected void GetHelpMenuItems()
        {
            _userSoftwareKeyInfoMenu = MenuStripFactory.GetUserSoftwareKeyInfo();
            _supportedDevicesMenu = MenuStripFactory.GetSupportedDevices();
            _gettingStartedMenu = MenuStripFactory.GetGettingStarted();
            _userManualMenu = MenuStripFactory.GetUserManual();
            _eULAMenu = MenuStripFactory.GetEULA();
            _engineerManualMenu = MenuStripFactory.GetEngineeringUserManual();
            _thirdPartyComponentsMenu = MenuStripFactory.GetThirdPartyComponents();
            _aboutMenu = MenuStripFactory.GetAbout();
        }

        private void UserSoftwareKeyInfoOnClick(object sender, EventArgs e)
        {
            HelpMenuController.ShowUserSoftwareKeyInfo();
        }

        private void SupportedDevicesOnClick(object sender, EventArgs e)
        {
            HelpMenuController.ShowSupportedDevices();
        }

        private void GettingStartedOnClick(object sender, EventArgs e)
        {
            HelpMenuController.ShowGettingStarted();
        }

        private void UserManualOnClick(object sender, EventArgs e)
        {
            HelpMenuController.ShowUserManual();
        }

        private void EULAOnClick(object sender, EventArgs e)
        {
            HelpMenuController.ShowEULA();
        }

        private void EngineerManualOnClick(object sender, EventArgs e)
        {
            HelpMenuController.ShowEngineeringManual();
        }

        private void ThirdPartyComponentsOnClick(object sender, EventArgs e)
        {
            HelpMenuController.ShowThirdPartyComponents();
        }

        private void AboutOnClick(object sender, EventArgs e)
        {
            HelpMenuController.ShowAbout();
        }
        #endregion


        #region Action Menu
        protected ToolStripMenuItem ScanMenu { get; private set; }

        protected ToolStripMenuItem VirtualDeviceMenu { get; set; }

        protected ToolStripMenuItem ReadMenu { get; private set; }

        protected ToolStripMenuItem WriteMenu { get; private set; }

        protected ToolStripMenuItem WriteNetworkMenu { get; private set; }

        protected ToolStripMenuItem ResetMenu { get; private set; }

        protected ToolStripButton ReadButton { get; private set; }

        protected ToolStripButton WriteButton { get; private set; }

        protected ToolStripButton ResetButton { get; private set; }

        protected ToolStripDropDownButton AutoReadButton { get; private set; }

        protected ToolStripDropDownButton AccessLevelButton { get; set; }

        internal virtual void UpdateActionMenuItems()
        {
            // The access-level button is replaced first, so the visibility check below reads the
            // new button's item count.
            UpdateAccessLevelButton();

            // The auto-read button shows only while a DataContainerForm is active. The
            // access-level button also needs at least one level item; for example, a data
            // container with an empty level list keeps it hidden.
            AutoReadButton.Visible = State.ActiveDocument is DataContainerForm;
            AccessLevelButton.Visible = State.ActiveDocument is DataContainerForm && AccessLevelButton.DropDownItems.Count > 0;
            InitReadWriteButtonVisibility();
            InitScanButtonVisibility();
        }

        protected virtual void CreateActionMenu()
        {
            ActionsMenu.DropDownItems.Clear();
            // These are the same instances created in GetMenuItems. ScanMenu is not part of the
            // base Actions menu.
            ActionsMenu.DropDownItems.Add(ReadMenu);
            ActionsMenu.DropDownItems.Add(WriteMenu);
            ActionsMenu.DropDownItems.Add(WriteNetworkMenu);
            ActionsMenu.DropDownItems.Add(ResetMenu);

            // The fixed indices rely on CreateMenus having cleared the strip, so these items land
            // ahead of the Open and Save buttons added earlier.
            ToolStrip.Items.Insert(0, ReadButton);
            ToolStrip.Items.Insert(1, WriteButton);
            ToolStrip.Items.Insert(2, ResetButton);
            ToolStrip.Items.Insert(3, new ToolStripSeparator());
            ToolStrip.Items.Add(AutoReadButton);
            ToolStrip.Items.Add(AccessLevelButton);
        }

        protected virtual void ReadMenuOnClick(object sender, EventArgs eventArgs)
        {
            // Focusing the strip that holds the Actions menu takes focus away from the control
            // that had it before the controller runs the action. Read, Write, Write Network and
            // Reset all do this; Scan does not.
            ActionsMenu.GetCurrentParent().Focus();
            ActionsMenuControl.Read();
        }

        protected virtual void WriteMenuOnClick(object sender, EventArgs eventArgs)
        {
            ActionsMenu.GetCurrentParent().Focus();
            ActionsMenuControl.Write();
        }

        protected virtual void WriteNetworkMenuOnClick(object sender, EventArgs eventArgs)
        {
            ActionsMenu.GetCurrentParent().Focus();
            ActionsMenuControl.WriteNetwork();
        }

        protected virtual void ResetMenuOnClick(object sender, EventArgs eventArgs)
        {
            ActionsMenu.GetCurrentParent().Focus();
            ActionsMenuControl.Reset();
        }

        protected virtual void ScanMenuOnClick(object sender, EventArgs eventArgs)
        {
            ActionsMenuControl.Scan();
        }

        /// <summary>
        /// This routes to ActionMenuController.AddVirtualDevice, which is not overridable, so every
        /// controller adds the virtual device the same way.
        /// </summary>
        protected void VirtualDeviceMenuOnClick(object sender, EventArgs eventArgs)
        {
            ActionsMenuControl.AddVirtualDevice();
        }

        protected virtual void UpdateAccessLevelButton()
        {
            // The old button is disposed and a new one is built by the factory, so the drop-down
            // always reflects the levels MainControl offers now. The new button is appended at the
            // end of the tool strip.
            AccessLevelButton.Dispose();
            AccessLevelButton = MenuStripFactory.GetAccessLevelButton(MainControl);
            
            foreach (ToolStripDropDownItem dropDownItem in AccessLevelButton.DropDownItems)
            {
                // Items without a Tag get no handler and do nothing when clicked.
                if(dropDownItem.Tag == null)
                {
                    continue;
                }

                // The Tag must hold a boxed int; any other type makes this cast throw.
                int levelId = (int)dropDownItem.Tag;

                // Each lambda captures its own loop-scoped levelId. For example, an item tagged 2
                // calls SetAccessLevel(2), and an item tagged -1 opens the custom-level dialog
                // instead.
                if(levelId != -1)
                {
                    dropDownItem.Click += (sender, args) => 
                    {
                        MainControl.SetAccessLevel(levelId);
                    };
                    continue;
                }
                dropDownItem.Click += (sender, args) => 
                {
                    using (CustomAccessLevelForm customAccessLevelForm = new CustomAccessLevelForm())
                    {
                        // Only an OK result triggers a refresh. That refresh runs
                        // UpdateAccessLevelButton again, which disposes the button this item
                        // belongs to and builds a new one.
                        if(customAccessLevelForm.ShowDialog() == DialogResult.OK)
                        {
                            UpdateMenuItems();
                        }
                    }
                };
            }

            ToolStrip.Items.Add(AccessLevelButton);
            // This applies the same visibility rule as UpdateActionMenuItems, so the new button is
            // correct even when this method is called on its own.
            AccessLevelButton.Visible = State.ActiveDocument is DataContainerForm && AccessLevelButton.DropDownItems.Count > 0;                    
        }

        /// <summary>
        /// Initialization function for Feature form specific Read and Write buttons.
        /// If the current document is a feature, then the read & write buttons must be checked.
        /// </summary>
        protected void InitReadWriteButtonVisibility()
        {
            ParentUserForm current = State.ActiveDocument;

            if (current != null)
            {
                // Each menu item asks the document its own question. The toolbar buttons then copy
                // the menu states below; Write Network has no toolbar button.
                ReadMenu.Enabled = current.CanRead();
                WriteMenu.Enabled = current.CanWrite();
                WriteNetworkMenu.Enabled = current.CanWriteNetwork();
                ResetMenu.Enabled = current.CanReset();

                // The handler is attached again so that these Can checks are re-run once the
                // document finishes initializing.
                if (current.IsInitializing)
                {
                    current.InitializedEvent += FeatureFormOnInitializedEvent;
                }

                ReadButton.Enabled = ReadMenu.Enabled;
                WriteButton.Enabled = WriteMenu.Enabled;
                ResetButton.Enabled = ResetMenu.Enabled;
            }
            else
            {
                // With no active document, every read, write, write-network and reset control is
                // disabled, on both the toolbar and the menu.
                ReadButton.Enabled = false;
                WriteButton.Enabled = false;
                ResetButton.Enabled = false;
                ReadMenu.Enabled = false;
                WriteMenu.Enabled = false;
                WriteNetworkMenu.Enabled = false;
                ResetMenu.Enabled = false;
            }
        }

        protected void InitScanButtonVisibility()
        {
            ParentUserForm current = State.ActiveDocument;
            // Scan is enabled only when a document is active and its status is Idle; for example,
            // it is disabled while a read is in progress.
            ScanMenu.Enabled = current != null && current.Status == CommLayerInterface.ReadWriteStatus.Idle;
        }
        #endregion
    }
}
