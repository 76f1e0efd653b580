using System;
using System.Collections.Generic;

namespace PrivilegesWrapper
{
    /// <summary>
    /// Adapter class to access Privileges library.
    /// </summary>
    internal interface IPrivilegesAdapter
    {
        /// <summary>
        /// An event that notifies when the privileges has been changed.
        /// </summary>
        event EventHandler<PrivilegesInitEventArgs> PrivilegesChanged;

        /// <summary>
        ///  Is privileges activated.
        /// </summary>
        bool IsActivated { get; }

        /// <summary>
        /// Boolean property for denactivating privileges, using for OEM features to work without license
        /// </summary>
        bool IsDeactivatedByUser { get; set; }


        /// <summary>
        /// Updates the proxy settings
        /// </summary>
        /// <param name="address">proxy address to use</param>
        /// <returns>returns the Proxy result</returns>
        ProxyResult UpdateProxySettings(string address);

        /// <summary>
        /// Sets the features that needs to be skipped for the display in license details.
        /// </summary>
        /// <param name="featuresToSkip"></param>
        void SetDisplayableLicenseDetailsFeaturesToSkip(List<Feature> featuresToSkip);

        /// <summary>
        /// Sets the plugins that need to skipped for the displayin license details.
        /// </summary>
        /// <param name="pluginsToSkip"></param>
        void SetDisplayableLicenseDetailsPluginsToSkip(List<Plugin> pluginsToSkip);

        /// <summary>
        /// Forces a new call to the turbo activate service.
        /// </summary>
        void ForceUpdate();

        /// <summary>
        /// Deativate the privileges
        /// </summary>
        bool DeActivate();

        /// <summary>
        /// Requests for a genuine result
        /// </summary>
        /// <param name="forceCheck"></param>
        /// <returns></returns>
        LicenseGenuineResult IsLicenseGenuine(bool forceCheck);

        /// <summary>
        /// Performs a privilege check on a specific feature.
        /// </summary>
        /// <param name="feature">The feature to get privileges on.</param>
        /// <param name="operation">The feature operation to get privileges on</param>
        /// <returns>True is the operation is allowed, false if otherwise.</returns>
        bool OperationAllowedOnFeature(Feature feature, FeatureOperation operation);


        /// <summary>
        /// Performs a privilege check on a specific plugin.
        /// </summary>
        /// <param name="plugin">The plugin to get privileges on.</param>
        /// <param name="operation">The plugin operation to get privileges on</param>
        /// <returns>True is the operation is allowed, false if otherwise.</returns>
        bool OperationAllowedOnPlugin(Plugin plugin, PluginOperation operation);

        /// <summary>
        /// Benchmarks to show the feature.
        /// </summary>
        /// <param name="feature">The feature to benchmark to show</param>
        /// <returns>True if the feature can be shown.</returns>
        bool ShowAllowedOnFeature(Feature feature);

        /// <summary>
        /// Benchmarks to show the plugin.
        /// </summary>
        /// <param name="plugin">The plugin to benchmark to show</param>
        /// <returns>True if the plugin can be shown.</returns>
        bool ShowAllowedOnPlugin(Plugin plugin);

        /// <summary>
        /// Get the profile's panel visibilities from policy.json file.
        /// </summary>
        /// <returns>An array of IDs of visible panel in the multi-one.</returns>
        int[] GetProfileVisibility();

        /// <summary>
        /// Gets the user privileges in a displayable format.
        /// </summary>
        /// <returns>An alphabetically sorted collection of privileges.</returns>
        Dictionary<string, string> GetDisplayablePrivileges();

        /// <summary>
        /// Gets the plugin privileges in a displayable format.
        /// </summary>
        /// <returns>An alphabetically sorted collection of plugin privileges.</returns>
        Dictionary<string, string> GetDisplayablePluginPrivileges();

        /// <summary>
        /// Gets the license details.
        /// </summary>
        /// <returns>An alphabetically sorted collection of license details.</returns>
        Dictionary<string, string> GetDisplayableLicenseDetails();

        /// <summary>
        /// The license account details as string.
        /// </summary>
        string GetDisplayableBackdoorCode();

        /// <summary>
        /// The plugin license details as string.
        /// </summary>
        string GetDisplayablePluginBackdoorCode();

        /// <summary>
        /// The product key as string.
        /// </summary>
        string GetOrderNumber();
    }
}
