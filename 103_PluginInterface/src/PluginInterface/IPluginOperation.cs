using System;

namespace PluginInterface
{
    /// <summary>
    /// A plug-in user control that reads from the selected device. ReadDone is raised when a read
    /// started by Read has ended.
    /// </summary>
    public interface IPluginOperation
    {
        bool CanRead();

        void Read();

        event EventHandler ReadDone;
    }
}
