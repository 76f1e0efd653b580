namespace PrivilegesWrapper
{
    using System;

    /// <summary>
    /// Privileges initialization event arguments class.
    /// </summary>
    internal class PrivilegesInitEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrivilegesInitEventArgs"/> class.
        /// </summary>
        /// <param name="result">
        /// The result.
        /// </param>
        internal PrivilegesInitEventArgs(bool result)
        {
            // The result is fixed when the object is made; the property has no setter, so handlers
            // cannot change it.
            this.InitResult = result;
        }

        /// <summary>
        /// Gets the privileges initialization result.
        /// </summary>
        internal bool InitResult { get; }
    }
}
