using System.Runtime.InteropServices;

namespace PrivilegesWrapper
{
    /// <summary>
    /// A single named detail as passed by the privileges library.
    /// </summary>
    internal struct Detail
    {
        /// <summary>
        /// Name of the detail.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string Name;

        /// <summary>
        /// Value of the detail.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string Details;
    }
}
