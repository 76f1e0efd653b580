using PrivilegesWrapper;
using Utility;

namespace MultiOne.Privileges
{
    /// <summary>
    /// Forwards debug licence operations to PrivilegesInterfaceWrapper. PrivilegesController
    /// creates it only on the workflow-licence path.
    /// </summary>
    class DebugLicenseController
    {
        internal void AddOperationOnFeature(FeatureOperation operation, PrivilegesWrapper.Feature feature)
        {
            PrivilegesInterfaceWrapper.DebugAddOperationOnFeatureWin32(operation, feature);
        }

        internal void AddOperationOnPlugin(PluginOperation operation, PrivilegesWrapper.Plugin plugin)
        {
            PrivilegesInterfaceWrapper.DebugAddOperationOnPluginWin32(operation, plugin);
        }

        internal void Activate()
        {
            PrivilegesInterfaceWrapper.DebugActivateWin32();
        }
    }
}
