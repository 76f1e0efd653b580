/*
 * Gives the running assembly's version string and the fixed folder c:\ that opens file selection.
 */
using System.Reflection;

namespace MultiOneWorkflowGUI.Models
{
    public class ApplicationInformation
    {
        public string Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }           
        }
        
        internal string DefaultFeaturesConfigurationFilePath
        {
            get
            {
                return @"c:\";
            }
        }      
    }
}
