/*
 * Menu strip collection used by MenuStripController.BuildMenuItems for any protocol other than
 * DALI or NFC. It adds no menus or overrides of its own. All menu creation and refresh come from
 * the MenuStripCollection base, driven by a DefaultActionMenuController.
 */
using System.Windows.Forms;

namespace MultiOne.MenuStrip
{
    /// <summary>
    /// the default menu strip collection
    /// </summary>
    internal class DefaultMenuStripCollection : MenuStripCollection
    {
        /// <summary>
        /// The only narrowing is the action controller's type. Every argument passes unchanged to
        /// the base.
        /// </summary>
        public DefaultMenuStripCollection(FileMenuController fileMenuController,
            DefaultActionMenuController defaultActionMenuController,
            ViewMenuController viewMenuController,
            ToolsMenuController toolsMenuController,
            HelpMenuController helpMenuController,
            ApplicationState state,
            MainController mainControl,
            Forms.FormController formController,
            ToolStrip toolStrip,
            ToolStripMenuItem actionsMenu,
            ToolStripMenuItem fileMenu,
            ToolStripMenuItem toolsMenu,
            ToolStripMenuItem viewMenu,
            ToolStripMenuItem helpMenu)
            : base(fileMenuController,
                defaultActionMenuController,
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
    }
}
