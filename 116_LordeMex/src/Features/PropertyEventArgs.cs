using System;

namespace LordeMex.Features
{
    /// <summary>
    /// Property event containing the name of the property changed.
    /// </summary>
    public class PropertyEventArgs : EventArgs
    {
        /// <summary>
        /// Name identifies the changed property; it is stored as given, including null.
        /// </summary>
        public PropertyEventArgs(string name)
        {
            Name = name;
        }
        public string Name { get; set; }
    }
}
