/*
 * Tools-menu actions for the DALI protocol. Opening connection settings shows the settings window
 * and then runs a firmware update check for the current comm type. The glitch filter and power
 * supply toggles each switch the communication manager to DALI and send a control command:
 * selector 0 means power supply and 1 means glitch filter, with a one-byte payload of 1 for on and
 * 0 for off.
 */
using System.Windows.Forms;
using CommLayer;
using CommLayerInterface;
using MultiOne.FirmwareUpdate;

namespace MultiOne.MenuStrip
{
    /// <summary>
    /// dali tools menu controller
    /// </summary>
    internal class DaliToolsMenuController : ToolsMenuController
    {
        /// <summary>
        /// Selector values passed as the first argument of SendControlCommand.
        /// </summary>
        private const byte PSU_CONTROL = 0;
        private const byte GLITCH_FILTER_CONTROL = 1;

        /// <summary>
        /// dali tools menu controller
        /// </summary>
        internal DaliToolsMenuController(Forms.FormController formControl,
                                            MainController mainControl,
                                            ICommunicationManager communicationManager,
                                            Control mainForm)
            : base(formControl, mainControl, communicationManager, mainForm)
        {
        }

        /// <summary>
        /// CurrentCommType is read only after ShowConnectionSettingsWindow returns, so
        /// UpdateFirmware gets whatever comm type the manager holds at that point.
        /// </summary>
        internal override void OpenConnectionSettings()
        {
            MainControl.ShowConnectionSettingsWindow();
            var firmwareUpdateController = new FirmwareUpdateController();
            firmwareUpdateController.UpdateFirmware(CommunicationManager, CommunicationManager.CurrentCommType, MainForm);
        }

        internal void EnableGlitchFilter()
        {
            // The command is sent on the selection that SwitchToProtocol returns, not on the
            // manager itself.
            var commSelection = CommunicationManager.SwitchToProtocol(CommType.DALI);
            commSelection.SendControlCommand(GLITCH_FILTER_CONTROL, new byte[] { 1 });
        }
        internal void DisableGlitchFilter()
        {
            var commSelection = CommunicationManager.SwitchToProtocol(CommType.DALI);
            byte[] data = new byte[1] { 0 };
            commSelection.SendControlCommand(GLITCH_FILTER_CONTROL, data);
        }
        internal void EnablePowerSupply()
        {
            var commSelection = CommunicationManager.SwitchToProtocol(CommType.DALI);
            commSelection.SendControlCommand(PSU_CONTROL, new byte[] { 1 });
        }
        internal void DisablePowerSupply()
        {
            var commSelection = CommunicationManager.SwitchToProtocol(CommType.DALI);
            byte[] data = new byte[1] { 0 };
            commSelection.SendControlCommand(PSU_CONTROL, data);
        }
    }
}
