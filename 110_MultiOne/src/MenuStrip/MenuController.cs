using System.Windows.Forms;

namespace MultiOne.MenuStrip
{
    /// <summary>
    /// construct menu controller
    /// </summary>
    internal class MenuController
    {
        /// <summary>
        /// menu controller
        /// </summary>
        internal MenuController(Forms.FormController formControl,
            MainController mainControl,
            Control mainForm)
        {
            // Stored as given, without null checks. Subclasses reach them through the protected
            // properties, whose setters let them be replaced later.
            FormControl = formControl;
            MainControl = mainControl;
            MainForm = mainForm;
        }

        /// <summary>
        /// form control property
        /// </summary>
        protected Forms.FormController FormControl { get; set; }

        /// <summary>
        /// main control property
        /// </summary>
        protected MainController MainControl { get; set; }

        /// <summary>
        /// main form property
        /// </summary>
        protected Control MainForm { get; set; }
    }
}
