namespace PluginInterface
{
    /// <summary>
    /// What a plug-in needs from the program to be initialized.
    /// </summary>
    public enum PluginDependency
    {
        DeviceLayer
    }
}
