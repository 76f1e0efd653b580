using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using FeatureGenerics.Interfaces;

/// <summary>
/// Class for loading features from a plugin (DLL)
/// </summary>
static class FeaturePluginLoader
{
    /// <summary>
    /// Interface that feature should inherit from
    /// </summary>
    private const string FEATURE_PLUGIN_INTERFACE_NAME = "IFeaturePlugin";

    /// <summary>
    /// Pattern matching for loading plugins
    /// </summary>
    private const string SEARCH_PATTERN_PLUGINS = "Feature*.dll";

    /// <summary>
    /// Location of the feature plugins 
    /// so it can search for the files
    /// </summary>
    private const string PLUGINS_FOLDER = "";

    /// <summary>
    /// Stays null if the executing assembly's directory cannot be found. Directory.Exists(null)
    /// then returns false, so no plugins load.
    /// </summary>
    private static readonly string _pathOfPlugins;

    private static readonly List<IFeaturePlugin> _featurePluginsLoaded;

    /// <summary>
    /// Static constructor
    /// </summary>
    static FeaturePluginLoader()
    {
        // The list is created before LoadFeatures runs, because loading appends to it.
        _featurePluginsLoaded = new List<IFeaturePlugin>();

        var plugins = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        if (!string.IsNullOrEmpty(plugins))
        {
            // Because PLUGINS_FOLDER is empty, this resolves to the assembly's own folder.
            _pathOfPlugins = Path.Combine(plugins, PLUGINS_FOLDER);
        }

        // Loading runs once, on the first use of this class. Plugins added to the folder later are
        // not picked up.
        LoadFeatures();
    }

    /// <summary>
    /// Property for getting all the loaded feature plugins
    /// Only have get not set
    /// </summary>
    public static List<IFeaturePlugin> Plugins
    {
        // This returns the live list, so callers can change the set of loaded plugins.
        get { return _featurePluginsLoaded; }
    }

    /// <summary>
    /// Gets the plugin by its feature name
    /// </summary>
    /// <param name="featureId">Feature Name</param>
    /// <returns>Plugin if found</returns>
    public static IFeaturePlugin FindPlugin(string featureId)
    {
        // Ordinal, case-sensitive match, and the first loaded plugin wins when ids are duplicated.
        // Returns null when nothing matches, and throws if a plugin's FeatureId is null.
        return _featurePluginsLoaded.FirstOrDefault(plugin => plugin.FeatureId.Equals(featureId));
    }

    /// <summary>
    /// Loads the features from our plugins
    /// </summary>
    private static void LoadFeatures()
    {
        string[] sFileNames;

        if (Directory.Exists(_pathOfPlugins))
        {
            sFileNames = Directory.GetFiles(_pathOfPlugins, SEARCH_PATTERN_PLUGINS);
        }
        else
        {
            // A missing folder leaves the plugin list empty, with no error raised.
            return;
        }

        // Go through the plugin files found
        for (var i = 0; sFileNames.Length > i; i++)
        {
            var filename = sFileNames[i];

            if (string.IsNullOrEmpty(filename.ToString())) continue;

            // Skips the DLL whose path contains the interface name, so the assembly that defines
            // IFeaturePlugin is not scanned as a plugin. The check applies to the full path,
            // folder names included.
            if (filename.Contains(FEATURE_PLUGIN_INTERFACE_NAME)) continue;

            // Now using reflection, load plugin dll, get available plugins
            var modulesPresent = LoadPluginsFromDll(filename);

            // Check if any plugins, skip if none
            if (!modulesPresent.Any()) continue;

            // Only plugins that pass ValidatePlugin are kept, and they stay in file order then
            // type order.
            _featurePluginsLoaded.AddRange(modulesPresent.Where(ValidatePlugin));
        }
    }

    /// <summary>
    /// Loads plugins from the give dll file
    /// </summary>
    /// <param name="pluginFilename">Filename of the plugin to load</param>
    /// <returns>List of plugins found</returns>
    private static List<IFeaturePlugin> LoadPluginsFromDll(string pluginFilename)
    {
        try
        {
            
            // LoadFile needs an absolute path, which GetFiles provides here because the search
            // folder is built from the assembly's absolute location.
            var pluginAssembly = Assembly.LoadFile(pluginFilename);
            
            if (pluginAssembly != null)
            {
                return CreatePluginsFromAssembly(pluginAssembly);
            }
        }

        catch (Exception e)
        {
            // Load and reflection failures are traced and give an empty list, so one bad DLL does
            // not stop the others from loading.
            var inner = e.InnerException ?? e;
            Trace.WriteLine(string.Format("{0}, {1}", inner.Message, inner.InnerException));
        }

        return new List<IFeaturePlugin>();
    }

    /// <summary>
    /// Creates a plugins from the given assembly
    /// Feature that are not instantiated are not added 
    /// to the list of detected features
    /// </summary>
    /// <param name="pluginAssembly">Assembly </param>
    /// <returns>List of plugins found</returns>
    private static List<IFeaturePlugin> CreatePluginsFromAssembly(Assembly pluginAssembly)
    {
        // GetTypes throws if any type cannot load. Since that happens outside the loop's try, the
        // caller's catch drops the whole assembly.
        var typesPlugin = pluginAssembly.GetTypes();

        var pluginsFound = new List<IFeaturePlugin>();

        for (var i = 0; typesPlugin.Length > i; i++)
        {
            var pluginType = typesPlugin[i];

            try
            {
                // The interface is matched by name only, so a type using a same-named interface
                // from another assembly passes this check. The cast below would then throw and be
                // caught.
                if (!pluginType.IsInterface &&
                    !pluginType.IsAbstract &&
                    pluginType.IsPublic &&
                    pluginType.GetInterface(FEATURE_PLUGIN_INTERFACE_NAME) != null)
                {
                    // A public parameterless constructor is required. Types without one throw and
                    // are skipped.
                    pluginsFound.Add((IFeaturePlugin)Activator.CreateInstance(pluginType));
                }
            }
            catch (Exception e)
            {
                // Unwraps the TargetInvocationException that Activator raises, so the message
                // comes from the plugin's own constructor.
                var inner = e.InnerException ?? e;
                Trace.WriteLine(string.Format(
                    "Feature file {0}, was not able to instantiate. Reason {1}",
                    pluginAssembly.Location,
                    inner.Message));
            }
        }

        return pluginsFound;
    }

    /// <summary>
    /// Validates the plugin loaded
    /// </summary>
    /// <param name="pluginLoaded">Plugin to Check for correct parameters</param>
    /// <returns>true if no error</returns>
    private static bool ValidatePlugin(IFeaturePlugin pluginLoaded)
    {
        try
        {
            return true;
        }
        catch (ArgumentException)
        {
            return false;
        }
    }
}
