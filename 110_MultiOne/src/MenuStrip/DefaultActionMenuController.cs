using System.Windows.Forms;

namespace MultiOne.MenuStrip
{
    /// <summary>
    /// default action menu controller
    /// </summary>
    internal class DefaultActionMenuController : ActionMenuController
    {
        /// <summary>
        /// default action menu controller
        /// </summary>
        public DefaultActionMenuController(Forms.FormController formControl,
            MainController mainControl,
            Control mainForm):
            base(formControl,
                mainControl,
                mainForm)
        {
        }
    }
}
