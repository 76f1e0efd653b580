/*
 * Names two plugins: DriverSupportPlugin is 0 and ProPlugin is 1.
 */
namespace PrivilegesWrapper
{
    internal enum Plugin
    {
        DriverSupportPlugin,
        ProPlugin,
    }
}
