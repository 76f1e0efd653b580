using System.Windows.Forms;

namespace MultiOne.MenuStrip
{
    /// <summary>
    /// file menu controller
    /// </summary>
    internal class FileMenuController : MenuController
    {
        /// <summary>
        /// file menu controller
        /// </summary>
        internal FileMenuController(Forms.FormController formControl,
            MainController mainControl,
            Control mainForm)
            : base(formControl, mainControl, mainForm)
        {
        }

        /// <summary>
        /// Uses the formControl to save the entire log to file
        /// </summary>
        internal void SaveLogging()
        {
            // Forwards only. Logging, file handling and closing are done by the form and main
            // controllers.
            FormControl.SaveLogging();
        }

        /// <summary>
        /// Uses the formControl to open a dataContainer file in a new dataContainerForm
        /// </summary>
        internal void OpenDataContainerFile()
        {
            FormControl.OpenDataContainerFile();
        }

        /// <summary>
        /// Uses the mainControl to close the application
        /// </summary>
        internal void Exit()
        {
            // Closing goes through the main controller, not through MainForm.
            MainControl.Close();
        }
    }
}
