using System;

namespace PrivilegesWrapper
{
    /// <summary>
    /// Event that is called when the feature privileges has been changed.
    /// </summary>
    internal sealed class PrivilegesInitEventArgs : EventArgs
    {
        #region -- Properties --

        /// <summary>
        /// Is the privileges activated
        /// </summary>
        public bool IsActivated
        {
            // Both setters are public, so any handler can overwrite these values.
            get;
            set;
        }

        /// <summary>
        /// Is the result genuine.
        /// </summary>
        public LicenseGenuineResult IsGenuine
        {
            // Holds a full LicenseGenuineResult rather than a bool.
            get;
            set;
        }

        #endregion
    }
}
