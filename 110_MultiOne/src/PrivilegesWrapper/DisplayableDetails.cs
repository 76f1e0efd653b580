using System;

namespace PrivilegesWrapper
{
    /// <summary>
    /// A block of details as passed by the privileges library.
    /// </summary>
    internal struct DisplayableDetails
    {
        /// <summary>
        /// Pointer to the first detail.
        /// </summary>
        public IntPtr Details;

        /// <summary>
        /// Number of details in the block.
        /// </summary>
        public int NumberOfDetails;
    }
}
