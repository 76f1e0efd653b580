/*
 * Passes debug license calls straight to the static PrivilegesNative methods: adding an operation
 * on a feature, adding one on a plugin, and activating. It keeps no state. PrivilegesController
 * creates it only on the paths that create a workflow license.
 */
using PrivilegesInterfaceWrapper = PrivilegesNative;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Privileges
{
    class DebugLicenseController
    {
        internal void AddOperationOnFeature(FeatureOperation operation, PrivilegesWrapper.Feature feature)
        {
            PrivilegesInterfaceWrapper.DebugAddOperationOnFeature(operation, feature);
        }

        internal void AddOperationOnPlugin(PluginOperation operation, PrivilegesWrapper.Plugin plugin)
        {
            PrivilegesInterfaceWrapper.DebugAddOperationOnPlugin(operation, plugin);
        }

        internal void Activate()
        {
            PrivilegesInterfaceWrapper.DebugActivate();
        }
    }
}
