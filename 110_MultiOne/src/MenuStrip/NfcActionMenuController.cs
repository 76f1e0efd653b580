/*
 * NFC variant of the action menu controller; it only forwards the form controller, main controller
 * and main form to ActionMenuController.
 */
using MultiOne.Forms;
using System.Windows.Forms;

namespace MultiOne.MenuStrip
{
    internal class NfcActionMenuController : ActionMenuController
    {
        internal NfcActionMenuController(FormController formControl, MainController mainControl, Control mainForm)
            : base(formControl, mainControl, mainForm)
        {

        }
    }
}
