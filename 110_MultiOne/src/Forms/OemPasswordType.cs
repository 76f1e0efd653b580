namespace MultiOne.Forms
{
    /// <summary>
    /// Specifies the kind of OEM password.
    /// </summary>
    internal enum OemPasswordType
    {
        /// <summary>
        /// Password that protects reading out the device.
        /// </summary>
        ReadOutProtection,

        /// <summary>
        /// Password that protects writing to the device.
        /// </summary>
        WriteProtection
    }
}
