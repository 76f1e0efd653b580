/*
 * Declares a callback type that receives an OEM protection status with message text.
 */
using SecurityInterface;

namespace MultiOne
{
    internal delegate void OemProtectionHandler(OemProtectionStatus status, string message);
}
