namespace FeatureInterfaceSelection
{
    public partial class FeatureInterfaceSelection
    {
        /// <summary>The script id the plug-in serves.</summary>
        public const string ScriptId = "InterfaceSelectionScript";
    }
}
