using System.Collections.Generic;
using System.Windows.Forms;

namespace PluginInterface
{
    /// <summary>
    /// A plug-in of the desktop program: loaded by the plug-in manager, initialized with the
    /// dependencies it lists, and shown through its user control.
    /// </summary>
    public interface IMultiOnePlugin
    {
        string Name { get; }

        string Version { get; }

        /// <summary>
        /// True once Initialize has succeeded.
        /// </summary>
        bool IsLoaded { get; }

        /// <summary>
        /// Why the plug-in is not loaded; set by the plug-in or by the program.
        /// </summary>
        string ErrorMessage { get; set; }

        /// <summary>
        /// The objects the program has of those named in <see cref="Dependencies"/>.
        /// </summary>
        void Initialize(Dictionary<PluginDependency, object> dependencies);

        IEnumerable<PluginDependency> Dependencies { get; }

        UserControl UserControl { get; }
    }
}
