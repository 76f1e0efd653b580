/*
 * Builds the main window's menu items, toolbar buttons and drop-down buttons, each with a fixed
 * Name, an optional shortcut, text from MenuStripResources and, for some, an image from
 * Properties.Resources. The menu-item builders go through the private GetToolStripMenu helper,
 * which gives every menu item the same near-black fore color. The Read, Write, Reset, Save and
 * Open toolbar buttons go through GetButton, which gives them a white fore color and magenta
 * transparency. Only the panels and auto-read builders attach click handlers: panel entries call
 * FormController.Show, and auto-read entries call MainController.AutoRead with an interval. Every
 * call returns a new control that the caller must place on a strip.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using CapabilitiesModule;
using DeviceLayerInterface;
using MultiOne.Forms;
using WeifenLuo.WinFormsUI.Docking;

// Resources Specific Usings
using MultiOne.Properties;
using Keys = System.Windows.Forms.Keys;

#endregion

namespace MultiOne.MenuStrip
{
    /// <summary>
    /// Holds no state, so the builders can be called in any order and any number of times; each
    /// call returns a fresh control and never reuses an earlier one.
    /// </summary>
    internal static class MenuStripFactory
    {
        internal static ToolStripMenuItem GetOpenMenuItem()
        {
            // Ctrl+O is both drawn beside the text and handled as the item's shortcut once the
            // item sits on a menu strip.
            return GetToolStripMenu("openMenuItem", Keys.O | Keys.Control, MenuStripResources.OpenMenuItemText);
        }

        internal static ToolStripMenuItem GetSaveMenuItem()
        {
            return GetToolStripMenu("saveMenuItem", Keys.S | Keys.Control, MenuStripResources.SaveMenuItemText);
        }

        internal static ToolStripMenuItem GetSaveAsMenuItem()
        {
            // Uses the same Name, "saveMenuItem", as the Save item; only the Ctrl+Shift+S shortcut
            // and the text set the two apart.
            return GetToolStripMenu("saveMenuItem", Keys.S | Keys.Shift | Keys.Control, MenuStripResources.SaveAsMenuItemText);
        }

        internal static ToolStripMenuItem GetSaveLogMenuItem()
        {
            // Keys.None gives the item no shortcut, so it can only be reached by clicking or by
            // menu navigation.
            return GetToolStripMenu("saveLogToolStripMenuItem", Keys.None, MenuStripResources.SaveLogMenuItemText);
        }

        internal static ToolStripMenuItem GetLoadMbMenuItem()
        {
            return GetToolStripMenu("loadMBFileToolStripMenuItem", Keys.None, MenuStripResources.LoadMbMenuItemText);
        }

        internal static ToolStripMenuItem GetExitMenuItem()
        {
            // Alt+F4 is set here as the item's own shortcut.
            return GetToolStripMenu("exitToolStripMenuItem", Keys.F4 | Keys.Alt, MenuStripResources.ExitMenuItemText);
        }

        internal static ToolStripMenuItem GetScanMenuItem()
        {
            ToolStripMenuItem item = GetToolStripMenu("scanToolStripMenuItem",
                                                      Keys.D | Keys.Control, MenuStripResources.GetScanMenuItemText);
            // The image is set after creation because GetToolStripMenu never sets one.
            item.Image = Properties.Resources.find;
            return item;
        }

        internal static ToolStripMenuItem GetConnectMenuItem()
        {
            return GetToolStripMenu("connectToolStripMenuItem", Keys.None, MenuStripResources.Connect);
        }

        internal static ToolStripMenuItem GetCommissionMenuItem()
        {
            // Ctrl+Q is the shortcut for the commissioning item.
            return GetToolStripMenu("toolStripMenuItemComission", Keys.Q | Keys.Control, MenuStripResources.CommissionMenuItemText);
        }

        internal static ToolStripMenuItem GetRemoteFirmwareUpdateMenuItem()
        {
            return GetToolStripMenu("toolStripMenuItemFirmwareUpdate", Keys.None,
                                    MenuStripResources.RemoteFirmwareUpdateMenuItemText);
        }

        internal static ToolStripMenuItem GetDiagnosticsExportMenuItem()
        {
            return GetToolStripMenu("toolStripMenuItemDiagnosticsExport", Keys.None, MenuStripResources.DiagnosticsExportMenuItemText);
        }

        internal static ToolStripMenuItem GetFeaturesExportMenuItem()
        {
            return GetToolStripMenu("toolStripMenuItemFeaturesExport", Keys.None, MenuStripResources.FeaturesExportMenuItemText);
        }

        internal static ToolStripMenuItem GetResetDeviceMenuItem()
        {
            return GetToolStripMenu("toolStripMenuItemResetDevice", Keys.None, MenuStripResources.ResetDeviceMenuText);
        }

        internal static ToolStripMenuItem GetAdvancedCommissioningMenuItem(bool advancedCommissioning)
        {
            // The text shows the action the click would take, not the current state: passing true
            // yields the turn-off text and false the turn-on text, so the item must be rebuilt or
            // re-texted after each toggle.
            return GetToolStripMenu("toolStripMenuItemAdvancedCommissioning", Keys.None,
                 advancedCommissioning ? MenuStripResources.AdvancedCommissioningMenuItemTextTurnOff : MenuStripResources.AdvancedCommissioningMenuItemTextTurnOn);
        }

        internal static ToolStripMenuItem GetVirtualDeviceMenuItem()
        {
            return GetToolStripMenu("addVirtualDeviceToolStripMenuItem", Keys.None, MenuStripResources.VirtualDeviceMenuItemText);
        }

        internal static ToolStripMenuItem GetAddUserGroupMenuItem()
        {
            return GetToolStripMenu("addUserGroupToolStripMenuItem", Keys.None, MenuStripResources.AddUserGroupMenuItemText);
        }

        internal static ToolStripMenuItem GetReadMenuItem()
        {
            ToolStripMenuItem item = GetToolStripMenu("readToolStripMenuItem", Keys.R | Keys.Control,
                                                      MenuStripResources.ReadMenuItemText);
            item.Image = Properties.Resources.read;
            // ImageScaling.None keeps the bitmap at its own size instead of resizing it to the
            // strip's ImageScalingSize.
            item.ImageScaling = ToolStripItemImageScaling.None;
            return item;
        }

        internal static ToolStripMenuItem GetWriteMenuItem()
        {
            ToolStripMenuItem item = GetToolStripMenu("writeToolStripMenuItem", Keys.W | Keys.Control, MenuStripResources.WriteMenuItemText);
            item.Image = Properties.Resources.write;
            item.ImageScaling = ToolStripItemImageScaling.None;
            return item;
        }

        internal static ToolStripMenuItem GetWriteNetworkMenuItem()
        {
            // Shares the write image and adds Shift to the plain Write item's Ctrl+W shortcut.
            ToolStripMenuItem item = GetToolStripMenu("writeNetworkToolStripMenuItem", Keys.W | Keys.Shift | Keys.Control,
                                                      MenuStripResources.WriteNetworkMenuItemText);
            item.Image = Properties.Resources.write;
            item.ImageScaling = ToolStripItemImageScaling.None;
            return item;
        }

        internal static ToolStripMenuItem GetResetMenuItem()
        {
            ToolStripMenuItem item = GetToolStripMenu("resetToolStripMenuItem",
                                                      Keys.T | Keys.Control, MenuStripResources.ResetMenuItemText);
            item.Image = Properties.Resources.reset;
            item.ImageScaling = ToolStripItemImageScaling.None;
            return item;
        }

        internal static ToolStripMenuItem GetModeSelectorMenuItem()
        {
            return GetToolStripMenu("applicationModeSelectorToolStripMenuItem",
                                    Keys.M | Keys.Control, MenuStripResources.ModeSelectorMenuItemText);
        }

        /// <summary>
        /// Builds one child item for each entry in controller.AvailablePanels, in that collection's
        /// enumeration order; an empty collection gives a Panels item with no children.
        /// </summary>
        internal static ToolStripMenuItem GetPanelsMenuItem(FormController controller)
        {
            ToolStripMenuItem item = GetToolStripMenu("panelsToolStripMenuItem", Keys.None, MenuStripResources.PanelsMenuItemText);
            item.Image = Properties.Resources.document_icon;

            // Add all submenus
            foreach (var panel in controller.AvailablePanels)
            {
                // The entry's Value becomes the text shown for the child item.
                var name = panel.Value;
                // Children get a null Name, so they cannot be found by name; their behaviour comes
                // only from the click handler below.
                ToolStripMenuItem subItem = GetToolStripMenu(null, Keys.None, name);
                subItem.Image = Properties.Resources.document_icon;
                // The key is turned into text and parsed as a MultiOnePanels member name. A key
                // whose text names no member makes Enum.Parse throw ArgumentException, which stops
                // the whole menu from being built. Parsing happens here, once, not on each click.
                MultiOnePanels panelType = (MultiOnePanels) Enum.Parse(typeof (MultiOnePanels), panel.Key.ToString());
                // panelType is declared inside the loop body, so each handler captures its own
                // value and a click opens the panel that belongs to that item.
                subItem.Click += delegate(object sender, System.EventArgs args)
                {
                    controller.Show(panelType, DockState.Unknown);
                };
                item.DropDownItems.Add(subItem);
            }
            
            return item;
        }

        internal static ToolStripMenuItem GetPreferencesMenu()
        {
            return GetToolStripMenu("preferencesToolStripMenuItem", Keys.None, MenuStripResources.PreferencesMenuText);
        }

        internal static ToolStripMenuItem GetConnectionSettingsMenu()
        {
            return GetToolStripMenu("settingsToolStripMenuItem", Keys.None, MenuStripResources.ConnectionSettingsMenuText);
        }

        internal static ToolStripMenuItem GetPowerSupplyMenu()
        {
            // Builds a parent with enable and disable children; none of the three gets a click
            // handler, so the caller must find them by Name to wire them.
            ToolStripMenuItem powerSupplyItem = GetToolStripMenu("powerSupplyToolStripMenuItem", Keys.None, MenuStripResources.PowerSupplyMenuText);
            ToolStripMenuItem powerSupplyEnableItem = GetToolStripMenu("enablePowerSupplyToolStripMenuItem", Keys.None,
                                                               MenuStripResources.PowerSupplyMenuEnableText);
            ToolStripMenuItem powerSupplyDisableItem = GetToolStripMenu("disablePowerSupplyToolStripMenuItem", Keys.None,
                                                                MenuStripResources.PowerSupplyMenuDisableText);
            powerSupplyItem.DropDownItems.AddRange(new ToolStripItem[]
                                       {
                                           powerSupplyEnableItem,
                                           powerSupplyDisableItem
                                       });
            return powerSupplyItem;
        }

        internal static ToolStripMenuItem GetGlitchFilterMenu()
        {
            // Same shape as the power-supply menu: a root with enable and disable children and no
            // handlers attached here.
            ToolStripMenuItem glitchFilterRootItem = GetToolStripMenu("glitchFilterToolStripMenuItem", Keys.None, MenuStripResources.GlitchFilterMenuText);
            ToolStripMenuItem glitchFilterEnableItem = GetToolStripMenu("glitchFilterEnableToolStripMenuItem", Keys.None,
                                                               MenuStripResources.GlitchFilterMenuEnableText);
            ToolStripMenuItem glitchFilterDisableItem = GetToolStripMenu("glitchFilterDisableToolStripMenuItem", Keys.None,
                                                                MenuStripResources.GlitchFilterMenuDisableText);
            glitchFilterRootItem.DropDownItems.AddRange(new ToolStripItem[]
                                       {
                                           glitchFilterEnableItem,
                                           glitchFilterDisableItem
                                       });
            return glitchFilterRootItem;
        }
        
        internal static ToolStripMenuItem GetUserSoftwareKeyInfo()
        {
            return GetToolStripMenu("userSoftwareKeyInfoToolStripMenuItem", Keys.None,
                MenuStripResources.UserSoftwareKeyInformationMenuItemText);
        }

        internal static ToolStripMenuItem GetSupportedDevices()
        {
            return GetToolStripMenu("supportedDevicesToolStripMenuItem", Keys.None,
                MenuStripResources.SupportedDevicesMenuItemText);
        }

        internal static ToolStripMenuItem GetGettingStarted()
        {
            // Shift+F1 opens getting started, and the user manual below takes plain F1.
            ToolStripMenuItem item = GetToolStripMenu("gettingStartedToolStripMenuItem",
                                                      Keys.F1 | Keys.Shift, MenuStripResources.GettingStartedMenuItemText);
            item.Image = Properties.Resources.help;
            return item;
        }

        internal static ToolStripMenuItem GetUserManual()
        {
            ToolStripMenuItem item = GetToolStripMenu("userManualToolStripMenuItem",
                                                      Keys.F1, MenuStripResources.UserManualMenuItemText);
            item.Image = Properties.Resources.help;
            return item;
        }

        internal static ToolStripMenuItem GetEULA()
        {
            ToolStripMenuItem item = GetToolStripMenu("EULAToolStripMenuItem", Keys.None,
                                                      MenuStripResources.EULAMenuItemText);
            item.Image = Properties.Resources.help;
            return item;
        }

        internal static ToolStripMenuItem GetEngineeringUserManual()
        {
            ToolStripMenuItem item = GetToolStripMenu("engineerUserManualToolStripMenuItem",
                                                      Keys.None, MenuStripResources.EngineerUserManualMenuItemText);
            item.Image = Properties.Resources.help;
            return item;
        }

        internal static ToolStripMenuItem GetThirdPartyComponents()
        {
            return GetToolStripMenu("thirdPartyComponentsToolStripMenuItem", Keys.None,
                MenuStripResources.ThirdPartyComponentsMenuItemText);
        }

        internal static ToolStripMenuItem GetAbout()
        {
            return GetToolStripMenu("aboutToolStripMenuItem", Keys.None, MenuStripResources.AboutMenuItemText);
        }

        internal static ToolStripButton GetReadButton()
        {
            // GetButton supplies the shared white fore color and magenta transparency; the
            // caller-facing Name, text and image are set afterwards.
            ToolStripButton button = GetButton();
            button.Image = Properties.Resources.read;
            button.ImageScaling = ToolStripItemImageScaling.None;
            button.Name = "readToolStripButton";
            button.Text = MenuStripResources.ReadButtonText;
            // Unlike Save and Open, this button gets an explicit tooltip separate from its text.
            button.ToolTipText = MenuStripResources.ReadTooltipText;
            return button;
        }

        internal static ToolStripButton GetWriteButton()
        {
            ToolStripButton button = GetButton();
            button.Image = Properties.Resources.write;
            button.ImageScaling = ToolStripItemImageScaling.None;
            button.Name = "writeToolStripButton";
            button.Text = MenuStripResources.WriteButtonText;
            button.ToolTipText = MenuStripResources.WriteTooltipText;
            return button;
        }

        internal static ToolStripButton GetResetButton()
        {
            ToolStripButton button = GetButton();
            button.Image = Properties.Resources.reset;
            button.ImageScaling = ToolStripItemImageScaling.None;
            button.Name = "resetToolStripButton";
            button.Text = MenuStripResources.ResetButtonText;
            button.ToolTipText = MenuStripResources.ResetTooltipText;
            return button;
        }

        internal static ToolStripButton GetSaveButton()
        {
            ToolStripButton button = GetButton();
            button.Image = Properties.Resources.save;
            button.Name = "saveToolStripButton";
            button.Text = MenuStripResources.SaveButtonText;
            // With an image-only style the text is not drawn; under ToolStripButton's default
            // AutoToolTip it still appears as the tooltip.
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            return button;
        }

        internal static ToolStripButton GetOpenButton()
        {
            ToolStripButton button = GetButton();
            button.Image = Properties.Resources.open;
            button.Name = "openToolStripButton";
            button.Text = MenuStripResources.OpenButtonText;
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            return button;
        }

        /// <summary>
        /// The clock button's drop-down lists auto-read choices in the order they are added below.
        /// </summary>
        internal static ToolStripDropDownButton GetAutoReadButton(MainController mainControl)
        {
            ToolStripDropDownButton autoReadTimerButton = new ToolStripDropDownButton();
            // Pixels of magenta in the clock bitmap are drawn as transparent.
            autoReadTimerButton.ImageTransparentColor = Color.Magenta;
            autoReadTimerButton.Image = Properties.Resources.clock;
            autoReadTimerButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            autoReadTimerButton.Name = "timedReadDropDownButton";
            autoReadTimerButton.Text = MenuStripResources.AutoReadButtonText;
            autoReadTimerButton.ToolTipText = MenuStripResources.AutoReadButtonText;

            // 0 and 1 are paired with the Off and Continuous texts; every later entry passes the
            // interval in milliseconds that its label shows, so "2s" passes 2000 and "60s" passes
            // 60000.
            AddAutoReadMenuItem(0, MenuStripResources.AutoReadOffText, autoReadTimerButton, mainControl);
            AddAutoReadMenuItem(1, MenuStripResources.AutoReadContinuousText, autoReadTimerButton, mainControl);
            AddAutoReadMenuItem(100, "100ms", autoReadTimerButton, mainControl);
            AddAutoReadMenuItem(200, "200ms", autoReadTimerButton, mainControl);
            AddAutoReadMenuItem(500, "500ms", autoReadTimerButton, mainControl);
            AddAutoReadMenuItem(1000, "1s", autoReadTimerButton, mainControl);
            AddAutoReadMenuItem(2000, "2s", autoReadTimerButton, mainControl);
            AddAutoReadMenuItem(5000, "5s", autoReadTimerButton, mainControl);
            AddAutoReadMenuItem(30000, "30s", autoReadTimerButton, mainControl);
            AddAutoReadMenuItem(60000, "60s", autoReadTimerButton, mainControl);

            return autoReadTimerButton;
        }

        /// <summary>
        /// Builds the lock drop-down from the levels known to AccessControl, followed by an entry
        /// for adding a custom level; no click handlers are attached here.
        /// </summary>
        internal static ToolStripDropDownButton GetAccessLevelButton(MainController mainController)
        {
            var accessLevelButton = new ToolStripDropDownButton();
            // If any step throws, the catch disposes the half-built button and rethrows, so the
            // caller gets the exception and no control.
            try
            {
                accessLevelButton.ImageTransparentColor = Color.Magenta;
                accessLevelButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                accessLevelButton.Image = Properties.Resources.ico_lock;
                accessLevelButton.Name = "accessControlDropDownButton";
                accessLevelButton.Text = MenuStripResources.AccessLevelButtonText;

                // Add levels to dropdown menu
                foreach (AccessLevel level in AccessControl.Levels.Values)
                {
                    // The level's Name is used both as the item's Name and as its shown text.
                    var levelMenuItem = GetToolStripMenu(level.Name, Keys.None, level.Name);
                    // The Tag holds the boxed int of LevelId, so a reader must unbox it as int to
                    // get the id back.
                    levelMenuItem.Tag = (int) level.LevelId;
                    accessLevelButton.DropDownItems.Add(levelMenuItem);
                }

                // Add menu item to create custom level
                var addCustomLevelMenuItem = GetToolStripMenu("addCustomLevelMenuItem", Keys.None, MenuStripResources.AccessLevelButtonAddCustomLevel);
                // -1 marks this entry apart from the level ids stored in the other items' Tag
                // values.
                addCustomLevelMenuItem.Tag = -1;
                accessLevelButton.DropDownItems.Add(addCustomLevelMenuItem);

                return accessLevelButton;
            }
            catch
            {
                accessLevelButton.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Shared builder for all menu items: sets a near-black fore color (25, 25, 25), the given
        /// Name and shortcut, and the text. No image, handler or tag is set here.
        /// </summary>
        private static ToolStripMenuItem GetToolStripMenu(string name, Keys shortcutKeys, string text)
        {
            return new ToolStripMenuItem
            {
                ForeColor = Color.FromArgb(25, 25, 25),
                Name = name,
                ShortcutKeys = shortcutKeys,
                Text = text
            };
        }

        /// <summary>
        /// Shared builder for the Read, Write, Reset, Save and Open toolbar buttons: white text and
        /// magenta as the image's transparent color, leaving Name, text and image to the caller.
        /// </summary>
        private static ToolStripButton GetButton()
        {
            return new ToolStripButton
            {
                ForeColor = Color.FromArgb(255, 255, 255),
                ImageTransparentColor = Color.Magenta
            };
        }

        /// <summary>
        /// Adds one auto-read choice to btn; clicking it calls mainControl.AutoRead with time.
        /// </summary>
        private static void AddAutoReadMenuItem(int time, string text, ToolStripDropDownButton btn, MainController mainControl)
        {
            // The label is passed as the Name and the text starts empty, so the next line sets the
            // text; for example, the "500ms" entry ends up with both Name and Text set to "500ms".
            var autoReadTimerMenu = GetToolStripMenu(text, Keys.None, string.Empty);
            autoReadTimerMenu.Text = text;
            // Each call creates its own delegate, which captures that call's time, so every entry
            // passes its own interval.
            autoReadTimerMenu.Click += delegate(object sender, System.EventArgs args)
            {
                mainControl.AutoRead(time);
            };
            // Entries are appended, so the order of calls in GetAutoReadButton is the order shown
            // in the drop-down.
            btn.DropDownItems.Add(autoReadTimerMenu);
        }
    }
}
