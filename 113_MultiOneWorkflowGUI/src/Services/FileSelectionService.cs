/*
 * Shows a single-file open dialog with the caller's filter and the first filter preselected, and
 * returns the chosen path, or null when the user cancels.
 */
using Microsoft.Win32;

using MultiOneWorkflowGUI.Resources;

namespace MultiOneWorkflowGUI.Services
{
    public class FileSelectionService : IFileSystemService
    {
        public string GetFileLocation(string defaultPath, string filter)
        {
            OpenFileDialog cfgFileDialog = new OpenFileDialog
            {
                InitialDirectory = string.Empty,
                Multiselect = false,
                Filter = filter,
                FilterIndex = 1
            };

            // ShowDialog returns a nullable bool here, so only an explicit true counts as a
            // selection.
            if (cfgFileDialog.ShowDialog() == true)
            {
                return cfgFileDialog.FileName;
            }
            else
            {
                return null;
            }

        }
    }
}
