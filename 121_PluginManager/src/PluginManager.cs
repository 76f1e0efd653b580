using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using PluginInterface;

namespace PluginManager
{
    /// <summary>
    /// Finds the desktop program's plug-ins: every IMultiOnePlugin exported by an assembly in the
    /// Plugins folder beside the running program. A folder that cannot be read ends the load with
    /// a PluginException.
    /// </summary>
    public class PluginManager
    {
        [ImportMany(typeof(IMultiOnePlugin))]
        private IEnumerable<IMultiOnePlugin> _plugins = Enumerable.Empty<IMultiOnePlugin>();

        private CompositionContainer _container;

        public PluginManager()
        {
            string folder = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location ?? typeof(PluginManager).Assembly.Location), "Plugins");
            if (!Directory.Exists(folder))
                return;
            try
            {
                _container = new CompositionContainer(new DirectoryCatalog(folder, "*.dll"));
                _container.ComposeParts(this);
                _plugins = _plugins.ToList();
            }
            catch (Exception exception) when (exception is CompositionException || exception is ReflectionTypeLoadException || exception is IOException || exception is UnauthorizedAccessException)
            {
                throw new PluginException(exception.Message, exception);
            }
        }

        public IEnumerable<IMultiOnePlugin> Plugins => _plugins;

        /// <summary>The plug-in with this name, or null.</summary>
        public IMultiOnePlugin GetPlugin(string name)
        {
            return _plugins.FirstOrDefault(plugin => plugin.Name == name);
        }
    }
}
