/*
 * Abstracts choosing a file from a start folder and filter; callers treat null as no selection.
 */
namespace MultiOneWorkflowGUI.Services
{
    public interface IFileSystemService
    {

        string GetFileLocation(string defaultPath, string filter);

    }
}
