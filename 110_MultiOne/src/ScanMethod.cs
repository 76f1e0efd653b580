using System;

namespace MultiOne
{
    /// <summary>
    /// Enum that is used for the Commission By Area feature
    /// </summary>
    public enum ScanMethod
    {
        /// <summary>
        /// Allows to search luminaires that already have a short address
        /// </summary>
        ByShortAddress, 

        /// <summary>
        /// allows to search by random address
        /// </summary>
        ByRandomAddress
    }
}
