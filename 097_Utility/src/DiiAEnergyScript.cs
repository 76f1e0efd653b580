namespace Utility
{
    /// <summary>
    /// A script of the DiiA energy-meter feature, known by its id.
    /// </summary>
    public class DiiAEnergyScript
    {
        public DiiAEnergyScript(string scriptId)
        {
            ScriptId = scriptId;
        }

        public string ScriptId { get; }
    }
}
