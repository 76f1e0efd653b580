/*
 * Tools controller for NFC and any non-DALI protocol. Its only override opens the connection
 * settings window and then runs FirmwareUpdateController against the communication manager's
 * current comm type, the same steps as the DALI controller.
 */
using System.Windows.Forms;
using CommLayer;
using MultiOne.FirmwareUpdate;

namespace MultiOne.MenuStrip
{
    /// <summary>
    /// default tools menu controller
    /// </summary>
    internal class DefaultToolsMenuController : ToolsMenuController
    {
        public DefaultToolsMenuController(Forms.FormController formControl,
            MainController mainControl,
            ICommunicationManager communicationManager,
            Control mainForm)
            : base(formControl, mainControl, communicationManager, mainForm)
        {
        }

        internal override void OpenConnectionSettings()
        {
            MainControl.ShowConnectionSettingsWindow();
            var firmwareUpdateController = new FirmwareUpdateController();
            firmwareUpdateController.UpdateFirmware(CommunicationManager, CommunicationManager.CurrentCommType, MainForm);
        }
    }
}
