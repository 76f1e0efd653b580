/*
 * Abstract base for Tools menu controllers. It keeps the communication manager for subclasses and
 * forwards virtual-device creation and the preferences window to MainController, and each subclass
 * decides how connection settings are opened.
 */
using System.Windows.Forms;
using CommLayer;
using MultiOne.Forms;

namespace MultiOne.MenuStrip
{
    internal abstract class ToolsMenuController : MenuController
    {
        #region Protected properties
        /// <summary>
        /// The value is set only in the constructor, and the private setter leaves subclasses
        /// read-only access.
        /// </summary>
        protected ICommunicationManager CommunicationManager { get; private set; }
        #endregion Protected properties

        #region Constructor

        internal ToolsMenuController(FormController formControl, MainController mainControl,
                               ICommunicationManager communicationManager, Control mainForm)
            : base(formControl, mainControl, mainForm)
        {         
            CommunicationManager = communicationManager;
        }
        #endregion Constructor

        #region Internal methods
        internal void CreateNewVirtualDevice()
        {
            MainControl.CreateVirtualDevice();
        }

        internal void ShowPreferences()
        {
            MainControl.ShowPreferencesWindow();
        }
        internal abstract void OpenConnectionSettings();
        #endregion Internal methods
    }
}
