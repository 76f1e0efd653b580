/*
 * Chooses, builds and refreshes the menu strip collection that matches the protocol selected in
 * Preferences. BuildMenuItems finds the five top-level menus by name and creates the file, view
 * and help controllers shared by every protocol. It then picks the DALI, NFC or default action and
 * tools controllers and collection, and Build creates and populates the menus. Every
 * ApplicationState.StateChanged event routes UpdateMenuItems through Threading.ExecuteAction with
 * the menu strip. That update rebuilds when the protocol has changed since the last build and
 * otherwise just refreshes. BuildMenuItems must run first, since the collection and controllers
 * are only set there.
 */
using System;
using System.Windows.Forms;
using CommLayer;
using CommLayerInterface;
using MultiOne.Forms;
using LordeMex;
using Utility;

namespace MultiOne.MenuStrip
{
    internal class MenuStripController
    {
        /// <summary>
        /// Names used to look up the top-level items in the menu strip. The as casts yield null for
        /// an item that is not a ToolStripMenuItem.
        /// </summary>
        private const string
            FILE_MENU_STRING = "fileToolStripMenuItem",
            ACTIONS_MENU_STRING = "actionsToolStripMenuItem",
            VIEW_MENU_STRING = "viewToolStripMenuItem",
            TOOLS_MENU_STRING = "toolsToolStripMenuItem",
            HELP_MENU_STRING = "helpToolStripMenuItem";

        private readonly ZentevikMenuStrip _menuStrip;
        private readonly ZentevikToolStrip _toolStrip;
        private readonly ApplicationState _state;
        private readonly Preferences _preferences;
        private readonly ICommunicationManager _commManager;
        private readonly Control _mainForm;

        private MenuStripCollection _menuStripCollection;
        private MenuStripState _menuStripState;
        private MainController _mainControl;
        private FormController _controller;
        /// <summary>
        /// Protocol captured at the last build. UpdateMenuItems compares it with Preferences to
        /// decide whether to rebuild.
        /// </summary>
        private CommType _protocol;

        internal MenuStripController(ZentevikMenuStrip menuStrip,
                                    ZentevikToolStrip toolStrip,
                                    ApplicationState state,
                                    Preferences preferences,
                                    ICommunicationManager commManager,
                                    Control mainForm)
        {
            _menuStrip = menuStrip;
            _toolStrip = toolStrip;
            _state = state;
            _preferences = preferences;
            _commManager = commManager;
            _mainForm = mainForm;

            _state.StateChanged += StateOnStateChanged;

            _menuStripState = MenuStripState.Normal;
        }

        internal void BuildMenuItems(MainController mainControl, FormController controller)
        {
            // Set first so that any UpdateMenuItems call arriving during the build is ignored
            // until Build sets Normal again.
            _menuStripState = MenuStripState.IsBuilding;

            _mainControl = mainControl;
            _controller = controller;
            _protocol = _preferences.SelectedProtocol;

            var fileMenu = _menuStrip.Items[FILE_MENU_STRING] as ToolStripMenuItem;
            var actionsMenu = _menuStrip.Items[ACTIONS_MENU_STRING] as ToolStripMenuItem;
            var toolsMenu = _menuStrip.Items[TOOLS_MENU_STRING] as ToolStripMenuItem;
            var viewMenu = _menuStrip.Items[VIEW_MENU_STRING] as ToolStripMenuItem;
            var helpMenu = _menuStrip.Items[HELP_MENU_STRING] as ToolStripMenuItem;

            var fileMenuController = new FileMenuController(_controller, _mainControl, _mainForm);
            var viewMenuController = new ViewMenuController(_controller, _mainControl, _mainForm);
            var helpMenuController = new HelpMenuController(_controller, _mainControl, _mainForm);

            // The DALI branch gets DALI action and tools controllers. The NFC branch pairs an NFC
            // action controller with the default tools controller. Every other protocol gets the
            // default controllers and collection.
            switch (_preferences.SelectedProtocol)
            {
                case CommType.DALI:
                    {
                        var actionMenuController = new DaliActionMenuController(_controller, _mainControl, _mainForm);
                        var toolsMenuController = new DaliToolsMenuController(_controller, _mainControl, _commManager, _mainForm);
                        _menuStripCollection = new DaliMenuStripCollection(fileMenuController,
                            actionMenuController,
                            viewMenuController,
                            toolsMenuController,
                            helpMenuController,
                            _state,
                            _mainControl,
                            controller,
                            _toolStrip,
                            actionsMenu,
                            fileMenu,
                            toolsMenu,
                            viewMenu,
                            helpMenu);
                        break;
                    }
                case CommType.NFC:
                    {
                        var actionMenuController = new NfcActionMenuController(_controller, _mainControl, _mainForm);
                        var toolsMenuController = new DefaultToolsMenuController(_controller, _mainControl, _commManager, _mainForm);
                        _menuStripCollection = new NfcMenuStripCollection(fileMenuController,
                            actionMenuController,
                            viewMenuController,
                            toolsMenuController,
                            helpMenuController,
                            _state,
                            _mainControl,
                            controller,
                            _toolStrip,
                            actionsMenu,
                            fileMenu,
                            toolsMenu,
                            viewMenu,
                            helpMenu);
                        break;
                    }
                default:
                    {
                        var actionMenuController = new DefaultActionMenuController(_controller, _mainControl, _mainForm);
                        var toolsMenuController = new DefaultToolsMenuController(_controller, _mainControl, _commManager, _mainForm);
                        _menuStripCollection = new DefaultMenuStripCollection(fileMenuController,
                            actionMenuController,
                            viewMenuController,
                            toolsMenuController,
                            helpMenuController,
                            _state,
                            _mainControl,
                            controller,
                            _toolStrip,
                            actionsMenu,
                            fileMenu,
                            toolsMenu,
                            viewMenu,
                            helpMenu);
                        break;
                    }
            }
            Build();
        }

        internal void UpdateMenuItems()
        {
            // Skipped entirely while a build is in progress, which also leaves AddVirtualFlag
            // untouched.
            if (_menuStripState != MenuStripState.IsBuilding)
            {
                if (_protocol != _preferences.SelectedProtocol)
                {
                    // A protocol change discards the old collection and builds a new one for the
                    // new protocol, which also updates _protocol.
                    _menuStripCollection = null;
                    BuildMenuItems(_mainControl, _controller);
                }
                else
                {
                    _menuStripCollection.UpdateMenuItems();
                }

                // Cleared after every update that is not skipped, so a set flag lasts for one
                // refresh only.
                if (_mainControl.AddVirtualFlag)
                {
                    _mainControl.AddVirtualFlag = false;
                }
            }
        }

        private void Build()
        {
            // CreateMenus must come before UpdateMenuItems, because the update reads items that
            // the create step assigns. The state returns to Normal only after both.
            _menuStripCollection.CreateMenus();
            _menuStripCollection.UpdateMenuItems();
            _menuStripState = MenuStripState.Normal;
        }

        /// <summary>
        /// Runs for every state change and hands UpdateMenuItems to Threading.ExecuteAction
        /// together with the menu strip control.
        /// </summary>
        private void StateOnStateChanged(object sender, EventArgs eventArgs)
        {
            Threading.ExecuteAction(UpdateMenuItems, _menuStrip);
        }
    }
}
